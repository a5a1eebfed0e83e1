/*
 * Builds a field-strength grid for one radio over the area extent held in a
 * PropagationMatrixDescriptor and exposes it, with a terrain raster, as browsable properties.
 * CalculateMatrix checks the descriptor's extent, settings and resolution, sizes a lat/lon grid
 * and creates a propagation calculator under a static lock. It then walks every grid cell, filling
 * cells inside the extent from distance, bearing, antenna pattern and optional landuse
 * attenuation. When it finishes it stores the grid, raises PropagationMatrixAvailableEvent and
 * completes the TaskItem. ICalculate.Calculate queues this same method as a background task, so
 * callers either await the event or track the returned task.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using System.Text;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Interfaces;
using LibCore.Units;

using LibCore_CYRETIX;

using LibControls;

using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;

using LibPropagation;

using LibRadioEngineering;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Interfaces;

using LibRasterEngine;

using UIModalEditor = LibControls.UIModalEditor;

namespace LibPropagation
{
    /// <summary>
    /// Holds the inputs (descriptor, radio, role) and outputs (field-strength grid, terrain raster)
    /// of one propagation run; the property-grid attributes order the descriptor between two
    /// read-only separator rows.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class PropagationMatrix : ICalculate, IHasGeoMatrixF
    {
        /// <summary>
        /// Copied from the descriptor's Name by the descriptor-taking constructors; the
        /// parameterless constructor leaves it null.
        /// </summary>
        protected string m_Name;

        /// <summary>
        /// Supplies everything CalculateMatrix reads: area extent, matrix settings, optional point
        /// filter, resolution string and propagation model properties.
        /// </summary>
        protected PropagationMatrixDescriptor m_PropagationMatrixDescriptor;

        /// <summary>
        /// Static, so one lock is shared by every PropagationMatrix in the process; it serializes
        /// calculator creation and Initialize across concurrent calculations.
        /// </summary>
        [NonSerialized]
        public static object m_PropagationCalculatorLock = new Object();

        /// <summary>
        /// Transmitter whose ERP, location, frequency, antenna pattern and mobile antenna gain
        /// drive every cell value; CalculateMatrix refuses to run if it is null or those values are
        /// invalid.
        /// </summary>
        protected IRadio m_Radio;

        protected RadioRoleEnum m_RadioRole;

        /// <summary>
        /// Result grid, replaced only when a calculation succeeds or when calculator setup throws
        /// (then with an all-NaN grid).
        /// </summary>
        protected GeoMatrixF m_PropagationMatrix;

        /// <summary>
        /// Filled after a successful calculation from the "TerrainMatrix" entry the calculator left
        /// in the shared data holder; null if no such raster was stored.
        /// </summary>
        protected RasterMatrix m_TerrainMatrix;

        /// <summary>
        /// Blank read-only row that, with order 2 below, visually frames the descriptor (order 1)
        /// in the property grid.
        /// </summary>
        [PropertyGridOrder(0)]
        [Browsable(true)]
        [Category("Propagation Matrix")]
        [DisplayName("———————————")]
        [ReadOnly(true)]
        public string EmptyRowBefore_PropagationMatrixDescriptor => string.Empty;

        [PropertyGridOrder(1)]
        [Browsable(true)]
        [Category("Propagation Matrix")]
        [DisplayName("Matrix Descriptor")]
        [Description("Propagation Matrix Descriptor")]
        public PropagationMatrixDescriptor PropagationMatrixDescriptor
        {
            get { return m_PropagationMatrixDescriptor; }
            set { m_PropagationMatrixDescriptor = value; }
        }

        [PropertyGridOrder(2)]
        [Browsable(true)]
        [Category("Propagation Matrix")]
        [DisplayName("———————————")]
        [ReadOnly(true)]
        public string EmptyRowAfter_PropagationMatrixDescriptor => string.Empty;

        [Browsable(false)]
        public IRadio Radio
        {
            get { return m_Radio; }
            set { m_Radio = value; }
        }

        [Browsable(false)]
        public RadioRoleEnum RadioRole
        {
            get { return m_RadioRole; }
            set { m_RadioRole = value; }
        }

        [Browsable(false)]
        public int RadioMLSIndex
        {
            get { return m_RadioMLSIndex; }
            set { m_RadioMLSIndex = value; }
        }

        /// <summary>
        /// Shares order 3 with TerrainMatrix, but TerrainMatrix is not browsable, so only this grid
        /// shows in the property grid.
        /// </summary>
        [PropertyGridOrder(3)]
        [Browsable(true)]
        [Category("Propagation Matrix")]
        [DisplayName("Matrix")]
        [Description("Propagation Matrix")]
        [UIEditor("LibControls.Editors.GeoMatrixEditor", "Matrix Editor", true)]
        [Editor(typeof(UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public GeoMatrixF Matrix
        {
            get { return m_PropagationMatrix; }
            set { m_PropagationMatrix = value; }
        }

        [PropertyGridOrder(3)]
        [Browsable(false)]
        [Category("Terrain Matrix")]
        [DisplayName("Terrain Matrix")]
        [Description("Terrain Matrix")]
        [UIEditor("LibControls.Editors.GeoMatrixEditor", "Matrix Editor", true)]
        [Editor(typeof(UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public RasterMatrix TerrainMatrix
        {
            get { return m_TerrainMatrix; }
            set { m_TerrainMatrix = value; }
        }

        [Browsable(false)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Browsable(false)]
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// Defaults to true; CalculateMatrix itself does not read it.
        /// </summary>
        protected bool m_Enabled = true;

        /// <summary>
        /// -1 is the initial value exposed through RadioMLSIndex until a caller assigns an index.
        /// </summary>
        protected int m_RadioMLSIndex = -1;

        // ICalculate Interface

        [Browsable(false)]
        public virtual string TaskName
        {
            // Built fresh on each read, so it reflects the current model name and radio name; with
            // model "Hata" and radio "TX1" the result is "HataMatrix for TX1", and with no model
            // name it is " Propagation Matrix for TX1".
            get
            {
                StringBuilder sb = new StringBuilder();

                if (m_PropagationMatrixDescriptor != null && m_PropagationMatrixDescriptor.PropagationModelProperties != null && !string.IsNullOrEmpty(m_PropagationMatrixDescriptor.PropagationModelProperties.Name))
                {
                    sb.Append(m_PropagationMatrixDescriptor.PropagationModelProperties.Name + "Matrix for ");
                }
                else
                {
                    sb.Append(" Propagation Matrix for ");
                }

                if (m_Radio != null && !string.IsNullOrEmpty(m_Radio.Name))
                {
                    sb.Append(m_Radio.Name);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Same text as TaskName; both are passed to the TaskItem created in ICalculate.Calculate.
        /// </summary>
        [Browsable(false)]
        public string TaskDescription => TaskName;

        /// <summary>
        /// Raised with this instance as both sender and payload, after a successful run and also
        /// after a calculator setup failure, so subscribers must check Matrix rather than assume
        /// valid data.
        /// </summary>
        [IODescription("Occurs when a Propagation Matrix is calculated")]
        public event GenericEventHandler<Object, ResultAvailableEventArgs> PropagationMatrixAvailableEvent;

        /// <summary>
        /// Leaves descriptor and radio null; both must be assigned before CalculateMatrix, which
        /// dereferences the descriptor at once.
        /// </summary>
        public PropagationMatrix()
        {
        }

        /// <summary>
        /// The name is read from the descriptor here, so a null descriptor throws immediately
        /// rather than later during calculation.
        /// </summary>
        public PropagationMatrix(PropagationMatrixDescriptor a_PropagationMatrixDescriptor)
        {
            m_PropagationMatrixDescriptor = a_PropagationMatrixDescriptor;
            m_Name = a_PropagationMatrixDescriptor.Name;
        }

        public PropagationMatrix(IRadio a_Radio, PropagationMatrixDescriptor a_PropagationMatrixDescriptor)
        {
            m_Radio = a_Radio;
            m_PropagationMatrixDescriptor = a_PropagationMatrixDescriptor;
            m_Name = a_PropagationMatrixDescriptor.Name;
        }

        /// <summary>
        /// The null-conditional invoke makes raising the event a no-op when nobody has subscribed.
        /// </summary>
        protected void FirePropagationMatrixAvailableEvent(ResultAvailableEventArgs a_EventArgs)
        {
            PropagationMatrixAvailableEvent?.Invoke(this, a_EventArgs);
        }

        /// <summary>
        /// Gives the descriptor a reference to this instance's radio so code that only sees the
        /// descriptor works with the same transmitter.
        /// </summary>
        private void AssociateRadioWithPropagationMatrixDescriptor()
        {
            m_PropagationMatrixDescriptor.Radio = m_Radio;
        }

        /// <summary>
        /// Fills cell (iX, iY) from its nearest usable neighbours along its row and its column;
        /// NegativeInfinity cells (quick-mode skip markers) are stepped over, while a NaN neighbour
        /// ends that search. Each axis needs a value on both sides; the axis whose two neighbours
        /// are closer together wins, and a tie or no pair on either axis leaves the cell unchanged.
        /// Example: row values 40 at x=2, -inf at x=3 and 4, 34 at x=5 and target x=4 give 40 + (34
        /// - 40) * 2/3 = 36 with span 3.
        /// </summary>
        protected void Interpolate(int iY, int a_NumY, double a_yStep, int iX, int a_NumX, double a_xStep, GeoMatrixF a_Matrix)
        {
            int lXAux = iX;
            bool lXLowerValueFound = false;
            float lXPreviousValue = float.NaN;

            int rXAux = iX;
            bool rXLowerValueFound = false;
            float rXAfterValue = float.NaN;
            int xDifIndex = int.MaxValue;

            float xInterpolatedValue = float.NaN;

            // Left scan; the cell's own value is never read, only cells strictly before it.
            while ((--lXAux) >= 0)
            {
                lXPreviousValue = a_Matrix.GetValue(lXAux, iY);
                if (float.IsNegativeInfinity(lXPreviousValue))
                {
                    continue;
                }

                if (float.IsNaN(lXPreviousValue))
                {
                    break;
                }

                lXLowerValueFound = true;
                break;
            }

            // execute pass for x axis
            if (lXLowerValueFound)
            {
                // The right scan runs only when a left neighbour exists, since interpolation needs
                // both ends.
                while ((++rXAux) < a_NumX)
                {
                    rXAfterValue = a_Matrix.GetValue(rXAux, iY);
                    if (float.IsNegativeInfinity(rXAfterValue))
                    {
                        continue;
                    }

                    if (float.IsNaN(rXAfterValue))
                    {
                        break;
                    }

                    rXLowerValueFound = true;
                    break;
                }

                if (rXLowerValueFound)
                {
                    // Positions are index times step, so with a uniform step the result matches
                    // plain index-based interpolation.
                    xInterpolatedValue = (float)(MathCYRETIX.LinearInterpolation(lXAux * a_xStep, lXPreviousValue, rXAux * a_xStep, rXAfterValue, iX * a_xStep));

                    // Span between the two neighbours; int.MaxValue stays when no pair was found,
                    // so that axis cannot win the comparison below.
                    xDifIndex = (rXAux - lXAux);
                }
            }

            int dAux = iY;
            int uAux = iY;

            bool dLowerValueFound = false;
            float dPreviousValue = float.NaN;

            bool uLowerValueFound = false;
            float uAfterValue = float.NaN;

            int yDifIndex = int.MaxValue;

            float yInterpolatedValue = float.NaN;

            // Same search as the row pass, but down the column at fixed iX toward smaller iY.
            while ((--dAux) >= 0)
            {
                dPreviousValue = a_Matrix.GetValue(iX, dAux);
                if (float.IsNegativeInfinity(dPreviousValue))
                {
                    continue;
                }

                if (float.IsNaN(dPreviousValue))
                {
                    break;
                }

                dLowerValueFound = true;
                break;
            }

            // execute pass for y axis
            if (dLowerValueFound)
            {
                while ((++uAux) < a_NumY)
                {
                    uAfterValue = a_Matrix.GetValue(iX, uAux);
                    if (float.IsNegativeInfinity(uAfterValue))
                    {
                        continue;
                    }

                    if (float.IsNaN(uAfterValue))
                    {
                        break;
                    }

                    uLowerValueFound = true;
                    break;
                }

                if (uLowerValueFound)
                {
                    yInterpolatedValue = (float)(MathCYRETIX.LinearInterpolation(dAux * a_yStep, dPreviousValue, uAux * a_yStep, uAfterValue, iY * a_yStep));

                    yDifIndex = (uAux - dAux);
                }
            }

            // Strict comparisons mean equal spans on both axes write nothing; a found axis always
            // beats a missing one because the missing one keeps int.MaxValue.
            if (!float.IsNaN(xInterpolatedValue) && (xDifIndex < yDifIndex))
            {
                a_Matrix.SetValue(iX, iY, xInterpolatedValue);
            }
            else
            {
                if (!float.IsNaN(yInterpolatedValue) && (yDifIndex < xDifIndex))
                {
                    a_Matrix.SetValue(iX, iY, yInterpolatedValue);
                }
            }
        }

        public void CalculateMatrix()
        {
        }

        /// <summary>
        /// Returns a boxed bool: true after the grid is stored and the event fired, false on
        /// cancellation, missing input or any exception. Every early exit that goes through
        /// CancelTask also cancels and acknowledges the task.
        /// </summary>
        public virtual object CalculateMatrix(TaskItem a_Task)
        {
            // A task cancelled before work starts is acknowledged and the method returns without
            // touching any state.
            if (a_Task != null)
            {
                if (a_Task.Cancelled)
                {
                    a_Task.AcknowledgeCancel();
                    return false;
                }
            }

            try
            {
                // Scratch store shared by PreCalculate and each CalculateFieldStrength call; after
                // the loop its "TerrainMatrix" entry becomes TerrainMatrix.
                HeteroData dataHolder = new HeteroData(16);

                ProgressBarEventArgs progEventArgs = new ProgressBarEventArgs();

                IPropagationAreaExtent propagationAreaExtent = m_PropagationMatrixDescriptor.AreaExtent;

                if (propagationAreaExtent == null)
                {
                    Log.Error("Cannot Calculate Propoagation Matrix. Missing Area Extent.");
                    return CancelTask(a_Task);
                }

                PropagationMatrixSettings propagationMatrixSettings = m_PropagationMatrixDescriptor.PropagationMatrixSettings;

                if (propagationMatrixSettings == null)
                {
                    Log.Error("Cannot Calculate Propoagation Matrix. Missing Propagation Matrix Settings.");
                    return CancelTask(a_Task);
                }

                IPropagationFilter propagationFilter = m_PropagationMatrixDescriptor.PropagationFilter;

                string resString = m_PropagationMatrixDescriptor.ResolutionString;

                if (string.IsNullOrEmpty(resString))
                {
                    Log.Error("Cannot Calculate Propoagation Matrix. Missing Matrix Resolution.");
                    return CancelTask(a_Task);
                }

                // Resolution in arc-seconds derived from the extent and the descriptor's
                // resolution string; values under 1 are raised to 1, so the grid is never finer
                // than one arc-second.
                double resArcSec = propagationAreaExtent.CalculateMatrixResolution(resString).Value;

                if (resArcSec < 1.0)
                {
                    resArcSec = 1.0;
                }

                bool qkCalcMode = propagationMatrixSettings.QuickCalculationMode;

                float qkCalcMinFSThreshold = propagationMatrixSettings.MinFSThreshold;

                LatLonBoundingBox llbbox = propagationAreaExtent.GetBoundingBox();

                // An empty box gets one retry: the extent is initialized from the descriptor and
                // re-read; a second empty box cancels the task.
                if (llbbox.IsEmpty)
                {
                    Log.Error("Error in CalculateMatrix. AreaExtent is not initializized properly.");

                    propagationAreaExtent.Initialize(m_PropagationMatrixDescriptor);

                    llbbox = propagationAreaExtent.GetBoundingBox();
                    if (llbbox.IsEmpty)
                    {
                        Log.Error("Error in CalculateMatrix. The second attempt to initialize AreaExtent failed.");
                        return CancelTask(a_Task);
                    }
                }

                // estimate the required number of points

                int totalX = (int)((llbbox.Width * 3600.0) / resArcSec);
                // Point counts per axis; for example a 2 degree wide box at 3 arc-seconds gives
                // 7200 / 3 = 2400 columns.
                int totalY = (int)((llbbox.Height * 3600.0) / resArcSec);

                // Raising a count to 8 leaves resArcSec unchanged; only the 5000 caps below alter
                // the resolution the grid is built with.
                if (totalX < 8)
                {
                    totalX = 8;
                }

                // Coarsens the resolution so the width fits 5000 points: a 5 degree width at 1
                // arc-second (18000 points) becomes 18000 / 5000 = 3.6 arc-seconds.
                if (totalX > 5000)
                {
                    totalX = 5000;
                    resArcSec = Math.Max(resArcSec, llbbox.Width * 3600.0 / totalX);
                    Log.Error("Matrix resolution too hight. The FS Matrix will be limited to 5000 points.");
                }

                if (totalY < 8)
                {
                    totalY = 8;
                }

                if (totalY > 5000)
                {
                    totalY = 5000;
                    // Math.Max keeps the coarser value when both axes hit the cap, so neither axis
                    // exceeds 5000 points.
                    resArcSec = Math.Max(resArcSec, llbbox.Height * 3600.0 / totalY);
                    Log.Error("Matrix resolution too hight. The FS Matrix will be limited to 5000 points.");
                }

                // create the propagation matrix coordinate system

                LatLonBoundingBox extentBBox = propagationAreaExtent.GetBoundingBox();
                // The coordinate system is built from the extent and the resolution in degrees
                // (arcsec / 3600), coarsened above where an axis would exceed 5000 points.
                LatLonCoordinateSystem matrixCoordSys = new LatLonCoordinateSystem(extentBBox, resArcSec / 3600.0);

                // create propagation matrix container

                GeoMatrixF propagationMatrix = new GeoMatrixF(matrixCoordSys);
                // NaN marks "no value": cells outside the extent, filtered out, failed, or cleared
                // in the quick-mode pass stay or become NaN.
                propagationMatrix.FillNaN();

                if (a_Task != null)
                {
                    a_Task.InitializeTask();
                    // Progress range is the total cell count, matching the row-major index set
                    // inside the loop.
                    a_Task.InitializeTaskProgress(0.0, (propagationMatrix.NumLatPoints * propagationMatrix.NumLonPoints));
                }

                // obtain the propagation calculator

                Stopwatch sw = new Stopwatch();
                // Times calculator setup and pre-calculation for the debug log below, then is
                // reset to time the cell loop.
                sw.Start();

                IPropagationCalculator propagationCalculator = null;

                try
                {
                    // Creation and Initialize are serialized across all instances; PreCalculate
                    // runs outside the lock on this run's own calculator.
                    lock (m_PropagationCalculatorLock)
                    {
                        propagationCalculator = PropagationCalculatorHelper.CreatePropagationCalculator(m_PropagationMatrixDescriptor.PropagationModelProperties);
                        propagationCalculator.Initialize(m_PropagationMatrixDescriptor);
                    }

                    propagationCalculator.PreCalculate(m_PropagationMatrixDescriptor, dataHolder);
                }
                catch (Exception ex)
                {
                    // On setup failure an all-NaN grid is still published and the event fired, so
                    // listeners receive a result; the task itself is not cancelled here.
                    m_PropagationMatrix = propagationMatrix;
                    FirePropagationMatrixAvailableEvent(new ResultAvailableEventArgs(this));

                    Log.Error("Exception thrown in CalculateMatrix", ex);
                    return false;
                }

                // test for radio integrity

                StringBuilder sbTmpStrBuilder = new StringBuilder();

                // Every radio problem found is collected into one message so a single log line
                // reports all of them.
                if (m_Radio == null)
                {
                    sbTmpStrBuilder.Append("Missing a Valid Radio Object");
                }
                else
                {
                    if (m_Radio.ERP <= (Watt)0.0)
                    {
                        sbTmpStrBuilder.AppendLine("Invalid ERP for Radio " + m_Radio.Name);
                    }

                    LatLon radioLL = m_Radio.LocationLatLon;
                    if (radioLL.IsEmpty)
                    {
                        sbTmpStrBuilder.AppendLine("Invalid Location for Radio " + m_Radio.Name);
                    }

                    if (m_Radio.Frequency <= (Megahertz)0.0)
                    {
                        sbTmpStrBuilder.AppendLine("Invalid Frequency for Radio " + m_Radio.Name);
                    }
                }

                if (sbTmpStrBuilder.Length > 0)
                {
                    Log.Error("Invalid Radio Parameters: " + sbTmpStrBuilder.ToString());

                    if (a_Task != null)
                    {
                        a_Task.Cancel();
                        a_Task.AcknowledgeCancel();
                    }

                    return false;
                }

                // Radio values are read once before the loop so each cell reuses them.
                LatLon radioLLAux = m_Radio.LocationLatLon;
                AntennaPattern antennaPattern = m_Radio.AntennaPattern;

                // Omnidirectional ERP in dBµ, computed once and used for every cell when the
                // antenna is not directional.
                dBµ ERPdBuV = dBµ.Convert(m_Radio.ERP, m_Radio.Frequency);
                Megahertz radioFrequency = m_Radio.Frequency;
                Watt radioERP = m_Radio.ERP;

                Kilometer distance = default(Kilometer);
                Degree bearing = default(Degree);

                float val = 0;
                float prevVal = 0;

                // Distances and bearings use the ellipsoid model rather than a sphere.
                GeoCalcMethodEnum geoCalcMethod = GeoCalcMethodEnum.Ellipsoid;

                progEventArgs.Min = 0;
                progEventArgs.Max = propagationMatrix.CoordinateSystem.NumXPoints * propagationMatrix.CoordinateSystem.NumYPoints;
                progEventArgs.Value = 0;

                int index = 0;

                int numPoints = propagationMatrix.CoordinateSystem.NumYPoints;
                double stepY = propagationMatrix.CoordinateSystem.YStep;

                int numPointsX = propagationMatrix.CoordinateSystem.NumXPoints;
                double stepX = propagationMatrix.CoordinateSystem.XStep;

                // new feature - landuse

                LanduseAttenuationMatrix landuseMatrix = null;

                // The landuse grid uses a clone of the matrix coordinate system, so its points
                // line up with the field-strength cells.
                if (propagationMatrixSettings.LanduseAttenuation)
                {
                    landuseMatrix = new LanduseAttenuationMatrix((LatLonCoordinateSystem)matrixCoordSys.Clone(), m_Radio.Frequency);
                }

                sw.Stop();
                Log.Debug("****** Propagation Matrix PreCalculation " +
                    sw.ElapsedMilliseconds + " ms.");

                sw.Reset();
                sw.Start();

                // we only calculate for cells that lay in a certain bounding box
                for (int iY = 0; iY < numPoints; iY++)
                {
                    // Latitude of the row is computed once per row; the inner loop only varies
                    // longitude.
                    double yCord = propagationMatrix.CoordinateSystem.GetYCoordinate(iY);

                    for (int iX = 0; iX < numPointsX; iX++)
                    {
                        if (a_Task != null)
                        {
                            // Row-major progress index: with 400 columns, row 2 column 5 gives 2 *
                            // 400 + 5 = 805.
                            index = (iY * numPointsX) + iX;

                            a_Task.ProgressValue = (double)index;

                            if (a_Task.Cancelled)
                            {
                                a_Task.AcknowledgeCancel();
                                return false;
                            }
                        }

                        // get cell coordinates and test if within extent

                        double xCord = propagationMatrix.CoordinateSystem.GetXCoordinate(iX);
                        LatLon tempLLAux = new LatLon(yCord, xCord);

                        // Cells outside the propagation extent are skipped and stay NaN.
                        if (propagationAreaExtent.IsWithinPropagationExtent(tempLLAux))
                        {
                            if ((propagationFilter == null) || !propagationFilter.SkipPoint(tempLLAux))
                            {
                                // calculate only if previous value is equal or greater than the minfs threshold

                                if (qkCalcMode)
                                {
                                    // Quick mode thins a row using the cell directly above: the
                                    // further that value is from threshold, the fewer columns are
                                    // computed. With threshold 30, an above value of 15 computes
                                    // only columns divisible by 24, 25 needs multiples of 12, 35
                                    // multiples of 6, 45 even columns, 50 to 80 every column and
                                    // above 80 even columns. A -inf skip marker above counts as
                                    // very low, so only multiples of 24 run; a NaN above, or row
                                    // 0, always computes.
                                    if (iY > 0)
                                    {
                                        prevVal = propagationMatrix.GetValue(iX, iY - 1);
                                        if (!float.IsNaN(prevVal))
                                        {
                                            if (((prevVal < qkCalcMinFSThreshold - 10.0f) && (iX % 8 != 0)) ||
                                                ((prevVal < qkCalcMinFSThreshold) && (iX % 4 != 0)) ||
                                                ((prevVal < qkCalcMinFSThreshold + 10.0f) && (iX % 3 != 0)) ||
                                                (((prevVal < qkCalcMinFSThreshold + 20.0f) || (prevVal > 80.0f)) && (iX % 2 != 0)))
                                            {
                                                // NegativeInfinity marks a deliberately skipped
                                                // cell; it steers the next row's thinning and is
                                                // turned into NaN after the loop.
                                                propagationMatrix.SetValue(iX, iY, float.NegativeInfinity);
                                                continue;
                                            }
                                        }
                                    }
                                }

                                GeoCalc.GetBearingAndDistance(radioLLAux, tempLLAux, geoCalcMethod, out bearing, out distance);

                                // Negative bearings are shifted into 0 to 360 before the antenna
                                // pattern lookup.
                                if (bearing < (Degree)0.0)
                                {
                                    bearing += (Degree)360.0;
                                }

                                dBµ adjERPValue;

                                if ((antennaPattern != null) && antennaPattern.IsDirectionalPattern)
                                {
                                    // directional antenna best case scenario
                                    double tempAntennaField = antennaPattern.GetAntennaField(bearing.Value, 0.0);

                                    // ERP is scaled by the square of the relative field at this
                                    // bearing: a field of 0.5 gives a quarter of the ERP, about 6
                                    // dB less.
                                    Watt ERPptr = radioERP * (Watt)Math.Pow(tempAntennaField, 2.0);
                                    adjERPValue = dBµ.Convert(ERPptr, radioFrequency);
                                }
                                else
                                {
                                    adjERPValue = ERPdBuV;
                                }

                                // The mobile radio's antenna gain is added for every cell, for
                                // directional and omnidirectional cases alike.
                                adjERPValue += (dBµ)m_Radio.MobileRadio.AntennaGain.Value;

                                val = float.NaN;

                                // Within 0.2 km the calculator is not called; the cell takes the
                                // adjusted ERP value itself.
                                if (distance.Value < 0.2)
                                {
                                    val = (float)adjERPValue.Value;
                                }
                                else
                                {
                                    try
                                    {
                                        // A calculator exception affects only this cell, which
                                        // keeps NaN, and the loop continues.
                                        val = (float)propagationCalculator.CalculateFieldStrength(adjERPValue.Value, radioLLAux, tempLLAux, bearing, distance, dataHolder);
                                    }
                                    catch (Exception)
                                    {
                                        val = float.NaN;
                                    }
                                }

                                // adjust matrix based on landuse

                                if (landuseMatrix != null)
                                {
                                    // Attenuation is subtracted when it is a number; a NaN
                                    // attenuation leaves the value unchanged, and a NaN field
                                    // value stays NaN.
                                    float atValue = (float)landuseMatrix.GetAttenuationAtPoint(tempLLAux).Value;

                                    if (!float.IsNaN(atValue))
                                    {
                                        val -= atValue;
                                    }
                                }

                                propagationMatrix.SetValue(iX, iY, val);
                            }
                        }
                    }
                }

                // first quickr pass...

                if (qkCalcMode)
                {
                    // Clears every skip marker and every value below the threshold to NaN, so
                    // afterwards the grid holds only NaN or values at or above threshold.
                    for (int ky = 0; ky < numPoints; ky++)
                    {
                        for (int kx = 0; kx < numPointsX; kx++)
                        {
                            val = propagationMatrix.GetValue(kx, ky);

                            if (!float.IsNaN(val))
                            {
                                if (float.IsNegativeInfinity(val))
                                {
                                    propagationMatrix.SetValue(kx, ky, float.NaN);
                                    continue;
                                }

                                if (val < qkCalcMinFSThreshold)
                                {
                                    propagationMatrix.SetValue(kx, ky, float.NaN);
                                    continue;
                                }
                            }
                        }
                    }
                }

                sw.Stop();
                Log.Debug("****** Propagation Matrix ******** with " + numPointsX
                    + " x " + numPoints + " points was calculated for "
                    + sw.ElapsedMilliseconds + " ms.");

                // Statistics are taken after the clean-up pass so -inf markers and sub-threshold
                // cells are excluded.
                propagationMatrix.CalculateMinMaxAverage();

                propagationMatrix.Name = "FS Matrix: " + m_PropagationMatrixDescriptor.PropagationModelProperties.Name;

                m_PropagationMatrix = propagationMatrix;
                // The "as" cast yields null when the calculator stored no terrain raster or stored
                // some other type.
                m_TerrainMatrix = dataHolder.GetData("TerrainMatrix") as RasterMatrix;

                // The event fires before the task is marked completed, so subscribers see Matrix
                // and TerrainMatrix already updated.
                FirePropagationMatrixAvailableEvent(new ResultAvailableEventArgs(this));

                if (a_Task != null)
                {
                    a_Task.Completed();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any unexpected failure leaves Matrix and TerrainMatrix as they were before the
                // call, and cancels the task.
                Log.Error("Error during Matrix calculation for Radio " + m_Radio.Name, ex);

                if (a_Task != null)
                {
                    a_Task.Cancel();
                    a_Task.AcknowledgeCancel();
                }

                return false;
            }
        }

        /// <summary>
        /// Returns false so validation failures can cancel the task and exit in one statement.
        /// </summary>
        private static bool CancelTask(TaskItem a_Task)
        {
            if (a_Task != null)
            {
                a_Task.Cancel();
                a_Task.AcknowledgeCancel();
            }

            return false;
        }

        /// <summary>
        /// Wraps CalculateMatrix(TaskItem) in a reusable task in the "Propagation Matrix
        /// Calculations" group, hands it to the shared ReusableTaskGroups instance for execution
        /// and returns it at once; results arrive through PropagationMatrixAvailableEvent.
        /// </summary>
        TaskItem
            ICalculate.Calculate()
        {
            TaskItemDelegate de = new TaskItemDelegate(this.CalculateMatrix);
            TaskItem reusableTask = new TaskItem("Propagation Matrix Calculations", TaskName, TaskDescription, 0, WorkItemPriority.Normal, true, de, this, null);
            ReusableTaskGroups.Instance.AddAndExecuteTaskItem("Propagation Matrix Calculations", reusableTask);
            return reusableTask;
        }

        private void CalculationUpdate(object sender, ProgressBarEventArgs e)
        {
        }
    }
}
