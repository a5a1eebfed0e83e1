/*
 * Describes a fill brush as an enabled flag, a style and a style-specific settings object, and
 * turns that description into a GDI+ Brush on demand. The style decides which settings class sits
 * in SpecificBrush. Setting BrushStyle swaps in a fresh default SolidBrushPlus, HatchedBrushPlus
 * or GradientBrushPlus, and GetSpecificBrushClassType reports the same mapping for the property
 * grid. CreateBrush(Rectangle) reads the settings object by style, logging and falling back to
 * semi-transparent defaults when the object has the wrong type. Cloning deep-copies the settings
 * object, and serialization stores the flag, style and settings together with a schema number.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Security.Permissions;

using LibCore ;

namespace LibControls
{
	[Serializable]
	[TypeConverter(typeof(LibCore.PropertyGridSorter))]
	public class BrushPlus : ICloneable, ISerializable
	{
		/// <summary>
		/// Schema number written with each serialized instance under the key "c_Schema"; the
		/// deserializing constructor reads it back first.
		/// </summary>
		public const	int						c_Schema				= 1 ;

		#region Properties

		private			bool					m_Enabled				= false ;
		private			string					m_Name ;
		private			BrushStyleEnum			m_BrushStyle			= BrushStyleEnum.Solid ;
		/// <summary>
		/// Holds a SolidBrushPlus, HatchedBrushPlus or GradientBrushPlus matching m_BrushStyle;
		/// CreateBrush casts it by style, so a mismatched object yields the fallback brush instead
		/// of the configured one.
		/// </summary>
		private			object					m_SpecificBrushPlus		= null ;
		/// <summary>
		/// The copy constructor hands this same dictionary instance to the copy rather than
		/// duplicating it.
		/// </summary>
		private			Dictionary<string, Object>	m_Cache		= null ;
		

		[Browsable(false)]
		public string														Name
		{
			get
			{
				return m_Name ;
			}
			set
			{
				m_Name = value ;
			}

		}

		[Category("Brush Properties"), Browsable(true)]
		[DisplayName("Enabled"), Description("Enable Brush"), PropertyGridOrder(0)]
		public bool															Enabled
		{
			get
			{
				return m_Enabled ;
			}
			set
			{
				m_Enabled = value ;
			}

		}

		[Category("Brush Properties"), Browsable(true)]
		[DisplayName("Style"), Description("Brush Style"), PropertyGridOrder(1)]
		public BrushStyleEnum												BrushStyle
		{
			get
			{
				return m_BrushStyle ;
			}
			set
			{
				// Assigning any style, even the current one, replaces SpecificBrush with a new
				// default settings object, so earlier colors or hatch settings are discarded.
				AssociateSpecificBrush(value) ;

				m_BrushStyle = value ;
			}

		}

		/// <summary>
		/// DynamicPropertyType names GetSpecificBrushClassType, which returns the settings class
		/// for the current BrushStyle, or null for an unlisted style.
		/// </summary>
		[Category("Brush Properties"), Browsable(true)]
		[DisplayName("Specific Properties"), Description("Brush Style"), PropertyGridOrder(2)]
		[DynamicPropertyType("GetSpecificBrushClassType")]
		public object														SpecificBrush
		{
			get
			{
				return m_SpecificBrushPlus ;
			}
			set
			{
				m_SpecificBrushPlus = value ;
			}
		}
		#endregion

		#region Construction

		public																BrushPlus
		()
		{
			// Goes through the property setter so that a default SolidBrushPlus is created; Name
			// stays null here, so ToString returns null for a brush built this way.
			BrushStyle = BrushStyleEnum.Solid ;
		}

		public																BrushPlus			
		(
			Color															a_Color
		)
		{
			m_BrushStyle			= BrushStyleEnum.Solid ;

			m_Enabled				= false ;
			m_SpecificBrushPlus		= new SolidBrushPlus(a_Color) ;
			// Name is the settings object's text, taken once at construction; later style changes
			// do not update it.
			m_Name					= m_SpecificBrushPlus.ToString() ;
		}

		public																BrushPlus			
		(
			Color															a_BackColor, 
			Color															a_ForeColor, 
			HatchStyle														a_HatchStyle
		)
		{
			m_BrushStyle			= BrushStyleEnum.Hatched ;
			m_Enabled				= false ;
			m_SpecificBrushPlus		= new HatchedBrushPlus(a_BackColor, a_ForeColor, a_HatchStyle) ;
			m_Name					= m_SpecificBrushPlus.ToString() ;
		}

		public																BrushPlus			
		(
			Color															a_Color1, 
			Color															a_Color2, 
			float															a_GradientAngle
		)
		{
			m_BrushStyle			= BrushStyleEnum.Gradient ;
			m_Enabled				= false ;
			m_SpecificBrushPlus		= new GradientBrushPlus(a_Color1, a_Color2, a_GradientAngle) ;
			m_Name					= m_SpecificBrushPlus.ToString() ;
		}

		public																BrushPlus			
		(
			BrushPlus														rhs
		)
		{
			m_Name					= rhs.m_Name ;
			m_Enabled				= rhs.m_Enabled ;
			m_BrushStyle			= rhs.m_BrushStyle ;
			// The source's settings object must be non-null and implement ICloneable, otherwise
			// this cast or call throws; cloning it keeps later edits to the copy from reaching
			// rhs.
			m_SpecificBrushPlus		= ((ICloneable)(rhs.m_SpecificBrushPlus)).Clone() ;
			m_Cache					= rhs.m_Cache ;
		}

		#endregion

		#region ICloneable implementation

		object															ICloneable.Clone()
		{
			return Clone() ;
		}

		#endregion

		#region Clone

		public																BrushPlus		
		Clone()
		{
			BrushPlus														ret ;

			ret = new BrushPlus(this) ;

			return ret ;
		}
		#endregion

		#region GetSpecificBrushClassType

		private Type														GetSpecificBrushClassType()
		{
			switch(m_BrushStyle)
			{
				case BrushStyleEnum.Solid:
					return typeof(SolidBrushPlus) ;
				case BrushStyleEnum.Hatched:
					return typeof(HatchedBrushPlus) ;
				case BrushStyleEnum.Gradient:
					return typeof(GradientBrushPlus) ;
				default:
					return null ;
			}
		}
		#endregion

		#region CreateBrush

		/// <summary>
		/// Builds solid and hatched brushes, which need no bounds; Gradient throws the exception
		/// returned by Log.Exception, so gradient brushes can only come from the Rectangle
		/// overload.
		/// </summary>
		private Brush							CreateBrush				()
		{
			switch(m_BrushStyle)
			{
				case BrushStyleEnum.Solid:
					SolidBrushPlus		solidBrushPlus		= m_SpecificBrushPlus as SolidBrushPlus ;

					if(solidBrushPlus != null)
					{
						return new SolidBrush(solidBrushPlus.Color) ;
					}
					else
					{
						Log.Error("Error createing a SolidBrush. A valid SpecificBrushPlus is required.") ;

						// Fallback is white at alpha 50 of 255, so a misconfigured brush paints as
						// a faint wash rather than failing.
						return new SolidBrush(Color.FromArgb(50, Color.White)) ;
					}

				case BrushStyleEnum.Hatched:
					HatchedBrushPlus	hatchedBrushPlus	= m_SpecificBrushPlus as HatchedBrushPlus ;

					if(hatchedBrushPlus != null)
					{
						// HatchBrush takes the foreground color before the background, the reverse
						// of the argument order in the hatched BrushPlus constructor.
						return new HatchBrush(hatchedBrushPlus.HatchStyle, hatchedBrushPlus.ForeColor, hatchedBrushPlus.BackColor) ;
					}
					else
					{
						Log.Error("Error createing a HatchedBrush. A valid SpecificBrushPlus is required.") ;

						return new HatchBrush(HatchStyle.Cross, Color.FromArgb(50, Color.White), Color.FromArgb(50, Color.Gray)) ;
					}

				case BrushStyleEnum.Gradient:
					throw LibCore.Log.Exception("The Gradient Brushes require a Rectangle object to be specified") ;

				default:
					return null ;
			}
		}

		/// <summary>
		/// Solid and hatched styles ignore a_Rectangle, while the gradient is laid across it. The
		/// returned Brush is IDisposable and belongs to the caller; an unknown style yields null.
		/// </summary>
		public																Brush					
		CreateBrush																		
		(		
			Rectangle														a_Rectangle
		) 
		{
			switch(m_BrushStyle)
			{
				case BrushStyleEnum.Solid:
				case BrushStyleEnum.Hatched:
					return CreateBrush() ;

				case BrushStyleEnum.Gradient:
					GradientBrushPlus	gradientBrushPlus	= m_SpecificBrushPlus as GradientBrushPlus;

					if(gradientBrushPlus != null)
					{
						return new LinearGradientBrush(a_Rectangle, gradientBrushPlus.Color1, gradientBrushPlus.Color2, gradientBrushPlus.GradientAngle) ;
					}
					else
					{
						Log.Error("Error createing a HatchedBrush. A valid SpecificBrushPlus is required.") ;

						// Fallback gradient runs from faint white to faint gray at 90 degrees,
						// that is, from top to bottom across a_Rectangle.
						return new LinearGradientBrush(a_Rectangle, Color.FromArgb(50, Color.White), Color.FromArgb(50, Color.Gray), 90) ;
					}

				default:
					return null ;
			}
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Reads the keys written by GetObjectData. m_Name is not stored, so a deserialized brush
		/// has a null Name and ToString returns null.
		/// </summary>
		protected											BrushPlus		
		(
			SerializationInfo												info, 
			StreamingContext												context
		) 
		{
			int																schema		= info.GetInt32("c_Schema") ;

			m_Enabled				= info.GetBoolean("m_Enabled") ;
			m_BrushStyle			= (BrushStyleEnum)			info.GetValue("m_BrushStyle",				typeof(BrushStyleEnum)) ;
			m_SpecificBrushPlus		= (object)					info.GetValue("m_SpecificBrushPlus",		typeof(object)) ;
		}

		[SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter=true )]
		public virtual void													GetObjectData
		(
			SerializationInfo												info,
			StreamingContext												context
		)
		{
			info.AddValue("c_Schema",										c_Schema) ;

			info.AddValue("m_Enabled",										m_Enabled) ;
			info.AddValue("m_BrushStyle",									m_BrushStyle) ;
			info.AddValue("m_SpecificBrushPlus",							m_SpecificBrushPlus) ;
		}
		#endregion

		#region ToString

		public override string												ToString()
		{
			return m_Name ;
		}
		#endregion

		#region AssociateSpecificBrush

		/// <summary>
		/// Sets the style and installs a matching default settings object; an undefined enum value
		/// changes the style but leaves the previous settings object in place.
		/// </summary>
		private	void														AssociateSpecificBrush	(BrushStyleEnum a_BrushStyle)
		{
			m_BrushStyle = a_BrushStyle ;

			switch(m_BrushStyle)
			{
				case BrushStyleEnum.Solid:
					m_SpecificBrushPlus = new SolidBrushPlus() ;
					break ;

				case BrushStyleEnum.Hatched:
					m_SpecificBrushPlus = new HatchedBrushPlus() ;
					break ;

				case BrushStyleEnum.Gradient:
					m_SpecificBrushPlus = new GradientBrushPlus() ;
					break ;

				default:
					break ;
			}
		}
		#endregion
	}
}
