/*
 * Describes how terrain is sampled along a propagation path: the terrain data source, the spacing
 * between profile points in kilometres, whether to interpolate, and the k-factor for Earth
 * curvature and refraction. PropertyGrid attributes let it be edited in a grid, ordered by
 * PropertyGridOrder. Name falls back to the summary built by ToString when no explicit name is
 * set. Custom serialization writes each field under its own key, and Clone goes through the copy
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;

using LibCore;
using LibCore.Units;
using LibRasterEngine;
using System.Runtime.Serialization;

namespace LibPropagation
{
	[Serializable]
	[TypeConverter( typeof( PropertyGridSorter ) )]
	public class PropagationTerrainDescriptor : ICloneable, ISerializable
	{
		public const int c_ClassVersion = 1000;

		/// <summary>
		/// Field initializers run before every constructor body, including the deserialization one,
		/// so these values remain wherever a constructor does not set a field.
		/// </summary>
		string m_TerrainDataSourceName = "3 sec";
		Kilometer m_TerrainProfileSpacing = 0.1;
		bool m_TerrainProfileInterpolation = true;
		/// <summary>
		/// Written as 4 / 3.0 so the division is floating-point; 4 / 3 would give the integer 1.
		/// </summary>
		double m_kFactor = 4 / 3.0;

		string m_Name;

		[Browsable( false )]
		public string Name
		{
			get
			{
				if( !string.IsNullOrEmpty( m_Name ) ) return m_Name;
				return ToString();
			}
			set { m_Name = value; }
		}

		[Browsable( true )]
		[Category( "Terrain Properties" )]
		[TypeConverter( typeof( TerrainDataSourcesPullDownList ) )]
		[DisplayName( "Terrain Data Source" )]
		[PropertyGridOrder( 1 )]
		[Description( "Terrain Data Source" )]
		public string TerrainDataSourceName
		{
			get
			{
				// An empty or null value is replaced in the field itself, so later reads and
				// serialization also see "3 sec".
				if( string.IsNullOrEmpty( m_TerrainDataSourceName ) ) m_TerrainDataSourceName = "3 sec";
				return m_TerrainDataSourceName;
			}
			set { m_TerrainDataSourceName = value; }
		}

		[Category( "Terrain Properties" )]
		[Browsable( true )]
		[DisplayName( "Distance between Terrain Points" )]
		[PropertyGridOrder( 2 )]
		[Description( "Distance between Terrain Points" )]
		public Kilometer TerrainProfileSpacing
		{
			get { return m_TerrainProfileSpacing; }
			set { m_TerrainProfileSpacing = value; }
		}

		[Category( "Terrain Properties" )]
		[Browsable( true )]
		[DisplayName( "Terrain Profile Interpolation" )]
		[PropertyGridOrder( 3 )]
		[Description( "Terrain Profile Interpolation" )]
		public bool TerrainProfileInterpolation
		{
			get { return m_TerrainProfileInterpolation; }
			set { m_TerrainProfileInterpolation = value; }
		}

		[Category( "Terrain Properties" )]
		[Browsable( true )]
		[DisplayName( "k-Factor" )]
		[PropertyGridOrder( 4 )]
		[Description( "k-Factor - Takes into account the Earth curvature and the refractivity of the Atmosphere." )]
		public double kFactor
		{
			get { return m_kFactor; }
			set { m_kFactor = value; }
		}

		public PropagationTerrainDescriptor()
		{
			// Replaces the "3 sec" initializer with the terrain engine's default group.
			m_TerrainDataSourceName = RasterTerrain.Instance.GetDefaultGroup();
		}

		/// <summary>
		/// m_Name is not copied, so a clone's Name and ToString describe its settings instead of a
		/// custom name.
		/// </summary>
		public PropagationTerrainDescriptor( PropagationTerrainDescriptor a_External )
		{
			m_TerrainDataSourceName = a_External.m_TerrainDataSourceName;
			m_TerrainProfileSpacing = a_External.m_TerrainProfileSpacing;
			m_TerrainProfileInterpolation = a_External.m_TerrainProfileInterpolation;
			m_kFactor = a_External.m_kFactor;
		}

		/// <summary>
		/// Interpolation is not a parameter here and keeps its initializer value of true.
		/// </summary>
		public PropagationTerrainDescriptor( string a_TerrainDataSourceName, Kilometer a_TerrainProfileSpacing, double a_kFactor )
		{
			m_TerrainDataSourceName = a_TerrainDataSourceName;
			m_TerrainProfileSpacing = a_TerrainProfileSpacing;
			m_kFactor = a_kFactor;
		}

		public PropagationTerrainDescriptor( SerializationInfo info, StreamingContext context )
		{
			// Any failure is logged and not rethrown; fields read before the failure keep the
			// stored values, the rest keep their initializer defaults.
			try
			{
				int classVersion = info.GetInt32( "c_ClassVersion" );
				m_Name = info.GetString( "m_Name" );
				m_TerrainDataSourceName = info.GetString( "m_TerrainDataSourceName" );
				m_TerrainProfileSpacing = (Kilometer)info.GetDouble( "m_TerrainProfileSpacing" );
				m_TerrainProfileInterpolation = info.GetBoolean( "m_TerrainProfileInterpolation" );
				m_kFactor = info.GetDouble( "m_kFactor" );
            
			}
			catch( Exception ex )
			{
				Log.Error( "Exception thrown while deserializing PropagationTerrainDescriptor", ex );
			}
		}

		#region ISerializable Members

		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "c_ClassVersion", c_ClassVersion );
			info.AddValue( "m_Name", m_Name );
			info.AddValue( "m_TerrainDataSourceName", m_TerrainDataSourceName );
			info.AddValue( "m_TerrainProfileSpacing", m_TerrainProfileSpacing );
			info.AddValue( "m_TerrainProfileInterpolation", m_TerrainProfileInterpolation );
			info.AddValue( "m_kFactor", m_kFactor );
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			return new PropagationTerrainDescriptor( this );
		}

		#endregion

		public override string ToString()
		{
			if( !string.IsNullOrEmpty( m_Name ) ) return m_Name;

			string name = null;

			// Example: with no name, source "3 sec" and k=4/3, the result is "3 sec δ=" plus the
			// spacing's text plus " k=4/3"; with no source it starts at "δ=".
			if( !string.IsNullOrEmpty( m_TerrainDataSourceName ) ) name = m_TerrainDataSourceName + ' ';

			name += "δ=" + m_TerrainProfileSpacing.ToString();

			// The default 1.3333 differs from 1.333 by about 0.0003 and prints " k=4/3"; otherwise
			// the format " #.00" turns 1.0 into " 1.00" and 0.5 into " .50", with no "k=" label.
			if( Math.Abs( m_kFactor - 1.333 ) < 0.001 ) name += " k=4/3";
			else name += m_kFactor.ToString( " #.00" );

			return name;
		}
	}
}
