/*
 * Holds the TSB 88 interference settings edited in a PropertyGrid: the calculation method, the DAQ
 * target, field strength thresholds and two color tables for display. The numbered Category and
 * DisplayName strings set the order in which the grid shows groups and rows. Both constructors
 * load default color tables from DefaultPropagationColorTables. CalculateInterferenceMatrix hands
 * the receiving matrix, the interfering matrices and this object to TSB88InterferenceCalculator,
 * and IsNativeModulation decides by name prefix which modulations count as native.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;

using LibCore;
using LibCore.Units;
using LibControls;
using LibControls.Editors;
using LibInterfaces;
using LibPointCollections.Geo;
using LibRCGatewayShared;

namespace LibPropagation.TSB88
{
		[Serializable]
		[TypeConverter( typeof( PropertyGridSorter ) )]
		[AdditionalClassInformation( "TSB'88 Interference", 0, true )]
		public class TSB88InterferenceSettings : IInterferenceSettings
		{
			/// <summary>
			/// Shown in the grid as a drop-down; None is 0, which is also the value of an enum
			/// field never set.
			/// </summary>
			public enum InterferenceMethodEnum
			{
				None = 0,
				EquivalentInterference = 1,
				MonteCarlo = 2,
			};

			public enum TargetReceiverTypeEnum
			{
				None = 0,
				AnalogNarrowBand = 1,
				AnalogWideBand = 2,
				NXDN = 4,
			};

			string m_Name;
			string m_ModulationGroupName;
			/// <summary>
			/// Defaults: equivalent-interference method, DAQ 3, and 20 dBµ for both field strength
			/// thresholds.
			/// </summary>
			InterferenceMethodEnum m_InterferenceMethod = InterferenceMethodEnum.EquivalentInterference;
			double m_DAQ = 3;
			dBµ m_MinFSConsidered = 20;	// the min FS to be considered in the Interference Calcs
			bool m_UseMinFSConsideredAsFilter;
			/// <summary>
			/// Shown in the grid; it starts at the same 20 dBµ as the hidden MinFSConsidered but is
			/// a separate value.
			/// </summary>
			dBµ m_ServiceFSConsidered = 20;
			/// <summary>
			/// Set by SetDefaultColorTables in both constructors; the setters let the grid's modal
			/// color table editor swap in other tables.
			/// </summary>
			ColorTable m_FSColorTable;
			ColorTable m_InterferenceColorTable;

			/// <summary>
			/// From the legacy software, despite the name, this parameter is the minimum FS considered to run the intereference calculation.
			/// </summary>
			[Category( "2. Interference Filters" )]
			[Description( "Minimum Field Strength Considered" )]
			[DisplayName( "1. Min FS Considered" )]
			[Browsable( false )]
			public dBµ MinFSConsidered
			{
				get { return m_MinFSConsidered; }
				set { m_MinFSConsidered = value; }
			}

			/// <summary>
			/// From the legacy software this turns on the use of 'MinFSConsidered' as a filter for the interference calculations.
			/// The name of this parameter can literally be translated to 'Minimum FS Considered Filter enabled?'
			/// </summary>
			[Browsable( false )]
			[Description( "Use 'Min. Field Strength Considered' to filter the points from the receiving FS matrix which will "+
				"not participate in the intererence calculations because their FS is below the threshold specified." )]
			[Category( "2. Interference Filters" )]
			[DisplayName( "2. Use Min. FS Considered Filter" )]
			public bool UseMinFSConsideredAsFilter
			{
				get { return m_UseMinFSConsideredAsFilter; }
				set { m_UseMinFSConsideredAsFilter = value; }
			}

			[DisplayName( "3. Service FS Considered" )]
			[Category( "2. Interference Filters" )]
			[Description( "Minimum Field Strength Considered" )]
			[Browsable( true )]
			public dBµ ServiceFSConsidered
			{
				get { return m_ServiceFSConsidered; }
				set { m_ServiceFSConsidered = value; }
			}


			/// <summary>
			/// Name and ModulationGroupName are hidden from the grid and are set only from code.
			/// </summary>
			[Browsable( false )]
			public string Name
			{
				get { return m_Name; }
				set { m_Name = value; }
			}

			[Browsable( false )]
			public string ModulationGroupName
			{
				get { return m_ModulationGroupName; }
				set { m_ModulationGroupName = value; }
			}

			[Category( "1. Interference" )]
			[DisplayName( "1. Interference Method" )]
			[Browsable( true )]
			public InterferenceMethodEnum InterferenceMethod
			{
				get { return m_InterferenceMethod; }
				set { m_InterferenceMethod = value; }
			}

			/// <summary>
			/// DAQ is a plain double; nothing here limits it to the 1 to 5 scale listed in the
			/// description.
			/// </summary>
			[Browsable( true )]
			[Description( "Delivered Audio Quality:\r\n1    Unusable, speech present but unreadable.\r2    Understandable with considerable effort.\r3    "+
				"Speech understandable with slight effort.\r3.4 Speech understandable with minor moise.\r4    Speech easily understood with occasional noise.\r4.5 "+
				"Speech easily understood with infrequent noise.\r5    Speech easily understood." )]
			[Category( "1. Interference" )]
			[DisplayName( "2. DAQ" )]
			public double DAQ
			{
				get { return m_DAQ; }
				set { m_DAQ = value; }
			}


			/// <summary>
			/// The editor class is named by a string, so the compiler does not check that the name
			/// matches a class.
			/// </summary>
			[Category( "3. Visualization" )]
			[DisplayName( "1. FS ColorTable" )]
			[Description( "Field Strength ColorTable" )]
			[Browsable( true )]
			[UIEditor( "LibControls.Editors.ColorTableEditor" )]
			[Editor( typeof( UIModalEditor ), typeof( UITypeEditor ) )]
			public ColorTable FSColorTable
			{
				get { return m_FSColorTable; }
				set { m_FSColorTable = value; }
			}

			[Category( "3. Visualization" )]
			[DisplayName( "2. Interference ColorTable" )]
			[Description( "Interference ColorTable" )]
			[Browsable( true )]
			[UIEditor( "LibControls.Editors.ColorTableEditor" )]
			[Editor( typeof( UIModalEditor ), typeof( UITypeEditor ) )]
			public ColorTable IxColorTable
			{
				get { return m_InterferenceColorTable; }
				set { m_InterferenceColorTable = value; }
			}

			public TSB88InterferenceSettings( LibCore.Data.Band a_Band )
			{
				SetDefaultColorTables();
			}
			public TSB88InterferenceSettings()
			{
				SetDefaultColorTables();
			}
			void SetDefaultColorTables()	// ColorTables are singletons. They live in a collection in the ColorTablesManager - no need to clone.
			{
				m_FSColorTable = DefaultPropagationColorTables.GetDefaultColorTable( "ColorTablesCategory_FS", true );

				m_InterferenceColorTable = DefaultPropagationColorTables.GetDefaultColorTable( "ColorTablesCategory_Ix", true );
			}
			/// <summary>
			/// Alternative source for the FS table: takes the table stored under "keyFieldStrength"
			/// in the ColorTablesManager singleton instead of using the default-table lookup.
			/// </summary>
			void GrabDefaultFSColorTable()
			{
					m_FSColorTable = LibCore.ColorTablesManager.Instance.GetColorTable( "keyFieldStrength" );
			}
			/// <summary>
			/// Same for the interference table, under the key "keyInterference".
			/// </summary>
			void GrabDefaultInterferenceColorTable()
			{
				m_InterferenceColorTable = LibCore.ColorTablesManager.Instance.GetColorTable( "keyInterference" );
			}

			public override string ToString()
			{
				return "TSB88 Settings";
			}

			#region IInterferenceSettings Members

			public GeoMatrixF CalculateInterferenceMatrix( PropagationMatrix a_PropagationMatrixReceivingIx, List<PropagationMatrix> a_PropagationMatricesCausingIx )
			{
				// Passes this object as the settings for the calculation and returns the
				// calculator's matrix as it is.
				GeoMatrixF matrix_Ix = TSB88InterferenceCalculator.CalculateInterferenceMatrix( a_PropagationMatrixReceivingIx, a_PropagationMatricesCausingIx, this );
				return matrix_Ix;
			}

			public bool IsNativeModulation( string a_Modulation )
			{
				// Null or empty names are not native.
				if( string.IsNullOrEmpty( a_Modulation ) ) return false;

				// Ordinal, case-insensitive prefix test: any name that begins with the checked
				// prefix, in any letter case, is not native, and every other name, such as "FM",
				// is native.
				return !a_Modulation.StartsWith( "ICOM", StringComparison.OrdinalIgnoreCase );
			}

			#endregion
	}
}
