using System;
using System.ComponentModel;
using System.Data;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Interfaces;
using LibCore.Units;
using LibCore.Helpers;

using LibPointCollections.Geo;

using LibGeotools;


using LibRadioEngineering;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Interfaces;

namespace LibPropagation {
    /// <summary>
    /// An Antenna Contour defines the area under which it has been calculated. A derived Contour
    /// has been calculated by selecting a certain level of the antenna pattern of a radio
    /// as the contour level. This is the most basic contour, that is created by most CSP tools
    /// when they create a propagation study.
    /// </summary>
    ///
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class AntennaContour : ContourBase {

        /// <summary>
        /// The radio is the one the contour is traced around; Calculate reads its location and
        /// antenna pattern on each call.
        /// </summary>
        IRadio m_Radio;
        public IRadio Radio {
            get {
                return m_Radio;
            }
            set {
                m_Radio = value;
            }
        }

        /// <summary>
        /// Shared by every AntennaContour in the process, so contour numbers keep rising across
        /// instances and studies.
        /// </summary>
        static int s_ContourCounter = 0;
        /// <summary>
        /// Returns null when the stored descriptor is some other ContourDescriptor type, and
        /// Calculate then fails.
        /// </summary>
        public AntennaContourDescriptor AntennaContourDescriptor {
            get {
                return m_ContourDescriptor as AntennaContourDescriptor;
            }
            set {
                m_ContourDescriptor = value;
            }
        }

        #region Constructor

        /// <summary>
        /// Creates an Antenna Contour
        /// </summary>
        public AntennaContour() {
        }

        /// <summary>
        /// Creates an Antenna Contour based on the Antenna and the ContourDescriptor.
        /// </summary>
        /// <param name="a_Radio">The Radio to produce the Antenna Contour for</param>
        /// <param name="a_ContourDescriptor">The contour descriptor to use</param>
        public AntennaContour(IRadio a_Radio, AntennaContourDescriptor a_ContourDescriptor) {
            m_Radio = a_Radio;
            m_ContourDescriptor = a_ContourDescriptor;
            if (m_ContourDescriptor != null) {
                // The name is taken from the descriptor here, but Calculate later replaces it with
                // a numbered name.
                m_Name = m_ContourDescriptor.Name;
            }
        }

        /// <summary>
        /// <p>Calculates the Antenna Contour based on the Antenna and the ContourDescriptor. This function has to
        /// be called before accessing the ContourData. If the contour data is already calculated, the function
        /// exits.</p>
        /// <p>Notes:
        /// <list>
        /// <item>
        /// <p>When a contour is calculated, it cannot be changed because the properties of the contour generally
        /// influence the outcome, therefore the properties cannot be changed if a contour is calculated. In order
        /// to change the contour, it has to be deleted out, then all the properties can be changed, then the contour
        /// calculated once again.</p>
        /// </item>
        /// </list>
        /// <p>
        /// </p></p>
        /// </summary>
        /// <param name="a_Task">Optional Task handle used to update the progress and to support cancellation.</param>
        /// <returns>True == success, False == cancelled</returns>
        /// <remarks>
        /// <p>This function calculates the contour by radially surveying the area around the transmitter</p>
        /// </remarks>
        public override object Calculate(TaskItem a_Task) {
            HeteroData l_HetroData = new HeteroData(16);
            AntennaContourDescriptor l_AntennaContourDescriptor = this.AntennaContourDescriptor;
            // Each failure path cancels and acknowledges the task before returning, so callers
            // waiting on it are released.
            if (l_AntennaContourDescriptor == null) {
                if (a_Task != null) {
                    a_Task.CancelAndAcknowledge();
                }
                Log.Error("Missing AntennaContourDescriptor");
                return false;
            }
            if (m_Radio == null) {
                if (a_Task != null) {
                    a_Task.CancelAndAcknowledge();
                }
                Log.Error("Missing Radio");
                return false;
            }

            // The counter rises on every call that gets past the descriptor and radio checks. A
            // recalculated contour therefore gets a new number rather than keeping its old name.
            s_ContourCounter += 1;
            m_Name = "Antenna Contour ";
            // The counter is at least 1 here, so the number is always appended.
            if (s_ContourCounter > 0) {
                m_Name += s_ContourCounter.ToString();
            }

            Kilometer l_Radius = l_AntennaContourDescriptor.Radius;

            LatLon l_TXLocation = m_Radio.LocationLatLon;
            AntennaPattern l_AntennaPattern = m_Radio.AntennaPattern;
            Degree l_Bearing;

            double l_PatternGain;
            Kilometer l_ModifiedRadius;

            DataTable l_DataTable = m_ContourDataSet.Tables["ContourData"];
            // Old rows are cleared so that a recalculation replaces the outline rather than adding
            // to it.
            l_DataTable.Rows.Clear();
            DataRow l_Row = null;
            int l_NumRadials = ContourDescriptor.NumContourRadialsEnum;
            // Fewer than four radials cannot enclose an area, so such a contour is rejected.
            if(l_NumRadials < 4) {
                if (a_Task != null) {
                    a_Task.CancelAndAcknowledge();
                }
                Log.Error("Contours must have at least 4 points");
                return false;
            }
            // Radials are spaced evenly around the full circle, for example 36 radials give one
            // every 10 degrees starting at bearing 0.
            double l_BearingIncrement = 360.0 / l_NumRadials;

            // Loop through the bearings
            LatLon l_BoundaryPoint = LatLon.Empty;
            for (int l_BearingIndex = 0; l_BearingIndex < l_NumRadials; l_BearingIndex++) {

                if (a_Task != null) {

                    if (a_Task.Cancelled) {
                        a_Task.AcknowledgeCancel();
                        return false;
                    }

                    // Progress advances once every 8 radials, so 360 radials add 45 to the
                    // progress value.
                    if (l_BearingIndex % 8 == 0) {
                        a_Task.ProgressValue += 1;
                    }
                }

                l_Bearing = (Degree)(l_BearingIncrement * l_BearingIndex);
                // Without a pattern, or with an omnidirectional one, every bearing uses the full
                // radius.
                if (l_AntennaPattern != null && l_AntennaPattern.IsDirectionalPattern) {
                    // The pattern field at this bearing, at elevation 0, scales the descriptor
                    // radius.
                    l_PatternGain = l_AntennaPattern.GetAntennaField(l_Bearing.Value, 0);
                }
                else {
                    l_PatternGain = 1.0;
                }

                // Example: a 50 km radius with a pattern gain of 0.5 puts the boundary point at 25
                // km.
                l_ModifiedRadius = l_Radius * (Kilometer)l_PatternGain;

                // The point is projected along a great circle from the transmitter.
                l_BoundaryPoint = GeoCalc.GetLatLonFromBearing(l_TXLocation, l_ModifiedRadius, l_Bearing, GeoCalcMethodEnum.Sphere);

                // One row is written per radial, in increasing bearing order, which fixes the
                // order of the outline points.
                l_Row = l_DataTable.NewRow();
                l_Row["Angle"] = l_Bearing;
                l_Row["Distance"] = l_ModifiedRadius;
                l_Row["Lat"] = l_BoundaryPoint.Lat;
                l_Row["Lon"] = l_BoundaryPoint.Lon;

                l_DataTable.Rows.Add(l_Row);
            }

            if (a_Task != null) {
                a_Task.Completed();
            }

            // The result is a boxed bool: true once all radials are written, false on a missing
            // input or on cancellation.
            return true;
        }

        #endregion; Constructor

    }
}
