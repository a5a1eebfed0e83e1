/*
 * Wraps one proposed radio and one existing radio, each with its own propagation result, and
 * exposes their details as formatted strings and rendered map images for a display. The
 * proposed-radio properties read from the first propagation, and the existing-radio properties and
 * both interference matrices read from the second. Delta frequency and distance come from the
 * interfering study, which the constructor takes from the proposed propagation. Images are drawn
 * by the analyzer control, either from a lat/lon view built here around a matrix or from contours
 * set up for the existing radio. Nothing in this class is cached, so each getter recomputes or
 * re-renders on every read.
 */
using LibPropagation;
using LibCore.Units;
using System.Drawing;
using LibPointCollections.CoordinateSystems;
using LibPointCollections;
using Point = System.Drawing.Point;

namespace LibRadioControls {
	public class TwoInterferingRadios {
		#region Private fields
		private SingleRadioPropagation m_ProposedRadioProp;
		private SingleRadioPropagation m_ExistingRadioProp;
		/// <summary>
		/// Taken from the proposed propagation in the constructor and queried per existing radio by
		/// a string key.
		/// </summary>
		private InterferingStudy m_InterferingStudy;
		/// <summary>
		/// Does all image rendering, so any image property that reaches it needs it to be non-null.
		/// </summary>
		private InterferenceAnalyzerControl m_InterferenceAnalyzerControl = null;
		#endregion

		#region Public properties

		#region Props for the proposed radio
		public string PropCallsign { get { return m_ProposedRadioProp.Radio.CallSign; } }
		public string PropFrequency { get { return m_ProposedRadioProp.Radio.Frequency.ToString("0.####"); } }
		public string PropModulation { get { return m_ProposedRadioProp.Radio.Modulation; } }
		public string PropExceptions { get { return m_ProposedRadioProp.Radio.ShortExceptions; } }
		public string PropERP { get { return m_ProposedRadioProp.Radio.ERP.ToString("0.##"); } }
		public string PropAntennaHeight { get { return m_ProposedRadioProp.Radio.AntennaHeightAGLString; } }
		public string PropLat { get { return m_ProposedRadioProp.Radio.Latitude; } }
		public string PropLon { get { return m_ProposedRadioProp.Radio.Longitude; } }
		public string PropGroundElevation { get { return m_ProposedRadioProp.Radio.GroundElevationString; } }
		public string PropAntennaPattern { get { return m_ProposedRadioProp.Radio.AntennaPattern.ToString(); } }
		public string PropAntennaModel { get { return m_ProposedRadioProp.Radio.AntennaModel; } }
		public string PropAntennaMake { get { return m_ProposedRadioProp.Radio.AntennaMake; } }
		#endregion

		#region Props for the active existing radio
		public string ExistingCallsign { get { return m_ExistingRadioProp.Radio.CallSign; } }
		public string ExistingFrequency { get { return m_ExistingRadioProp.Radio.Frequency.ToString("0.####"); } }
		public string ExistingModulation { get { return m_ExistingRadioProp.Radio.Modulation; } }
		public string ClassCode { get { return m_ExistingRadioProp.Radio.StationClassCode; } }
		public string ExistingERP { get { return m_ExistingRadioProp.Radio.ERP.ToString("0.##"); } }
		public string ExistingAntennaHeight { get { return m_ExistingRadioProp.Radio.AntennaHeightAGLString; } }
		public string ExistingLat { get { return m_ExistingRadioProp.Radio.Latitude; } }
		public string ExistingLon { get { return m_ExistingRadioProp.Radio.Longitude; } }
		public string ExistingGroundElevation { get { return m_ExistingRadioProp.Radio.GroundElevationString; } }
		public string DeltaFreq {
			get {
				// GetHeteroData returns an untyped object. A Kilohertz gets unit formatting, for
				// example 12.5 kHz shown as "12.5 kHz", and any other value falls back to its own
				// ToString.
				object o = m_InterferingStudy.GetHeteroData(m_ExistingRadioProp.Radio, "DeltaFrequency");
				if (o is Kilohertz)
					return ((Kilohertz)o).ToString("0.### kHz");
				else
					return o.ToString();
			}
		}
		public string Distance {
			get {
				// Follows the same pattern as DeltaFreq. A Kilometer such as 3.456 is shown as
				// "3.46 km".
				object o = m_InterferingStudy.GetHeteroData(m_ExistingRadioProp.Radio, "Distance");
				if (o is Kilometer)
					return ((Kilometer)o).ToString("0.## km");
				else
					return o.ToString();
			}
		}

		/// <summary>
		/// Each read asks the existing radio's propagation again. IxReceived and IxReceivedBitmap
		/// use this FromOne matrix, while IxCaused and IxCausedBitmap use the ToOne matrix.
		/// </summary>
		public InterferenceMatrix InterferenceMatrixFromOne {
			get {
				InterferenceMatrix propagationMatrix = m_ExistingRadioProp.GetInterferenceMatrix_FromOne();
				return propagationMatrix;
			}
		}
		public InterferenceMatrix InterferenceMatrixToOne {
			get {
				InterferenceMatrix propagationMatrix = m_ExistingRadioProp.GetInterferenceMatrix_ToOne();
				return propagationMatrix;
			}
		}
		public Image IxReceivedBitmap {
			get {
				InterferenceMatrix propagationMatrix = m_ExistingRadioProp.GetInterferenceMatrix_FromOne();
				return GetIxBitmap(propagationMatrix);
			}
		}
		public Image IxCausedBitmap {
			get {
				InterferenceMatrix propagationMatrix = m_ExistingRadioProp.GetInterferenceMatrix_ToOne();
				return GetIxBitmap(propagationMatrix);
			}
		}
		public string IxCaused {
			get {
				// The value starts as NaN, so a missing matrix and a NaN percentage both give an
				// empty string. A value of 12.345 prints as "12.35".
				Percent percent = (Percent)double.NaN;
				InterferenceMatrix ix = this.InterferenceMatrixToOne;
				if (ix != null) {
					percent = ix.PercentInterference;
				}
				return !double.IsNaN(percent.Value) ? percent.ToString("0.##") : "";
			}
		}
		public string IxReceived {
			get {
				InterferenceMatrix ix = this.InterferenceMatrixFromOne;
				Percent percent = (Percent)double.NaN;
				if (ix != null) {
					percent = ix.PercentInterference;
				}
				return !double.IsNaN(percent.Value) ? percent.ToString("0.##") : "";
			}
		}

		/// <summary>
		/// The first two are formatted in metres, and the separation and clearance values below are
		/// formatted in kilometres.
		/// </summary>
		public string DHAATProposedToExisting { get { return m_ExistingRadioProp.DHAATProposedToExisting.ToString("0.## m"); } }
		public string DHAATExistingToProposed { get { return m_ExistingRadioProp.DHAATExistingToProposed.ToString("0.## m"); } }
		public string DHAATSeparation { get { return m_ExistingRadioProp.DHAATSeparation.ToString("0.## km"); } }
		public string DHAATClrearance { get { return m_ExistingRadioProp.DHAATClearance.ToString("0.## km"); } }

		public Image FootprintBitmap {
			get {
				// Returns whatever the analyzer's 2D map currently shows, not a view built by this
				// class.
				return m_InterferenceAnalyzerControl.MapControl2D.GetCurrentMapImage();
			}
		}
		public string DistanceProposedCausingIxToExisting { get { return m_ExistingRadioProp.DistanceProposedCausingToExisting.ToString("0.## km"); } }
		public string DistanceExistingCausingToProposed { get { return m_ExistingRadioProp.DistanceExistingCausingToProposed.ToString("0.## km"); } }
		/// <summary>
		/// Unlike the two properties above, this reads from the proposed radio's propagation.
		/// </summary>
		public string DistanceSmallestProposedAndCausing { get { return m_ProposedRadioProp.DistanceSmallestProposedAndCausing.ToString("0.## km"); } }

		/// <summary>
		/// Each read reconfigures the analyzer's contours for the existing radio before rendering,
		/// so reading these properties changes the control's state.
		/// </summary>
		public Image ContourIxReceivedBitmap { get { return GetContourIxReceivedBitmap(m_ExistingRadioProp); } }
		public Image ContourIxCausedBitmap { get { return GetContourCausedIxBitmap(m_ExistingRadioProp); } }

		#endregion

		#endregion
		#region Constructors

		public TwoInterferingRadios(SingleRadioPropagation a_ProposedRadioProp, SingleRadioPropagation a_ExistingRadioProp, InterferenceAnalyzerControl a_InterferenceAnalyzerControl) {
			m_ProposedRadioProp = a_ProposedRadioProp;
			m_ExistingRadioProp = a_ExistingRadioProp;
			m_InterferenceAnalyzerControl = a_InterferenceAnalyzerControl;
			m_InterferingStudy = m_ProposedRadioProp.InterferingStudy;
		}
		#endregion

		private Image GetIxBitmap(InterferenceMatrix a_InterferenceMatrix) {
			// A null matrix yields a null image without touching the analyzer control.
			if (a_InterferenceMatrix == null)
				return null;

			// The view starts at the matrix's own extent on an 800x800 pixel canvas.
			LatLonCoordinateSystem llcs = new LatLonCoordinateSystem(a_InterferenceMatrix.Matrix.CoordinateSystem.Extent, new Size(800, 800), true);
			// The view is widened to include both radios' locations, then padded by 25 km, so both
			// stations and some surrounding area stay visible.
			llcs.Extend(m_ProposedRadioProp.Radio.LocationLatLon, false, false);
			llcs.Extend(m_ExistingRadioProp.Radio.LocationLatLon, false, false);
			llcs.Extend((Kilometer)25d, false, false);

			// Centering comes after the extension and moves the view onto whichever radio receives
			// interference in this matrix.
			LibCore.Geo.LatLon latLon = a_InterferenceMatrix.PropagationMatrixReceivingIx.Radio.LocationLatLon;
			llcs.CenterLocation = new LibCore.Geometry.PointD(latLon.Lon, latLon.Lat);
			// The matrix's own settings supply the colour table used for the interference grid.
			return m_InterferenceAnalyzerControl.GetMapImage(llcs, a_InterferenceMatrix.Matrix, a_InterferenceMatrix.InterferenceSettings.IxColorTable);
		}
		private Image GetContourIxReceivedBitmap(SingleRadioPropagation a_ExistingRadioProp) {
			if (a_ExistingRadioProp == null)
				return null;

			// Contours must be set up before GetContourMapImage is called. The received image
			// passes false to it.
			m_InterferenceAnalyzerControl.SetupContoursForActiveExistingRadio(a_ExistingRadioProp);

			return m_InterferenceAnalyzerControl.GetContourMapImage(a_ExistingRadioProp, false);
		}
		private Image GetContourCausedIxBitmap(SingleRadioPropagation a_ExistingRadioProp) {
			if (a_ExistingRadioProp == null)
				return null;

			m_InterferenceAnalyzerControl.SetupContoursForActiveExistingRadio(a_ExistingRadioProp);

			// The caused image passes true, while sharing the same setup step as the received
			// image.
			return m_InterferenceAnalyzerControl.GetContourMapImage(a_ExistingRadioProp, true);
		}



	}
}
