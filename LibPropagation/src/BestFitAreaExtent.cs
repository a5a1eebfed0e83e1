/*
 * Limits a radio's propagation area to a radius taken from an empirical field-strength curve, in
 * which strength falls linearly with the square root of distance and is shifted by ERP and
 * antenna-height terms measured against a 100 W, 100 m reference. Recalculate inverts that curve
 * at the chosen threshold, pulls the result toward the radio horizon and caps it at MaximumRadius.
 * The threshold, maximum-radius and horizon setters each call Recalculate, so LimitingRadius
 * follows them. IsWithinPropagationExtent and GetBoundingBox only read the cached radius and do
 * not recompute it.
 */
using System;
using System.ComponentModel;
using LibCore;
using LibCore.Geo;
using LibCore.Units;
using LibPointCollections.CoordinateSystems;
using LibRadioEngineering.Interfaces;

namespace LibPropagation {
	[Serializable]
	[TypeConverter(typeof(PropertyGridSorter))]
	[AdditionalClassInformation("Best Fit Area Extent", 1, false)]
	public class BestFitAreaExtent : BaseAreaExtent {
		/// <summary>
		/// Offset of the curve in dBµ at the reference ERP and height; c_Cb_Dist is the change in
		/// dBµ per square root of a kilometre, so the strength drops as distance grows.
		/// </summary>
		private const double c_Ca_Dist = 101.2594;
		private const double c_Cb_Dist = -8.389;
		private dBµ m_FieldStrengthThreshold = (dBµ) 30.0;
		private bool m_LimitToRadioHorizon = false;
		/// <summary>
		/// NaN until Recalculate runs; after that it holds the radius that the extent test and the
		/// bounding box use.
		/// </summary>
		private Kilometer m_LimitingRadius= Double.NaN;
		private Kilometer m_MaximumRadius = (Kilometer)250.0;
		private AreaTypeEnum m_AreaType = AreaTypeEnum.Circular;

		#region Properties
		/******************************       properties       ******************************/
		[DisplayName("Field Strength Limit")]
		[Browsable(true)]
		[Category("Area constraints")]
		[DefaultValue(0)]
		[Description("The propagation area is limited by the Field strength of the signal around the radio")]
		public dBµ FieldStrengthThreshold {
			get { return m_FieldStrengthThreshold; }
			set {
				m_FieldStrengthThreshold = value;
				Recalculate();
			}
		}

		[Browsable(false)]
		public Kilometer LimitingRadius {
			get { return m_LimitingRadius; }
		}

		[Category("Area constraints")]
		[DisplayName("Maximum Radius")]
		[DefaultValue(500)]
		[Description("Radius in Kilometers beyond which calculation will stop.  You may convert Miles automatically by typing in 123.4 Mi or Miles.")]
		[Browsable(true)]
		public Kilometer MaximumRadius {
			get { return m_MaximumRadius; }
			set {
				// Clamps the radius to 1 to 500 km before recalculating, so 600 becomes 500 and
				// 0.5 becomes 1.
				if (value < 1) {
					m_MaximumRadius = 1;
				} else if (value > 500) {
					m_MaximumRadius = 500;
				} else {
					m_MaximumRadius = value;
				}
				Recalculate();
			}
		}

		[Description("Limit to Radio Horizon")]
		[DefaultValue(false)]		
		[Browsable(true)]
		[DisplayName("Limit to Radio Horizon")]
		[Category("Area constraints")]
		public bool LimitToRadioHorizon {
			get { return m_LimitToRadioHorizon; }
			set {
				m_LimitToRadioHorizon = value;
				Recalculate();
			}
		}

		[DefaultValue(AreaTypeEnum.Circular)]		
		[Description("Choose between rectangular or Circular area type")]
		[Browsable(true)]
		[DisplayName("Area Type")]
		[Category("Area constraints")]
		public AreaTypeEnum AreaType {
			get { return m_AreaType; }
			set {
				m_AreaType = value;
			}
		}
		#endregion

		public BestFitAreaExtent() { }

		public override void Recalculate() {
			IRadio _Radio = Radio;
			if (_Radio != null) {
				m_LimitingRadius = (Kilometer)BestFitDistance(_Radio.ERP, _Radio.AntennaHeightAGL, m_FieldStrengthThreshold);
				// Horizon distance for the radio's antenna height, computed with a fixed 10 m
				// second height and a factor of 4/3.
				Kilometer _RadioHorizon = GeoCalc.DistanceToRadioHorizon(_Radio.AntennaHeightAGL, (Meter)10.0, 1.3333333333333333);
				if (m_LimitingRadius > _RadioHorizon) {
					if (m_LimitToRadioHorizon) {
						m_LimitingRadius = _RadioHorizon;
					} else {
						// Without the horizon limit, only one eighth of the part beyond the
						// horizon is removed: a 72 km fit with a 50 km horizon gives 72 - 22/8 =
						// 69.25 km.
						m_LimitingRadius = m_LimitingRadius - (m_LimitingRadius - _RadioHorizon) / 8.0;
					}
				}
				// MaximumRadius is applied after the horizon step, so it caps the result in both
				// horizon modes.
				if (m_LimitingRadius > m_MaximumRadius) { 
					m_LimitingRadius = m_MaximumRadius;
					return ;}
			} else { m_LimitingRadius = m_MaximumRadius; }
		}

		#region ComputationalFunctions
		/******************************       computational-functions       ******************************/
		static double FS_HeightTerm(Meter a_AntennaHeightInMeters) {
			double h = a_AntennaHeightInMeters.Value;
			return (h / (0.013181066 * h + 3.0987224));
		}
		/// <summary>
		/// ERP in decibels relative to one watt; powers at or below 1 mW are floored so the term
		/// never drops below -30 and Log10 never sees zero or a negative value.
		/// </summary>
		static double FS_ERPTerm(Watt a_ERP_Watt) {
			double P = a_ERP_Watt.Value;
			if (P <= 0.001) { P = 0.001; }
			return 10 * Math.Log10(P);
		}

		/// <summary>
		/// Inverts CalculateFSAtDistance: sqrt(d) = (threshold - offset) / c_Cb_Dist, so d is the
		/// square. With 100 W and 100 m, 30 dBµ gives ((30-101.26)/-8.389)^2 ≈ 72 km. A threshold
		/// above the offset gives a negative root, which yields a distance of zero.
		/// </summary>
		public static double BestFitDistance(Watt a_ERP_Watt, Meter a_TXAntennaHeight, dBµ a_FSThreshold_dBu) {
			// Heights under 1 m are raised to 1 m here and in CalculateFSAtDistance, so the two
			// functions stay inverses of each other.
			if (a_TXAntennaHeight < 1) { a_TXAntennaHeight = 1.0; }
			double _DistInSqrtKm = (a_FSThreshold_dBu.Value - (c_Ca_Dist + FS_ERPTerm(a_ERP_Watt) - FS_ERPTerm((Watt)100) + FS_HeightTerm(a_TXAntennaHeight) - FS_HeightTerm((Meter)100))) / c_Cb_Dist;
			if (_DistInSqrtKm < 0) { return 0.0; }
			return (_DistInSqrtKm * _DistInSqrtKm);
		}

		/// <summary>
		/// Forward curve: at 100 W and 100 m the ERP and height terms cancel, so 72 km gives 101.26
		/// - 8.389 × 8.49 ≈ 30 dBµ.
		/// </summary>
		public static double CalculateFSAtDistance(Kilometer a_Distance, Watt a_ERP_Watt, Meter a_TXAntennaHeight) {
			if (a_TXAntennaHeight < 1) { a_TXAntennaHeight = (Meter) 1.0; }
			double _dBOutp = c_Cb_Dist * Math.Sqrt(a_Distance.Value) + c_Ca_Dist + FS_ERPTerm(a_ERP_Watt) - FS_ERPTerm((Watt)100) + FS_HeightTerm(a_TXAntennaHeight) - FS_HeightTerm((Meter)100);
			return _dBOutp;
		}	
		#endregion

		public override bool IsWithinPropagationExtent(LatLon a_TestPoint) {
			// A rectangular area accepts every point; only the circular type tests distance, and
			// without a radio no point is inside.
			if (m_AreaType == AreaTypeEnum.Rectangular) { return true; }
			IRadio _Radio = Radio;
			if (_Radio == null) { return false; }
			Kilometer _Distance = _Radio.LocationLatLon - a_TestPoint;
			
			// The comparison is strict, so a point exactly at LimitingRadius counts as outside.
			return (_Distance < m_LimitingRadius);
		}	

		public override LatLonBoundingBox GetBoundingBox() {
			IRadio _Radio = Radio;
			if (_Radio == null) { return LatLonBoundingBox.Empty; }
			// The box is centred on the radio and sized from the cached LimitingRadius.
			LatLonBoundingBox _BBox = new LatLonBoundingBox(_Radio.LocationLatLon, m_LimitingRadius);
			return _BBox;
		}

		public override string ToString() {
			return "Best Fit Area Extent";
		}
	}
}
