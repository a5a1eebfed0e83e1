/*
 * Defines the propagation area around a radio as a circle whose radius is derived from a user-set
 * maximum and the radio's horizon distance. The setters of MaximumRadius and LimitToRadioHorizon
 * both call Recalculate, which stores the result in m_LimitingRadius. IsWithinPropagationExtent
 * and GetBoundingBox read that stored value rather than recomputing it, so they reflect only the
 * last Recalculate.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

using LibCore;
using LibCore.Geo;
using LibCore.Units;
using LibPointCollections.CoordinateSystems;

using LibRadioEngineering.Interfaces;

namespace LibPropagation
{
	[LibCore.AdditionalClassInformation("Radius Area Extent", 2, false)]
	[System.ComponentModel.TypeConverter(typeof(LibCore.PropertyGridSorter))]
	[Serializable()]
	public class RadiusAreaExtent : BaseAreaExtent
	{
		public RadiusAreaExtent() : base()
		{}

		/// <summary>
		/// Starts as NaN and is set only by Recalculate, so distance tests and the bounding box see
		/// NaN until that has run once.
		/// </summary>
		private LibCore.Units.Kilometer m_LimitingRadius = (Kilometer) double.NaN;

		private LibCore.Units.Kilometer m_MaximumRadius = (Kilometer) 50;
		[DefaultValue(500), Browsable(true), Category("Area constraints"), DisplayName("Maximum Radius")]
		[Description("Radius in Kilometers beyond which calculation will stop.  You may convert Miles automatically by typing in " +
		"123.4 Mi or Miles.")]
		public LibCore.Units.Kilometer MaximumRadius
		{
			get
			{
				return m_MaximumRadius;
			}
			set
			{
				// Clamps to the range 1 to 500 km before recalculating, so 0.5 becomes 1 and 600
				// becomes 500.
				if (value < (Kilometer) 1.0)
				{
					m_MaximumRadius = (Kilometer) 1.0;
				}
				else if (value > (Kilometer) 500.0)
				{
					m_MaximumRadius = (Kilometer) 500.0;
				}
				else
				{
					m_MaximumRadius = value;
				}
				Recalculate();
			}
		}


		AreaTypeEnum m_AreaType = AreaTypeEnum.Circular;
		[DefaultValue(AreaTypeEnum.Circular), Browsable(true), Category("Area constraints"), DisplayName("Area Type")]
		[Description("Choose between rectangular or circular area")]
		public AreaTypeEnum AreaType
		{
			get
			{
				return m_AreaType;
			}
			set
			{
				m_AreaType = value;
			}
		}

		bool m_LimitToRadioHorizon = false;
		[DefaultValue(false), Browsable(true), Category("Area constraints"), DisplayName("Limit to Radio Horizon")]
		[Description("Limit to Radio Horizon")]
		public bool LimitToRadioHorizon
		{
			get
			{
				return m_LimitToRadioHorizon;
			}
			set
			{
				m_LimitToRadioHorizon = value;
				Recalculate();
			}
		}

		// This method recalculates the LimitingRadius.
		public override void Recalculate()
		{
			m_LimitingRadius = m_MaximumRadius;
			IRadio antenna = this.Radio;
			if (antenna != null)
			{
				// Calculate radio horizon.
				LibCore.Units.Kilometer shorterRadius = LibCore.Geo.GeoCalc.DistanceToRadioHorizon(antenna.AntennaHeightAGL, (Meter) 10, 4.0 / 3.0);
				// When the horizon is nearer than the current radius, either cut the radius to it
				// or move one eighth of the way toward it: with a 50 km maximum and a 30 km
				// horizon, 50 - (50 - 30) / 8 gives 47.5 km.
				if (m_LimitingRadius > shorterRadius)
				{
					if (m_LimitToRadioHorizon)
						m_LimitingRadius = shorterRadius;
					else
						m_LimitingRadius -= (m_LimitingRadius - shorterRadius) / (Kilometer) 8.0;
				}

				// Keeps the result no larger than the maximum radius.
				if (m_LimitingRadius > m_MaximumRadius)
				{
					m_LimitingRadius = m_MaximumRadius;
				}
			}
			else
			{
				m_LimitingRadius = m_MaximumRadius;
			}
		}

		public override bool IsWithinPropagationExtent(LibCore.Geo.LatLon a_TestPoint)
		{
			// Rectangular areas accept every point here, and only circular areas are tested
			// against the radius, using a strict less-than and returning false when there is no
			// radio.
			if (this.m_AreaType == AreaTypeEnum.Rectangular)
			{
				return true;
			}

			IRadio antenna = this.Radio;
			if (antenna == null)
				return false;
			LibCore.Units.Kilometer distance = antenna.LocationLatLon - a_TestPoint;

			return distance < this.m_LimitingRadius;
		}

		public override LatLonBoundingBox GetBoundingBox()
		{
			IRadio antenna = this.Radio;
			if (antenna == null)
				return LatLonBoundingBox.Empty;

			LatLonBoundingBox boundingBox =
				new LatLonBoundingBox(antenna.LocationLatLon, this.m_LimitingRadius);
			return boundingBox;
		}

		public override string ToString()
		{
			return "Circular Area Extent";
		}
	}
}
