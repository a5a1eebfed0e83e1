/*
 * Holds a propagation area around one geographic point, as a radius in kilometers with either a
 * circular or a rectangular area type. The parameterless constructor loads the point, radius and
 * area type from application settings, and each browsable property setter writes its new value
 * back under the same key, so the last edited values seed the next instance built that way. The
 * two-argument constructor and Setup skip the settings and force a circular area.
 * IsWithinPropagationExtent and GetBoundingBox only read the three fields.
 */
using System;

using LibCore;
using LibCore.Geo;
using LibCore.Units;
using System.ComponentModel;

using LibInterfaces;
using LibPointCollections.CoordinateSystems;

namespace LibPropagation
{
	[Serializable]
	[AdditionalClassInformation("Point&Radius Area Extent", 3, false)]
	[TypeConverter(typeof(PropertyGridSorter))]
	public class UserPointAndRadiusAreaExtent : BaseAreaExtent
	{
		private const string c_ClassName = "UserPointAndRadiusAreaExtent";


		//-----------------------------------------------------------------------
		private LatLon m_PointLocation = LatLon.Empty;
		/// <summary>
		/// NaN marks a radius not yet loaded; the catch block in the parameterless constructor
		/// tests for it.
		/// </summary>
		private Kilometer m_Radius = (Kilometer)double.NaN;
		private AreaTypeEnum m_AreaType = AreaTypeEnum.Circular;


		//-----------------------------------------------------------------------
		public UserPointAndRadiusAreaExtent()
		{
			// Values are read one at a time, so an exception part way leaves the earlier fields
			// loaded and the later ones at their initializers; the catch then gives the unset
			// fields the same defaults used here (42.0, -90.0, 30 km).
			try
			{
				m_PointLocation.Lat = AppSettings.Get(
					"UserPointAndRadiusAreaExtent.Lat",
					42.0);
				m_PointLocation.Lon = AppSettings.Get(
					"UserPointAndRadiusAreaExtent.Lon",
					-90.0);
				m_Radius = (Kilometer)(double)AppSettings.Get(
					"UserPointAndRadiusAreaExtent.Radius",
					30.0);
				string areaTypeString = AppSettings.Get(
					"UserPointAndRadiusAreaExtent.AreaType",
					"Circular");
				// If StringToEnum throws for the stored string, control goes to the catch, which
				// sets the area type back to Circular.
				m_AreaType = (AreaTypeEnum)LibCore.Helpers.StringHelper.StringToEnum(
					areaTypeString, typeof(AreaTypeEnum));
			}
			catch
			{
				if (double.IsNaN(m_PointLocation.Lat))
				{
					m_PointLocation.Lat = 42.0;
				}
				if (double.IsNaN(m_PointLocation.Lon))
				{
					m_PointLocation.Lon = -90.0;
				}
				if (m_Radius == (Kilometer)double.NaN)
				{
					m_Radius = (Kilometer)30.0;
				}
				// Area type is set to Circular in every failure case, even if it was read before
				// the exception.
				m_AreaType = AreaTypeEnum.Circular;
			}
		}


		public UserPointAndRadiusAreaExtent(LatLon a_Location, Kilometer a_RadiusInKm)
		{
			Setup(a_Location, a_RadiusInKm);
		}


		/// <summary>
		/// Unlike the property setters, this writes nothing to the app settings and does not clamp
		/// the radius to the 1–1500 km range.
		/// </summary>
		public void Setup(LatLon a_Location, Kilometer a_RadiusInKm)
		{
			m_PointLocation = a_Location;
			m_Radius = a_RadiusInKm;
			m_AreaType = AreaTypeEnum.Circular;
		}


		//-----------------------------------------------------------------------
		[Browsable(false)]
		public LatLon PointLocation
		{
			get { return m_PointLocation; }
			set { m_PointLocation = value; }
		}


		[Category("Area constraints")]
		[Browsable(true)]
		[Description("Latitude")]
		[DisplayName("Latitude")]
		public string Latitude
		{
			get { return m_PointLocation.ToStringLat(); }
			set
			{
				// Only the parsed latitude is saved, under the key the constructor reads.
				m_PointLocation.Lat = LatLon.GetLatFromString(value);
				AppSettings.Set(AppSettingsTypeEnum.User,
					"UserPointAndRadiusAreaExtent.Lat",
					m_PointLocation.Lat);
			}
		}


		[DisplayName("Longitude")]
		[Description("Longitude")]
		[Category("Area constraints")]
		[Browsable(true)]
		public string Longitude
		{
			get { return m_PointLocation.ToStringLon(); }
			set
			{
				m_PointLocation.Lon = LatLon.GetLonFromString(value);
				AppSettings.Set(AppSettingsTypeEnum.User,
					"UserPointAndRadiusAreaExtent.Lon",
					m_PointLocation.Lon);
			}
		}


		[DisplayName("Radius")]
		[Category("Area constraints")]
		[DefaultValue(500)]
		[Description("Radius in Kilometers around the user point")]
		[Browsable(true)]
		public Kilometer Radius
		{
			get { return m_Radius; }
			set
			{
				// Clamps to the range 1–1500 km, e.g. 0.5 becomes 1 and 2000 becomes 1500; the
				// clamped value, not the input, is then saved to the settings.
				if (value < (Kilometer)1.0)
				{
					m_Radius = (Kilometer)1.0;
				}
				else if (value > (Kilometer)1500.0)
				{
					m_Radius = (Kilometer)1500.0;
				}
				else
				{
					m_Radius = value;
				}
				AppSettings.Set(AppSettingsTypeEnum.User,
					"UserPointAndRadiusAreaExtent.Radius",
					m_Radius.Value);
			}
		}
		//-----------------------------------------------------------------------
		[DefaultValue(AreaTypeEnum.Circular)]
		[Category("Area constraints")]
		[Browsable(true)]
		[Description("Choose between rectangular or circular area")]
		[DisplayName("Area Type")]
		public AreaTypeEnum AreaType
		{
			get { return m_AreaType; }
			set
			{
				m_AreaType = value;
				// Saved as the enum name, the form the constructor passes to StringToEnum when
				// reading it back.
				AppSettings.Set(AppSettingsTypeEnum.User,
					"UserPointAndRadiusAreaExtent.AreaType",
					m_AreaType.ToString());
			}
		}


		//-----------------------------------------------------------------------
		public override void Recalculate()
		{
		}


		//-----------------------------------------------------------------------
		public override bool IsWithinPropagationExtent(LatLon a_TestPoint)
		{
			// A rectangular extent accepts every point here; only a circular one tests the
			// distance.
			if (m_AreaType == AreaTypeEnum.Rectangular)
			{
				return true;
			}

			Kilometer distance = m_PointLocation - a_TestPoint;
			// Strict less-than: a point exactly at the radius counts as outside.
			return distance < m_Radius;
		}


		//-----------------------------------------------------------------------
		public override LatLonBoundingBox GetBoundingBox()
		{
			// An empty point or a radius of zero or less returns an empty box instead of building
			// one.
			if (m_PointLocation.IsEmpty)
			{
				return LatLonBoundingBox.Empty;
			}

			if (m_Radius <= (Kilometer)0.0)
			{
				return LatLonBoundingBox.Empty;
			}

			LatLonBoundingBox bb =
				new LatLonBoundingBox(m_PointLocation, m_Radius);
			return bb;
		}


		//-----------------------------------------------------------------------
		public override string ToString()
		{
			return "Point&Radius Area Extent";
		}
		//-----------------------------------------------------------------------
	}
}
