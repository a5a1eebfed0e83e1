using System;
using System.Collections;
using System.Drawing;
using LibCore.Graphics;


namespace LibCore
{
	/// <summary>
	/// Maps level values to colors using a ColorTable.
	/// </summary>
	public class ColorScale
	{
		/// <summary>
		/// Maps level values to colors. After Generate, the level, color and gradient arrays are
		/// parallel, sorted by ascending level, and bracketed by two white sentinel levels.
		/// </summary>
		protected ColorTable m_ColorTable = null;
		protected uint m_NaNColor;

		public uint NaNColor 
		{
			set 
			{
				m_NaNColor = value;
			}

			get 
			{
				return ( m_NaNColor );
			}
		}//end NaNColor property


		public ColorTable ColorTable
		{
			get 
			{
				return (m_ColorTable);
			}
		}//end ColorTable Accessor

		public event EventHandler ColorScaleChanged;
		protected void FireColorScaleChangedEvent()
		{
			// The null check skips raising the event when there are no subscribers. The event args
			// passed are null.
			if ( ColorScaleChanged != null )
			{
				ColorScaleChanged( this, null );
			}
		}//end FireColorScaleChangedEvent()


		// Convienence data members that go hand-in-hand with the ColorTable.
		protected float m_MinLevel;
		protected float m_MaxLevel;
		protected float m_MaxMinDelta;
		/// <summary>
		/// These public arrays are replaced whenever Generate runs, so do not hold references to
		/// them across a table change.
		/// </summary>
		public float[] m_ColorLevelValues = null;
		public uint[] m_ColorLevelColors = null;
		public bool[] m_ColorGradientFlags = null;
		public double[,] m_ColorGradientCoefficients = null;
		protected bool m_ColorGradientSupport = false;

		protected int m_IndexOfLevelLastUsed;
		

		public ColorScale()
		{
		}//end ColorScale()


		public ColorScale( ColorTable a_ColorTable )
		{
			Setup( a_ColorTable );
			
		}//end ColorScale()


		public void Setup( ColorTable a_ColorTable )
		{
			m_ColorTable = a_ColorTable;
			Generate();

			// Unregistering first means that calling Setup again does not subscribe this scale to
			// the same table twice.
			Helpers.EventHelper.UnregisterEventHandlers( a_ColorTable, this ); // undo previous registration
			Helpers.EventHelper.RegisterEventHandlers( a_ColorTable, this );
		}//end Setup()


		public void Generate()
		{
			m_IndexOfLevelLastUsed = 0;

			if ( m_ColorTable == null )
			{
				// With no table there are two white levels, 0 and 100, with no gradient. NaNColor
				// is left unchanged in this case.
				m_ColorLevelValues = new float[ 2 ];
				m_ColorLevelColors = new uint[ 2 ];
				m_ColorGradientFlags = new bool[ 2 ];

				ColorLevel t_DefaultColorLevel0 = new ColorLevel( 0.0f );
				t_DefaultColorLevel0.Color = Color.White;
				t_DefaultColorLevel0.Gradient = false;

				m_ColorLevelValues[ 0 ] = t_DefaultColorLevel0.Level;
				m_ColorLevelColors[ 0 ] = (uint)(t_DefaultColorLevel0.Color.ToArgb());
				m_ColorGradientFlags[ 0 ] = t_DefaultColorLevel0.Gradient;

				ColorLevel t_DefaultColorLevel1 = new ColorLevel( 100.0f );
				t_DefaultColorLevel1.Color = Color.White;
				t_DefaultColorLevel1.Gradient = false;

				m_ColorLevelValues[ 1 ] = t_DefaultColorLevel1.Level;
				m_ColorLevelColors[ 1 ] = (uint)(t_DefaultColorLevel1.Color.ToArgb());
				m_ColorGradientFlags[ 1 ] = t_DefaultColorLevel1.Gradient;

				m_MinLevel = 0.0f;
				m_MaxLevel = 100.0f;

				m_MaxMinDelta = m_MaxLevel - m_MinLevel;
				return;

			}//end if (m_ColorTable == null )


			m_NaNColor = (uint)(m_ColorTable.NaNColor.ToArgb());

			//---------------------------- SORT AND CONSOLIDATE --------------//
			SortedList t_SortedList = new SortedList( m_ColorTable.NumLevels ); 

			// import into SortedList() to sort by level
			// ensure that duplicate levels use the value set in the last set of duplicates
			// all this is done by an automatic sorting ( upon 'Add'ing ) within a SortedList

			m_ColorGradientSupport = false;
			m_ColorGradientCoefficients = null;


			foreach (ColorLevel t_ColorLeven in m_ColorTable)
			{
				if ( t_ColorLeven.Enabled == true )
				{
					// SortedList.Add throws on a duplicate level. The finally block then removes
					// and re-adds the entry, so the last enabled entry with a given level wins.
					// Disabled entries are skipped.
					try
					{
						t_SortedList.Add( t_ColorLeven.Level, t_ColorLeven );
					}
					catch(Exception)
					{
					}
					finally
					{
						t_SortedList.Remove( t_ColorLeven.Level );
						t_SortedList.Add( t_ColorLeven.Level, t_ColorLeven );
					}


					if ( t_ColorLeven.Gradient ) 
					{
						m_ColorGradientSupport = true;
					}

				}//end if flat enabled

			}//eand for ( foreach colorLevel)


			//---------------------- SORT AND CONSOLIDATE --------------//

			//---------------------- ADD OUT OF RANGE COLORS ---------------//

			float t_Level;

			// level under range condition

			t_Level =  (float)t_SortedList.GetKey( 0 );

			// Sentinel levels are placed 1000 below the lowest level and 1000 above the highest,
			// so values just outside the table still fall in a band. Example: levels -100 to -40
			// add -1100 and 960.
			t_Level = t_Level - 1000.0f;
			ColorLevel t_ColorLevelMin = new ColorLevel( t_Level, Color.White, false );
			t_SortedList.Add( t_ColorLevelMin.Level, t_ColorLevelMin ); 


			// level over range condition

			t_Level =  (float)t_SortedList.GetKey( t_SortedList.Count-1 );

			t_Level = t_Level + 1000.0f;
			ColorLevel t_ColorLevelMax = new ColorLevel( t_Level, Color.White, false );
			t_SortedList.Add( t_ColorLevelMax.Level, t_ColorLevelMax ); 

			// dual validation

			if( t_SortedList.Count < 2 )
			{
				InvalidOperationException t_ExceptionToThrow = new InvalidOperationException( "Invalid Color Table - At least two colors are required." );
				Log.Error("Throwing InvalidOperationException in Generate().", t_ExceptionToThrow );
				throw( t_ExceptionToThrow );

			}//end if ( t_SortedList.Count < 2 )




			int t_NumColorLevels = t_SortedList.Count;

			// copy Sorted Levels and Colors into C-Style Arrays

			m_ColorLevelValues = new float[ t_NumColorLevels ];
			m_ColorLevelColors = new uint[ t_NumColorLevels ];
			m_ColorGradientFlags = new bool[ t_NumColorLevels ];

			ColorLevel t_LastColorLevel;

			for( int t_Index = 0; t_Index < t_NumColorLevels; t_Index++ )
			{
				t_LastColorLevel = (ColorLevel)t_SortedList.GetByIndex( t_Index );

				m_ColorLevelValues[ t_Index ] = t_LastColorLevel.Level;
				m_ColorLevelColors[ t_Index ] = (uint)t_LastColorLevel.Color.ToArgb();
				m_ColorGradientFlags[ t_Index ] = t_LastColorLevel.Gradient;


			}//end for

			// The minimum and maximum include the sentinels, so FindLevelIndex only reports
			// out-of-range for values beyond them.
			m_MinLevel = m_ColorLevelValues[ 0 ];
			m_MaxLevel = m_ColorLevelValues[ t_NumColorLevels-1 ];
			m_MaxMinDelta = m_MaxLevel - m_MinLevel;

			//---------------------- ADD OUT OF RANGE COLORS ---------------//
			if ( m_ColorGradientSupport == true )
			{
				//---------------------- GENERATE LEVEL GRADIENT COEFFICIENTS ---------------//
				m_ColorGradientCoefficients = new double[ t_NumColorLevels, 3 ];

				ColorLevel t_LeftColorLevel = null;
				ColorLevel t_RightColorLevel = null;

				// Each row holds the change in R, G and B per unit of level from this level to the
				// next one. Example: R going from 0 to 255 over 10 units gives 25.5. Levels are
				// unique keys, so the delta is never zero. The last row stays zero.
				for( int t_Index = 0; t_Index < ( t_NumColorLevels - 1 ); t_Index++ )
				{
					if ( t_Index == 0 )
					{
						t_LeftColorLevel = (ColorLevel)t_SortedList.GetByIndex( t_Index );
						t_RightColorLevel = (ColorLevel)t_SortedList.GetByIndex( t_Index+1 );

					}
					else
					{
						t_LeftColorLevel = t_RightColorLevel;
						t_RightColorLevel = (ColorLevel)t_SortedList.GetByIndex( t_Index+1 );

					}//end if ( == 0 )

					double t_DeltaLevel = t_RightColorLevel.Level - t_LeftColorLevel.Level;
					
					Color t_LeftColor = t_LeftColorLevel.Color;
					Color t_RightColor = t_RightColorLevel.Color;

					m_ColorGradientCoefficients[ t_Index, 0 ] = ( (double)t_RightColor.R - (double)t_LeftColor.R ) / t_DeltaLevel;
					m_ColorGradientCoefficients[ t_Index, 1 ] = ( (double)t_RightColor.G - (double)t_LeftColor.G ) / t_DeltaLevel;
					m_ColorGradientCoefficients[ t_Index, 2 ] = ( (double)t_RightColor.B - (double)t_LeftColor.B ) / t_DeltaLevel;



				}//end for
				//---------------------- GENERATE LEVEL GRADIENT COEFFICIENTS ---------------//

			
			}//end if ( m_ColorGradientSupport == true)
				

		}//end Generate()


		/// <summary>
		/// Returns the number of levels within the ColorTable.  The '2' indicates the number of MinMax Levels that were created.
		/// </summary>
		public int NumLevels 
		{
			// The count includes the two sentinel levels.
			get 
			{
				return ( m_ColorLevelColors.Length );
			}
		}//end NumLevels()


		/// <summary>
		/// Returns the Level Index whose color value corresponds to the indicated value.
		/// </summary>
		public int FindLevelIndex( float a_DesiredLevelValue )
		{
			float t_LevelToCheck;
			// This variable holds the last index. FindLevelIndex returns -1 below the minimum and
			// Length above the maximum. Otherwise it returns the index of the level at or just
			// below the value.
			int t_MinLeveIndex = m_ColorLevelColors.Length - 1;

			int t_LeftIndex = 0;
			int t_RightIndex = t_MinLeveIndex;

			// The search starts from the index last used, so runs of nearby values often resolve
			// without a search.
			int t_GuessedIndex = m_IndexOfLevelLastUsed;


			// did we exceed the lower bound of the level minima ( 990 )
			if( a_DesiredLevelValue < m_MinLevel )
			{
				m_IndexOfLevelLastUsed = 0 ;
				return( -1 );

			}//end if ( a_fLevel < m_ColorLevelValues[ 0 ] )

			// check the upper bound of the level maxima ( 990 )
			if( a_DesiredLevelValue > m_MaxLevel )
			{
				m_IndexOfLevelLastUsed = t_MinLeveIndex ;
				return ( t_MinLeveIndex + 1 );

			}//end if ( a_fLevel < m_ColorLevelValues[ 0 ] )


			// first just try to guess a satisfying answer

			t_LevelToCheck = m_ColorLevelValues[ t_GuessedIndex ];
			if ( t_LevelToCheck == a_DesiredLevelValue )
			{
				return( t_GuessedIndex );
			}

			if ( a_DesiredLevelValue > t_LevelToCheck )
			{
				// Reading guess+1 stays in range. If the guess were the last index, this branch
				// would need a value above the maximum, and that case has already returned.
				t_LevelToCheck = m_ColorLevelValues[ t_GuessedIndex+1 ];

				if ( a_DesiredLevelValue < t_LevelToCheck )
				{
					return( t_GuessedIndex );

				}// end if ( a_DesiredLevel < t_LevelToCheck)

				t_LeftIndex = t_GuessedIndex;

			}//end if ( a_DesiredLevel > t_LevelToCheck ) 
			else
			{
				t_RightIndex = t_GuessedIndex;

			}//end if ( a_DesiredLevel > t_LevelToCheck ) 



			// base case
			t_LevelToCheck = m_ColorLevelValues[ 0 ];
			if ( a_DesiredLevelValue == t_LevelToCheck )
			{
				m_IndexOfLevelLastUsed = 0 ;
				return ( 0 );
			}//end if ( a_fLevel < m_ColorLevelValues[ 0 ] )

			if ( a_DesiredLevelValue < t_LevelToCheck )
			{
				m_IndexOfLevelLastUsed = 0 ;
				return( -1 );

			}//end if ( a_fLevel < m_ColorLevelValues[ 0 ] )


			t_LevelToCheck = m_ColorLevelValues[ t_MinLeveIndex ];
			if( a_DesiredLevelValue == t_LevelToCheck )
			{
				m_IndexOfLevelLastUsed = t_MinLeveIndex ;
				return ( t_MinLeveIndex );

			}//end if ( a_Desired_Level < m_ColorLevelValues[ 0 ] )


			if( a_DesiredLevelValue > t_LevelToCheck )
			{
				m_IndexOfLevelLastUsed = t_MinLeveIndex ;
				return ( t_MinLeveIndex + 1 );

			}//end if ( a_Desired_Level < m_ColorLevelValues[ 0 ] )


			// The loop keeps values[left] < desired < values[right] and halves the gap until the
			// two indices are adjacent.
			do 
			{
				// When we reach here we know that the desired level lies somewhere between 
				// the left and the right index.  Consider the middle between the two left
				// and right indicies as the guess level.
				t_GuessedIndex = (int)( ( t_LeftIndex + t_RightIndex )/2 );

				t_LevelToCheck = m_ColorLevelValues[ t_GuessedIndex ];
				if( t_LevelToCheck == a_DesiredLevelValue ) 
				{
					return( t_GuessedIndex );
				}

				// select the level that is half away inbetween the left and right endpoints.

				if ( a_DesiredLevelValue > t_LevelToCheck )
				{
					t_LeftIndex = t_GuessedIndex;

				}//end if ( a_DesiredLevel > t_LevelToCheck ) 
				else
				{
					t_RightIndex = t_GuessedIndex;

				}//end if ( a_DesiredLevel > t_LevelToCheck ) 

			}
			while ( t_RightIndex > t_LeftIndex+1 );

			m_IndexOfLevelLastUsed = t_LeftIndex;

			// at this point we are either on top of our desired level, or at the level 
			// just before our desired level

			return ( t_LeftIndex ); 

		}//end FindLevelIndex()


		public int FindLevel_( float fLevel )
		{
			return ( -1 );
		}//end FindLevel_()


		//*******************************************************************  
		public byte GetColor( float fLevel, ColorComponentEnum a_ColorComponent )
		{
			return ( 0 );


		}//end GetColor()


		public bool GenerateColorScale( int iNumPixels )
		{
			return (true);
		}//end GenerateColorScale()



		public void BindTexture()
		{
		}//end BindTexture()


	/****************************************************************************   
	* Public Methods
	****************************************************************************/ 
		public void OnColorTableChanged(object a_Sender, EventArgs a_EventArgs)
		{
			// The arrays are regenerated before listeners are notified, so handlers see the new
			// levels.
			Generate();
			FireColorScaleChangedEvent();

		}//End of OnColorTableChanged()


	}//end class ColorScale
}//end namespace LibCore
