/*
 * Computes a field-strength grid for a transmitter whose radio is placed at the receiver's
 * location, over the transmitter's area extent. CalculateMatrix first checks the descriptor,
 * resolution, bounding box and radio values. It then builds a NaN-filled GeoMatrixF over the
 * extent's bounding box and creates a propagation calculator from the descriptor's model
 * properties. Next it walks the grid row by row, weights the transmitter ERP by the receiver
 * antenna pattern toward each point, and asks the calculator for the field strength along the path
 * from that point to the receiver. The result is stored in m_PropagationMatrix and announced
 * through FirePropagationMatrixAvailableEvent. The optional TaskItem gets progress, can cancel
 * between points, and is cancelled on most failure paths.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using LibRadioDatabases;
using LibRasterEngine;
using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;
using LibCore;
using LibCore.Data;
using LibCore.Geometry;
using LibCore.Geo;
using LibCore.Units;
using LibControls;
using LibRadioEngineering;
using System.Threading;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Interfaces;

namespace LibPropagation
{
    /// <summary>
    /// This matrix will allow calculation of the interference from a FS-TX in the direction of a FS RX
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class TalkBackMatrix : PropagationMatrix
    {
        /// <summary>
        /// Assigned to Name by the constructor.
        /// </summary>
        public const string c_TalkBackMatrixName = "Talk Back Matrix";

        /// <summary>
        /// FS RX information used to figure out the which FS TX will be interfering.
        /// </summary>
        private LatLon m_LocationReceiver;
        private IPropagationAreaExtent m_AreaExtentReceiver;
        /// <summary>
        /// Supplies the antenna height for Longley-Rice, plus the pattern and gain applied to every
        /// point.
        /// </summary>
        private MobileRX m_Receiver;

        /// <summary>
        /// The MobileTX and the parameters for the Radio object describing the interfering FS transmitter
        /// </summary>
        private MobileTX m_Transmitter;
        /// <summary>
        /// Its bounding box sets the grid, and IsWithinPropagationExtent decides which cells are
        /// computed.
        /// </summary>
        private IPropagationAreaExtent m_AreaExtentTransmitter;

        /// <summary>
        /// Task ID used in the task name.
        /// </summary>
         internal static int m_TaskID;

        /// <summary>
        /// Only stores references. Nothing is checked until CalculateMatrix runs.
        /// </summary>
        public TalkBackMatrix(	LatLon a_LocationReceiver,
                                IPropagationAreaExtent a_AreaExtentReceiver,
                                MobileRX a_Receiver,
                                MobileTX a_Transmitter,
                                IPropagationAreaExtent a_AreaExtentTransmitter,
                                PropagationMatrixDescriptor a_MatrixDescriptor)
        {
            m_LocationReceiver              = a_LocationReceiver;
            m_AreaExtentReceiver            = a_AreaExtentReceiver;
            m_Receiver                      = a_Receiver;
            m_Transmitter                   = a_Transmitter;
            m_AreaExtentTransmitter         = a_AreaExtentTransmitter;
            m_PropagationMatrixDescriptor   = a_MatrixDescriptor;

            this.Name                       = c_TalkBackMatrixName;
        }

        /// <summary>
        /// Gets the task name.
        /// </summary>
        [Browsable(false)]
        public override string TaskName
        {
            // Uses the model name followed by "Matrix for " and m_TaskID. When the descriptor, its
            // model properties or the model name is missing, it uses " TalkBack Matrix for " plus
            // the id instead.
            get
            {
                StringBuilder tmp = new StringBuilder();

                if (m_PropagationMatrixDescriptor  != null && 
                    m_PropagationMatrixDescriptor.PropagationModelProperties != null &&
                    !string.IsNullOrEmpty(m_PropagationMatrixDescriptor.PropagationModelProperties.Name))
                    tmp.Append(m_PropagationMatrixDescriptor.PropagationModelProperties.Name + "Matrix for ");
                else
                    tmp.Append(" TalkBack Matrix for ");

                tmp.Append(m_TaskID.ToString());

                return tmp.ToString();
            }
        }

        /// <summary>
        /// This method calculates the matrix
        /// </summary>
        /// <returns></returns>
        public override object  CalculateMatrix(TaskItem a_Task)
        {
 	        // A task already cancelled is acknowledged and nothing is computed; the method returns
 	        // a boxed false.
 	        if(a_Task != null && a_Task.Cancelled)
            {
                a_Task.AcknowledgeCancel();
                return false;
            }

            try
            {
                #region Setting Propagation Model

                // Shared between PreCalculate and every CalculateFieldStrength call. Its
                // "TerrainMatrix" entry is read once the grid is complete.
                HeteroData propagationModelSharedData = new HeteroData(16);
                ProgressBarEventArgs e = new ProgressBarEventArgs();

                IPropagationAreaExtent areaExtent = m_AreaExtentTransmitter;

                if (areaExtent == null)
                {
                    Log.Error("Cannot Calculate Propoagation Matrix. Missing Area Extent for the Transmitter.");
                    if(a_Task != null)
                    {
                        a_Task.Cancel();
                        a_Task.AcknowledgeCancel();
                    }
                    return false;
                }

                // A fresh BaseRadio carries the transmitter's frequency, band, ERP and height but
                // the receiver's location. It is placed into the descriptor so the calculator sees
                // this combination.
                LibRadioEngineering.Interfaces.IRadio transmitter = new BaseRadio();
                transmitter.Frequency = m_Transmitter.Frequency;
                transmitter.Band = m_Transmitter.Band;
                transmitter.LocationLatLon = m_LocationReceiver;  // The Bs and MS has the same location.
                transmitter.ERP = m_Transmitter.ERP;
                transmitter.AntennaHeightAGL = m_Transmitter.AntennaHeightAGL;

                //these are standalone radio objects. MS and Rx can be a virtual radios.
                m_PropagationMatrixDescriptor.Radio = transmitter;
                m_PropagationMatrixDescriptor.AreaExtent = areaExtent;

                // Receiver height is passed to the model only when the model is Longley-Rice;
                // other models keep their own setting.
                LongleyRiceProperties propagationModel = m_PropagationMatrixDescriptor.PropagationModelProperties as LongleyRiceProperties;
                if (propagationModel != null)
                    propagationModel.ReceiverHeight = m_Receiver.AntennaHeight;

                PropagationMatrixSettings matrixSettings = m_PropagationMatrixDescriptor.PropagationMatrixSettings;

                if(matrixSettings == null)
                {
                    Log.Error("Cannot Calculate Propoagation Matrix. Missing Propagation Matrix Settings.");
                    if(a_Task != null)
                    {
                        a_Task.Cancel();
                        a_Task.AcknowledgeCancel();
                    }
                    return false;
                }

                // May be null, in which case only the area extent limits which points are
                // computed.
                IPropagationFilter propagationFilter = m_PropagationMatrixDescriptor.PropagationFilter;

                string resolutionString = m_PropagationMatrixDescriptor.ResolutionString;

                if (String.IsNullOrEmpty(resolutionString))
                {
                    Log.Error("Cannot Calculate Propoagation Matrix. Missing Matrix Resolution.");
                    if(a_Task != null)
                    {
                        a_Task.Cancel();
                        a_Task.AcknowledgeCancel();
                    }
                    return false;
                }

                // Resolution is derived by the extent from the descriptor's resolution string.
                double calculationResolution = areaExtent.CalculateMatrixResolution(resolutionString).Value;

                // Any value under 1 falls back to 3; for example, 0.5 becomes 3.
                if(calculationResolution < 1)
                    calculationResolution = 3;

                bool quickCalculation = matrixSettings.QuickCalculationMode;

                float minSignificantFS = matrixSettings.MinFSThreshold;

                // Getting bounding box of the Area Extent
                LatLonBoundingBox bb = areaExtent.GetBoundingBox();
                // The extent gets one retry through Initialize with the descriptor, which by now
                // holds the new radio and extent. The method gives up only if the box is still
                // empty.
                if (bb.IsEmpty)
                {
                    Log.Error("Error in CalculateMatrix. AreaExtent is not initializized properly.");

                    // Try to initialize it again.
                    areaExtent.Initialize(m_PropagationMatrixDescriptor);
                    bb = areaExtent.GetBoundingBox();
                    if (bb.IsEmpty)
                    {
                        Log.Error("Error in CalculateMatrix. The second attempt to initialize AreaExtent failed.");
                        if(a_Task != null)
                        {
                            a_Task.Cancel();
                            a_Task.AcknowledgeCancel();
                        }
                        return false;
                    }
                }

                // Setting matrix dimensions and spacing
                int numLatPoints = (int) ( bb.Width * 3600.0 / calculationResolution );
                int numLonPoints = (int) ( bb.Height * 3600.0 / calculationResolution );

                // The box size times 3600, divided by the resolution, gives a point count that is
                // clamped to 8..5000. These counts are not used for the grid; only a raised
                // resolution carries forward. Example: a box 2 wide at resolution 1 gives 7200
                // points, which is capped at 5000. The resolution then becomes max(1, 7200 / 5000)
                // = 1.44.
                if (numLatPoints < 8)
                    numLatPoints = 8;
                if (numLatPoints > 5000)
                {
                    numLatPoints = 5000;
                    calculationResolution = Math.Max(calculationResolution, bb.Width * 3600.0 / numLatPoints);
                    Log.Error("Matrix resolution too hight. The FS Matrix will be limited to 5000 points.");
                }

                if (numLonPoints < 8)
                    numLonPoints = 8;
                if (numLonPoints > 5000)
                {
                    numLonPoints = 5000;
                    calculationResolution = Math.Max(calculationResolution, bb.Height * 3600.0 / numLonPoints);
                    Log.Error("Matrix resolution too hight. The FS Matrix will be limited to 5000 points.");
                }

                bb = areaExtent.GetBoundingBox();
                // The grid spacing is resolution / 3600, so the coordinate system itself decides
                // the real row and column counts.
                LatLonCoordinateSystem cs = new LatLonCoordinateSystem(bb, calculationResolution / 3600.0);
                GeoMatrixF matrix = new GeoMatrixF(cs);
                // NaN marks "no value". Cells outside the extent, filtered cells and failed
                // calculations keep it.
                matrix.FillNaN();

                if (a_Task != null)
                {
                    a_Task.InitializeTask();

                    // The progress range is the total cell count, matching the row × columns +
                    // column index reported in the loop.
                    a_Task.InitializeTaskProgress(0, (double)(matrix.NumLatPoints * matrix.NumLonPoints));
                }

                // Measure time for debugging purposes
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                // Create Propagation Calculator
                IPropagationCalculator propagationCalculator = null;
                try
                {
                    // Only creation and Initialize of the calculator run under the shared static
                    // lock; PreCalculate runs outside it.
                    lock (PropagationMatrix.m_PropagationCalculatorLock)
                    {
                        propagationCalculator = PropagationCalculatorHelper.CreatePropagationCalculator(m_PropagationMatrixDescriptor.PropagationModelProperties);
                        propagationCalculator.Initialize(m_PropagationMatrixDescriptor);
                    }

                    propagationCalculator.PreCalculate(m_PropagationMatrixDescriptor, propagationModelSharedData);
                }
                catch(Exception exc)
                {
                    // On setup failure, the still all-NaN matrix is published to listeners and
                    // false is returned. The task is neither cancelled nor completed on this path.
                    m_PropagationMatrix = matrix;
                    FirePropagationMatrixAvailableEvent(new ResultAvailableEventArgs(this));
                    Log.Error("Exception thrown in CalculateMatrix", exc);

                    return false;
                }
                #endregion

                #region Running calulations

                StringBuilder builder = new StringBuilder();

                // These checks run after the calculator is set up. Any collected message aborts
                // the run and cancels the task.
                if (m_Transmitter == null)
                {
                    builder.Append("Missing a Valid Mobile Transmitter");
                }
                else
                {
                    if (m_Transmitter.ERP <= (Watt)0.0)
                        builder.AppendLine("Invalid Power for Mobile Transmitter");
                    if (m_LocationReceiver.IsEmpty)
                        builder.AppendLine("Invalid Location for the Receiver");
                    if (m_Transmitter.Frequency <= (Megahertz)0.0)
                        builder.AppendLine("Invalid Frequency for the Mobile Transmitter");
                }

                if (builder.Length > 0)
                {
                    Log.Error("Invalid Radio Parameters: " + builder.ToString());
                    if (a_Task != null)
                    {
                        a_Task.Cancel();
                        a_Task.AcknowledgeCancel();
                    }
                    return false;
                }

                // Fixed inputs are read once before the loop. ERP and ERPinWatt are recomputed per
                // point below.
                LatLon LocationReceiver = m_LocationReceiver;
                AntennaPattern antennaPattern = m_Receiver.AntennaPattern;
                dBd antennaGain = m_Receiver.AntennaGain;
                dBd TXantennaGain = m_Transmitter.AntennaGain;

                dBµ ERP = LibCore.Units.dBµ.Convert(m_Transmitter.ERP, m_Transmitter.Frequency);
                Megahertz frequency = m_Transmitter.Frequency;
                Watt ERPinWatt = m_Transmitter.ERP;

                // strengthValue keeps the last value computed in this loop, and the quick-mode
                // thinning below tests against it.
                float strengthValue = 0;
                float previousStrengthValue = 0;
                GeoCalcMethodEnum geoCalcMethodEnum = GeoCalcMethodEnum.Ellipsoid;

                e.Min = 0;
                e.Max = matrix.CoordinateSystem.NumXPoints * matrix.CoordinateSystem.NumYPoints;
                e.Value = 0;
                int calculationProgress = 0;

                int numYPointsMatrix = matrix.CoordinateSystem.NumYPoints;
                double YstepMatrix = matrix.CoordinateSystem.YStep;
                int numXPointsMatrix = matrix.CoordinateSystem.NumXPoints;
                double XstepMatrix = matrix.CoordinateSystem.XStep;

                stopwatch.Stop();

                Log.Debug("****** Propagation TalkBack Matrix PreCalculation " + stopwatch.ElapsedMilliseconds.ToString() + " ms.");

                stopwatch.Reset();
                stopwatch.Start();

                // Rows are latitude (Y) and columns longitude (X); GetValue and SetValue take the
                // column index first.
                for (int cbLat = 0; cbLat < matrix.CoordinateSystem.NumYPoints; cbLat++)
                {
                    double latitude = matrix.CoordinateSystem.GetYCoordinate(cbLat);

                    for (int cbLon = 0; cbLon < matrix.CoordinateSystem.NumXPoints; cbLon++)
                    {
                        if (a_Task != null)
                        {
                            // Example: row 2, column 5 in a 100-column grid reports 205.
                            calculationProgress = cbLat * matrix.CoordinateSystem.NumXPoints + cbLon;

                            a_Task.ProgressValue = calculationProgress;

                            if (a_Task.Cancelled)
                            {
                                a_Task.AcknowledgeCancel();
                                return false;
                            }
                        }
                        double longitude = matrix.CoordinateSystem.GetXCoordinate(cbLon);

                        LatLon latLon = new LatLon(latitude, longitude);

                        // Skipped cells stay NaN, so the quick-mode cleanup also passes over them.
                        if (!areaExtent.IsWithinPropagationExtent(latLon))
                            continue;

                        if (propagationFilter != null)
                        {
                            if (propagationFilter.SkipPoint(latLon))
                                continue;
                        }

                        // Quick mode applies from the second row onward, and only when the cell
                        // directly above holds a value. Low values thin out which columns get
                        // computed. Skipped cells are marked with negative infinity so the cleanup
                        // pass can tell them from computed ones.
                        if (quickCalculation)
                        {
                            if (cbLat > 0)
                            {
                                previousStrengthValue = matrix.GetValue(cbLon, cbLat - 1);
                                if (!float.IsNaN(previousStrengthValue))
                                {
                                    // The tests cascade, so a column must pass every one that
                                    // applies. With minSignificantFS 30, a last value of 15
                                    // computes only every 24th column and 25 every 12th. A value
                                    // of 35 computes every 6th column. A value of 45, or anything
                                    // above 80, computes only even columns; values from 50 to 80
                                    // compute all of them.
                                    if (strengthValue < (minSignificantFS - 10.0f) && (cbLon % 8) != 0)
                                    {
                                        matrix.SetValue(cbLon, cbLat, float.NegativeInfinity);
                                        continue;
                                    }
                                    if ((strengthValue < (minSignificantFS)) && (cbLon % 4) != 0)
                                    {
                                        matrix.SetValue(cbLon, cbLat, float.NegativeInfinity);
                                        continue;
                                    }
                                    if ((strengthValue < (minSignificantFS + 10.0f)) && (cbLon % 3) != 0)
                                    {
                                        matrix.SetValue(cbLon, cbLat, float.NegativeInfinity);
                                        continue;
                                    }
                                    if (((strengthValue < (minSignificantFS + 20.0f)) || (strengthValue > 80)) && (cbLon % 2) != 0)
                                    {
                                        matrix.SetValue(cbLon, cbLat, float.NegativeInfinity);
                                        continue;
                                    }
                                }
                            }
                        }

                        Degree bearing;
                        Kilometer pathLength;

                        // From interfering to Victim
                        GeoCalc.GetBearingAndDistance(latLon, LocationReceiver,
                            geoCalcMethodEnum, out bearing, out pathLength);
                        // The bearing is normalised to 0..360; for example, −30 becomes 330.
                        if (bearing < 0.0)
                            bearing += 360.0;

                        // From Victim to Interfering point
                        Degree rxAngleToPoint;
                        Kilometer pathLengthFromVictim;
                        GeoCalc.GetBearingAndDistance(LocationReceiver, latLon,
                            geoCalcMethodEnum, out rxAngleToPoint, out pathLengthFromVictim);

                        // Calculate the angle from the Victim to the Interfering transmitter, while taking into 
                        // account the antenna looking direction. 
                        if (antennaPattern != null)
                            rxAngleToPoint = rxAngleToPoint - antennaPattern.Azimuth;
                        // The angle is made relative to the antenna azimuth. For example, bearing
                        // 10 with azimuth 40 gives −30, which becomes 330.
                        if (rxAngleToPoint < 0)
                            rxAngleToPoint += 360;

                        // A directional pattern's field value at the relative angle, with 0 tilt,
                        // is squared to scale power. A value of 0.5 leaves a quarter of the ERP,
                        // about 6 dB less. A non-directional antenna uses ERPinWatt unscaled.
                        if (antennaPattern != null && antennaPattern.IsDirectionalPattern)
                        {
                            // rx antenna is directional, then get relative radiation angle (0 tilt)
                            double rxRelativeRadiatedSignal;
                           
                            rxRelativeRadiatedSignal = antennaPattern.GetAntennaField(rxAngleToPoint.Value, 0.0);

                            ERPinWatt = m_Transmitter.ERP * (Watt)Math.Pow(rxRelativeRadiatedSignal, 2.0);
                            ERP = LibCore.Units.dBµ.Convert(ERPinWatt, m_Transmitter.Frequency);
                        }
                        else
                        {
                             ERP = LibCore.Units.dBµ.Convert(ERPinWatt, m_Transmitter.Frequency);
                        }
                        // The receiver gain in dBd is added as a plain number to the dBµ ERP.
                        ERP += (dBµ)antennaGain.Value;

                        strengthValue = float.NaN;

                        // Paths under 0.2 km skip the model, and the cell gets the adjusted ERP
                        // directly.
                        if (pathLength.Value < 0.2000)
                        {
                            strengthValue = (float)ERP.Value;
                        }
                        else
                        {
                            try
                            {
                                // A model exception leaves only this cell as NaN, and the loop
                                // continues.
                                strengthValue = (float)propagationCalculator.CalculateFieldStrength(ERP.Value, latLon, LocationReceiver, bearing, pathLength, propagationModelSharedData);
                            }
                            catch (Exception)
                            {
                                strengthValue = float.NaN;
                            }
                        }

                        matrix.SetValue(cbLon, cbLat, strengthValue);
                    }
                }

                // In quick mode, placeholders and values below minSignificantFS both become NaN.
                // Outside quick mode, weak values are kept as computed.
                if (quickCalculation)
                {
                    // matrix values below the minimum significant field strength are really NaN
                    for (int cbLat = 0; cbLat < matrix.CoordinateSystem.NumYPoints; cbLat++)
                    {
                        for (int cbLon = 0; cbLon < matrix.CoordinateSystem.NumXPoints; cbLon++)
                        {
                            strengthValue = matrix.GetValue(cbLon, cbLat);
                            if (float.IsNaN(strengthValue))
                                continue;

                            if (float.IsNegativeInfinity(strengthValue))
                            {
                                matrix.SetValue(cbLon, cbLat, float.NaN);
                                continue;
                            }

                            if (strengthValue < minSignificantFS)
                            {
                                matrix.SetValue(cbLon, cbLat, float.NaN);
                                continue;
                            }
                        }
                    }
                }

                stopwatch.Stop();

                Log.Debug("****** TalkBack Propagation Matrix ******** with " + numXPointsMatrix.ToString() + " x " + numYPointsMatrix.ToString() + " points was calculated for " + stopwatch.ElapsedMilliseconds.ToString() + " ms.");

                // Statistics are taken after the cleanup pass, so they reflect its NaN
                // replacements.
                matrix.CalculateMinMaxAverage();
                matrix.Name = "FS Matrix: " + m_PropagationMatrixDescriptor.PropagationModelProperties.Name;
                m_PropagationMatrix = matrix;
                // The calculator may leave a terrain raster in the shared data; as yields null if
                // the entry is not a RasterMatrix.
                m_TerrainMatrix = propagationModelSharedData.GetData("TerrainMatrix") as RasterMatrix;
                FirePropagationMatrixAvailableEvent(new ResultAvailableEventArgs(this));
                #endregion
            }
            catch (Exception ex)
            {
                // Any other exception cancels the task and returns false; the result event is not
                // fired on this path.
                Log.Error("Error during Matrix calculation for Radio " + m_Radio.Name, ex);
                if (a_Task != null)
                {
                    a_Task.Cancel();
                    a_Task.AcknowledgeCancel();
                }
                return false;
            }

            // The method pauses 100 ms, marks the task completed, and returns a boxed true.
            Thread.Sleep(100);

            if (a_Task != null)
                a_Task.Completed();

            return true;
        }
   }
}
