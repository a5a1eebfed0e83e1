/*
 * Builds a field-strength contour around a radio and draws its labels. Calculate splits the circle
 * into N equally spaced bearings. For each one it widens a search distance until the predicted
 * field strength falls to the contour level, then bisects down to that distance and stores a row
 * in the "ContourData" table. Before Calculate runs, the contour needs a
 * PropagationContourDescriptor with model properties and a Radio. The ChartBasedPropagation
 * calculator must be initialized and pre-calculated, and it must leave "HAATPolarList" in the
 * shared parameters used by later field-strength calls. The static CalculateContourPointAtBearing
 * runs the same search for a single bearing against a given chart. IsPointWithinContour checks a
 * point against the radial at its bearing.
 */
using System;
using System.Text;
using System.Drawing;
using LibCore;
using LibCore.Geo;
using LibCore.Data;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using LibCore.Units;

using LibPointCollections.CoordinateSystems;
using LibControls;
using LibRadioEngineering.Interfaces;
using LibRasterEngine;

namespace LibPropagation
{
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class PropagationContour : ContourBase, IPropagationDescriptor
    {
        /// <summary>
        /// When still null at Calculate time, it is set to a 17 km circle around the radio.
        /// </summary>
        IPropagationAreaExtent m_AreaExtent;
        IRadio m_Radio;
        /// <summary>
        /// Static, so it counts Calculate runs across all instances.
        /// </summary>
        static int s_ContourCounter;

        #region Properties

        /// <summary>
        /// The `as` cast returns null when the stored descriptor is a different ContourBase
        /// descriptor type.
        /// </summary>
        [Browsable(false)]
        public PropagationContourDescriptor PropagationContourDescriptor
        {
            get { return m_ContourDescriptor as PropagationContourDescriptor; }
            set { m_ContourDescriptor = value; }
        }

        public PropagationContour()
        {
            Initialize();
        }
        public PropagationContour(IRadio a_Radio, PropagationContourDescriptor a_ContourDescriptor)
        {
            m_Radio = a_Radio;
            m_ContourDescriptor = a_ContourDescriptor;

            Initialize();
        }
        /// <summary>
        /// The radio is left unset; assign Radio before Calculate.
        /// </summary>
        public PropagationContour(PropagationContourDescriptor a_ContourDescriptor)
        {
            m_ContourDescriptor = a_ContourDescriptor;

            Initialize();
        }
        /// <summary>
        /// Adds the DirectionalERP and HAAT columns that Calculate fills, next to Angle, Distance,
        /// Lat and Lon. It relies on the base having created the "ContourData" table. Each
        /// constructor calls it once, and adding a column name that already exists would make
        /// DataTable throw.
        /// </summary>
        void Initialize()
        {
            DataTable l_DataTable = m_ContourDataSet.Tables["ContourData"];
            l_DataTable.Columns.Add("DirectionalERP", typeof(double));
            l_DataTable.Columns.Add("HAAT", typeof(double));
        }

        /// <summary>
        /// The type is fixed to ChartBasedPropagation. The `as` cast yields null if that type does
        /// not implement IPropagationCalculator, and Calculate checks for that.
        /// </summary>
        IPropagationCalculator CreatePropagationCalculator()
        {
            Type l_PropagationCalculatorType = typeof(ChartBasedPropagation);
            IPropagationCalculator l_PropagationCalculator = Activator.CreateInstance(l_PropagationCalculatorType) as IPropagationCalculator;
            return l_PropagationCalculator;
        }

        #endregion

        #region Other


        /// <summary>
        /// Optimized function that calculate the contour point by requesting chart FS and choosing inside or outside very fast.
        /// </summary>
        /// <param name="a_Radio"></param>
        /// <param name="a_Level"></param>
        /// <param name="a_BearingAngle"></param>
        /// <returns></returns>
        public static LatLon CalculateContourPointAtBearing(IRadio a_Radio, double a_Level, Degree a_BearingAngle, PropagationChart a_PropagationChart)
        {
            // Returns LatLon.Empty when ERP or frequency is zero, or when the bisection below ends
            // without matching the level.
            LatLon l_Location = a_Radio.LocationLatLon;
            LibRadioEngineering.Antenna.AntennaPattern l_AntennaPattern = a_Radio.AntennaPattern;
            dBµ l_dBµWatt = dBµ.Convert(a_Radio.ERP, a_Radio.Frequency);
            Megahertz l_Frequency = a_Radio.Frequency;
            Watt l_ERP = a_Radio.ERP;

            if (l_ERP == 0)
            {
                Log.Error("Invalid ERP Value for Radio " + a_Radio.Name);
                return LatLon.Empty;
            }
            if (l_Frequency == 0)
            {
                Log.Error("Invalid Frequency Value for Radio " + a_Radio.Name);
                return LatLon.Empty;
            }

            double l_FieldAdjustment;
            Watt l_DirectionalERP = (Watt)0;
            dBµ l_DirectionalLevel;
            float l_CalculatedFS;
            double l_Level = a_Level;

            double l_HeightAboveAverageTerrain;
            LatLon l_Search = LatLon.Empty;
            double l_Distance;
            int l_Loop = 0;

            HeteroData l_Parameters = new HeteroData(16);

            // The antenna field factor at the bearing is an amplitude, so ERP is scaled by its
            // square. For example, a factor of 0.5 turns 1000 W into 250 W before conversion to
            // dBµ at the radio's frequency.
            if (l_AntennaPattern != null && l_AntennaPattern.IsDirectionalPattern)
            {
                l_FieldAdjustment = l_AntennaPattern.GetAntennaField(a_BearingAngle.Value, 0);
                l_DirectionalERP = l_ERP * (Watt)Math.Pow(l_FieldAdjustment, 2);
                l_DirectionalLevel = dBµ.Convert(l_DirectionalERP, l_Frequency);
            }
            else
                l_DirectionalLevel = l_dBµWatt;

            //Average Terrain
            Kilometer l_SectorStartDistance = (Kilometer)3.0;
            // Average terrain is taken along the bearing over a sector starting 3 km out and 16 km
            // long, so it covers 3 to 19 km.
            Kilometer l_SectorLength = (Kilometer)16.0;
            double l_Average = RasterTerrain.CalculateAverageTerrain(l_Location, a_BearingAngle, l_SectorStartDistance, l_SectorLength);

            Meter l_RAMSL = a_Radio.RadiationCenterAMSL;
            // When the radiation centre AMSL is NaN or zero, it is rebuilt as ground elevation
            // plus antenna height above ground.
            if(l_RAMSL.IsNaN() || l_RAMSL == 0)
                l_RAMSL = a_Radio.GroundElevation + a_Radio.AntennaHeightAGL;

            l_HeightAboveAverageTerrain = l_RAMSL.Value - l_Average;

            // The first guess uses twice the ERP, then times 3 plus 100, so it starts well beyond
            // the likely contour. A best-fit distance of 40 gives 220.
            l_Distance = BestFitAreaExtent.BestFitDistance((Watt)(a_Radio.ERP.Value * 2), a_Radio.AntennaHeightAGL, (dBµ)l_Level);
            l_Distance = l_Distance * 3 + 100;

            // Grows the distance by half each pass, up to 20 passes, until field strength is at or
            // below the level. For example 220 becomes 330, then 495. If it never drops, the last
            // distance is still used as the upper bound.
            while (l_Loop < 20)
            {
                l_Search = GeoCalc.GetLatLonFromBearing(l_Location, (Kilometer)l_Distance, a_BearingAngle, GeoCalcMethodEnum.Ellipsoid);
                l_CalculatedFS = (float)a_PropagationChart.CalculateFieldStrength(l_DirectionalLevel.Value, (double)a_Radio.Frequency, l_Distance, l_HeightAboveAverageTerrain);
                if (l_CalculatedFS <= l_Level)
                    break;
                l_Distance = l_Distance + (l_Distance / 2);
                l_Loop++;
            }

            // Bisects between 0 and the bound, assuming field strength falls with distance. A
            // match is a difference under 1e-5. If the interval keeps shrinking toward the
            // transmitter, the midpoint eventually reaches 0 and the loop ends.
            double l_Min = 0;
            double l_Max = l_Distance;
            const double l_Epsilon = 0.00001;

            double l_Search1 = l_Min + l_Max;
            while (l_Search1 > 0){
                l_Search1 = (l_Min + l_Max) / 2.0;
                l_Search = GeoCalc.GetLatLonFromBearing(l_Location, (Kilometer)l_Search1, a_BearingAngle, GeoCalcMethodEnum.Ellipsoid);
                l_CalculatedFS = (float)a_PropagationChart.CalculateFieldStrength(l_DirectionalLevel.Value, (double)a_Radio.Frequency, l_Search1, l_HeightAboveAverageTerrain);
                if (Math.Abs(l_CalculatedFS - l_Level) < l_Epsilon)
                    return l_Search;
                // search in the part closest to the tx
                if (l_CalculatedFS > l_Level)
                    l_Min = l_Search1;
                else
                    l_Max = l_Search1;
            }
            return LatLon.Empty;
        }

        /// <summary>
        /// Returns a boxed bool. The setup failures and the missing HAAT list cancel and
        /// acknowledge a non-null task, log an error and return false.
        /// </summary>
        public override object Calculate(TaskItem a_Task)
        {
            HeteroData l_Parameters = new HeteroData(16);

            IPropagationCalculator l_EPropCalculator = null;

            PropagationContourDescriptor l_Descriptor = PropagationContourDescriptor;
            if (l_Descriptor == null)
            {
                if (a_Task != null) a_Task.CancelAndAcknowledge();
                Log.Error("Missing PropagationContourDescriptor");
                return false;
            }

            try
            {
                IPropagationModelProperties l_PropModelProps = l_Descriptor.PropagationModelProperties;
                if (l_PropModelProps == null)
                {
                    if (a_Task != null) a_Task.CancelAndAcknowledge();
                    Log.Error("Missing Propagation Model Properties");
                    return false;
                }

                l_EPropCalculator = CreatePropagationCalculator();
                if (l_EPropCalculator == null)
                {
                    if (a_Task != null) a_Task.CancelAndAcknowledge();
                    Log.Error("Cannot create Propagation Calculator");
                    return false;
                }
                // m_Radio is read here, so a null Radio ends up in the catch below and makes
                // Calculate return false.
                if (m_AreaExtent == null)
                {
                    Kilometer l_Radius = (Kilometer)17.0;
                    UserPointAndRadiusAreaExtent l_AreaExtent = new UserPointAndRadiusAreaExtent(m_Radio.LocationLatLon, l_Radius);
                    m_AreaExtent = l_AreaExtent;
                }

                // Initialize must come before PreCalculate. PreCalculate fills l_Parameters, which
                // every CalculateFieldStrength call below reuses, including the "HAATPolarList"
                // checked further down.
                l_EPropCalculator.Initialize(this);
                l_EPropCalculator.PreCalculate(this, l_Parameters);
            }
            catch (Exception ex)
            {
                if (a_Task != null) a_Task.CancelAndAcknowledge();
                Log.Error("Cannot Instantiate Propagation calculator in Calculate", ex);
                return false;
            }

            
            IRadio l_Radio = m_Radio;

            // The contour is renamed from the radio name and the descriptor's level, even when an
            // automatic level is used instead.
            s_ContourCounter++;
            m_Name = l_Radio.Name + " " + l_Descriptor.CountourLevel.ToString();

            LatLon l_Location = l_Radio.LocationLatLon;
            LibRadioEngineering.Antenna.AntennaPattern l_AntennaPattern = l_Radio.AntennaPattern;
            dBµ l_dBµWatt = dBµ.Convert(l_Radio.ERP, l_Radio.Frequency);
            Megahertz l_Frequency = l_Radio.Frequency;
            Watt l_ERP = l_Radio.ERP;
            Watt l_DirectionalERP = (Watt)0;
            double l_FieldAdjustment;
            dBµ l_DirectionalLevel;

            double l_ContourLevel = l_Descriptor.CountourLevel.Value;
            // The automatic level comes from ContourTranslationTable using the radio's ContourID.
            // A NaN lookup falls back to the descriptor's level.
            if (l_Descriptor.AutoContourLevel)
            {
                l_ContourLevel = ContourTranslationTable.GetContourLevel(l_Radio.ContourID);
                if (double.IsNaN(l_ContourLevel))
                    l_ContourLevel = l_Descriptor.CountourLevel.Value;
            }

            if (l_ERP == 0)
            {
                Log.Error("Invalid ERP Value for Radio " + m_Radio.Name);
                return false;
            }
            if (l_Frequency == 0)
            {
                Log.Error("Invalid Frequency Value for Radio " + m_Radio.Name);
                return false;
            }

            // TV-band radios search for a level 9 higher, so a 64 dBµ contour is searched at 73.
            switch (l_Radio.Band.BandType)
            {
                case BandType.BAND_TV:
                    l_ContourLevel = l_ContourLevel + 9.0;
                    break;
            }

            DataTable l_DataTable = m_ContourDataSet.Tables["ContourData"];
            // Old radials are cleared so that a recalculation replaces them rather than adding to
            // them.
            l_DataTable.Rows.Clear();

            DataRow l_DataRow = null;

            // The descriptor sets the number of radials, with at least 4 required. 360 radials
            // give a 1° increment, and 8 give 45°.
            int l_Octants = ContourDescriptor.NumContourRadialsEnum;
            if (l_Octants < 4)
            {
                if (a_Task != null) a_Task.CancelAndAcknowledge();
                Log.Error("Contours must have at least 4 points");
                return false;
            }

            double l_Increment = 360.0 / (double)(l_Octants);
            LatLon l_Search = LatLon.Empty;

            int l_Loop = 0;
            double l_Distance;
            double l_HAAT;
            int l_Index;
            float l_CalculatedFS;

            PolarPointList2D l_HAATPolarPointList = l_Parameters.GetData("HAATPolarList") as PolarPointList2D;
            if (l_HAATPolarPointList == null)
            {
                if (a_Task != null) a_Task.CancelAndAcknowledge();
                Log.Error("Error during Contour Calculations");
                return false;
            }

            for (l_Index = 0; l_Index < l_Octants; l_Index++)
            {
                if (a_Task != null)
                {
                    if (a_Task.Cancelled)
                    {
                        a_Task.AcknowledgeCancel();
                        return false;
                    }
                    // Progress grows by one every 8 radials, so 360 radials add 45.
                    if (l_Index % 8 == 0)
                        a_Task.ProgressValue = a_Task.ProgressValue + 1.0;
                }

                Degree l_Bearing = (Degree)(l_Increment * l_Index);
                if (l_AntennaPattern != null && l_AntennaPattern.IsDirectionalPattern)
                {
                    l_FieldAdjustment = l_AntennaPattern.GetAntennaField(l_Bearing.Value, 0);
                    l_DirectionalERP = l_ERP * (Watt)Math.Pow(l_FieldAdjustment, 2);
                    l_DirectionalLevel = dBµ.Convert(l_DirectionalERP, l_Frequency);
                }
                else
                    l_DirectionalLevel = l_dBµWatt;

                // HAAT at the bearing is only recorded in the row. The calculator reads its own
                // data from l_Parameters.
                l_HAAT = l_HAATPolarPointList.GetValue(l_Bearing.Value);
                // Same initial guess and outward expansion as in CalculateContourPointAtBearing,
                // but field strength comes from the calculator, which also gets the location,
                // search point, bearing and shared parameters.
                l_Distance = BestFitAreaExtent.BestFitDistance((Watt)(l_Radio.ERP.Value * 2), l_Radio.AntennaHeightAGL, (dBµ)l_ContourLevel);
                l_Distance = l_Distance * 3 + 100;

                l_Loop = 0;
                while (l_Loop < 20)
                {
                    l_Search = GeoCalc.GetLatLonFromBearing(l_Location, (Kilometer)l_Distance, l_Bearing, GeoCalcMethodEnum.Ellipsoid);
                    l_CalculatedFS = (float)l_EPropCalculator.CalculateFieldStrength(l_DirectionalLevel.Value, l_Location, l_Search, l_Bearing, (Kilometer)l_Distance, l_Parameters);
                    if (l_CalculatedFS <= l_ContourLevel)
                        break;
                    l_Distance = l_Distance + (l_Distance / 2);
                    l_Loop++;
                }

                double l_Min = 0;
                double l_Max = l_Distance;
                const double l_Epsilon = 0.00001;

                double l_Search1 = l_Min + l_Max;
                while (l_Search1 > 0)
                {
                    l_Search1 = (l_Min + l_Max) / 2.0;
                    l_Search = GeoCalc.GetLatLonFromBearing(l_Location, (Kilometer)l_Search1, l_Bearing, GeoCalcMethodEnum.Ellipsoid);
                    l_CalculatedFS = (float)l_EPropCalculator.CalculateFieldStrength(l_DirectionalLevel.Value, l_Location, l_Search, l_Bearing, (Kilometer)l_Search1, l_Parameters);
                    if (Math.Abs(l_CalculatedFS - l_ContourLevel) < l_Epsilon)
                    {
                        // A positive, non-NaN Limit caps the radial in the same unit as the search
                        // distance. A match at 80 with a Limit of 60 stores 60, and the point is
                        // recomputed at that distance.
                        if (!double.IsNaN(m_ContourDescriptor.Limit.Value))
                            if (m_ContourDescriptor.Limit.Value > 0)
                                if (l_Search1 > m_ContourDescriptor.Limit.Value)
                                {
                                    l_Search1 = m_ContourDescriptor.Limit.Value;
                                    l_Search = GeoCalc.GetLatLonFromBearing(l_Location, (Kilometer)l_Search1, l_Bearing, GeoCalcMethodEnum.Ellipsoid);
                                }
                        // A row is added only when the level is matched. A radial whose bisection
                        // collapses adds nothing, so the table can hold fewer than N rows.
                        l_DataRow = l_DataTable.NewRow();
                        l_DataRow["Angle"] = l_Bearing;
                        l_DataRow["Distance"] = l_Search1;
                        l_DataRow["Lat"] = l_Search.Lat;
                        l_DataRow["Lon"] = l_Search.Lon;
                        l_DataRow["DirectionalERP"] = l_DirectionalLevel;
                        l_DataRow["HAAT"] = l_HAAT;
                        l_DataTable.Rows.Add(l_DataRow);
                        break;
                    }
                    // search in the part closest to the tx
                    if (l_CalculatedFS > l_ContourLevel)
                        l_Min = l_Search1;
                    else
                        l_Max = l_Search1;
                }
            }


            // Population counting is optional. An exception in it is logged, but Calculate still
            // completes and returns true.
            if (l_Descriptor.CountPopulation)
            {
                try
                {
                    m_PopulationGeometry = new PopulationGeometry(this);
                    m_PopulationGeometry.Calculate();                    
                }
                catch (Exception ex)
                {
                    Log.Error("Exception thrown during Contour Calculations", ex);
                }
            }
            // Completed is reported only on this success path.
            if (a_Task != null)
                a_Task.Completed();
            return true;
        }

        #endregion

        #region Drawing (using GDI+)

        /// <summary>
        /// The base draws first. Labels follow only when there are at least two rows, a descriptor
        /// exists and DrawContourLevel is set.
        /// </summary>
        public override void Draw(Graphics a_Graphics, object a_CoordinateSystem)
        {
            base.Draw(a_Graphics, a_CoordinateSystem);
            DataTable l_DataTable = m_ContourDataSet.Tables["ContourData"];
            if (l_DataTable == null)
                return;

            int l_Count = l_DataTable.Rows.Count;
            if (l_Count < 2)
                return;
            
            PropagationContourDescriptor l_Descriptor = this.PropagationContourDescriptor;
            if (l_Descriptor == null)
                return;
        
            if (!l_Descriptor.DrawContourLevel)
                return;

            LatLonCoordinateSystem l_LatLonCoordinateSystem = a_CoordinateSystem as LatLonCoordinateSystem;
            int l_MakerX, l_MakerY;
            int l_FSX, l_FSY;


            LatLon l_Location = LatLon.Empty;
            LatLon l_FSLocation = LatLon.Empty;
            // The name label is anchored at the middle row, index Count/2 (row 180 of 360). The
            // level label is anchored at the first row, which is bearing 0 when that radial was
            // found.
            int l_IndexMarker = l_DataTable.Rows.Count;
            l_Location.Lat = (double)l_DataTable.Rows[l_IndexMarker / 2]["Lat"];
            l_Location.Lon = (double)l_DataTable.Rows[l_IndexMarker / 2]["Lon"];

            l_FSLocation.Lat = (double)l_DataTable.Rows[0]["Lat"];
            l_FSLocation.Lon = (double)l_DataTable.Rows[0]["Lon"];

            l_LatLonCoordinateSystem.GetIndex(l_Location, out l_MakerX, out l_MakerY);
            l_LatLonCoordinateSystem.GetIndex(l_FSLocation, out l_FSX, out l_FSY);


            string l_NameString = l_Descriptor.Name;
            string l_FSString = l_Descriptor.CountourLevelString;

            PolyLineDrawingProperties l_Properties = ContourDescriptor.ContourDrawingProperties;
            Font l_Font = l_Descriptor.Font;
            GraphicsPath l_GraphicsPath = new GraphicsPath();

            // The labels are offset from their anchor pixels by (+6, +2) for the name and (+6,
            // -22) for the level.
            if (l_Descriptor.ShowNameLabel)
                l_GraphicsPath.AddString(l_NameString, l_Font.FontFamily, (int)l_Font.Style, l_Font.Size, new Point(l_MakerX + 6, l_MakerY + 2), StringFormat.GenericTypographic);
            if (l_Descriptor.ShowFSLabel)
                l_GraphicsPath.AddString(l_FSString, l_Font.FontFamily, (int)l_Font.Style, l_Font.Size, new Point(l_FSX + 6, l_FSY-22), StringFormat.GenericTypographic); 

            a_Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            a_Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // Both labels share one path, which is outlined with a 1-pixel pen in the contour's
            // outer color, filled black and then disposed.
            using (Pen l_Outer = new Pen(l_Properties.OuterPenColor, 1.0f))
                a_Graphics.DrawPath(l_Outer, l_GraphicsPath);
            a_Graphics.FillPath(Brushes.Black, l_GraphicsPath);
            l_GraphicsPath.Dispose();

        }
        #endregion

        #region Properties

        [Browsable(false)]
        public IRadio Radio
        {
            get { return m_Radio; }
            set { m_Radio = value; }
        }

        [Browsable(false)]
        public IPropagationAreaExtent AreaExtent
        {
            get { return m_AreaExtent; }
            set { m_AreaExtent = value; }
        }


        /// <summary>
        /// Forwards to the descriptor. It gives null without a descriptor, and the setter then does
        /// nothing.
        /// </summary>
        [Browsable(false)]
        public IPropagationModelProperties PropagationModelProperties
        {
            get 
            {
                PropagationContourDescriptor l_Descriptor = PropagationContourDescriptor;
                if (l_Descriptor == null)
                    return null;

                return  l_Descriptor.PropagationModelProperties; 
            }
            set 
            {
                PropagationContourDescriptor l_Descriptor = PropagationContourDescriptor;
                if (l_Descriptor != null)
                    l_Descriptor.PropagationModelProperties = value; 
            }
        }


        /// <summary>
        /// Forwards to the descriptor in the same way as PropagationModelProperties.
        /// </summary>
        [Browsable(false)]
        public PropagationTerrainDescriptor PropagationTerrainDescriptor
        {
            get 
            {
                PropagationContourDescriptor l_Descriptor = PropagationContourDescriptor;
                if (l_Descriptor == null)
                    return null;

                return l_Descriptor.PropagationTerrainDescriptor; 
            }
            set 
            {
                PropagationContourDescriptor l_Descriptor = PropagationContourDescriptor;
                if (l_Descriptor != null)
                    l_Descriptor.PropagationTerrainDescriptor = value; 
            }
        }

        /// <summary>
        /// Gives false when there is no radio or the point is Empty. Otherwise it compares the
        /// ellipsoid distance from the radio with the contour radial at the same bearing, and a
        /// point exactly on the contour counts as inside.
        /// </summary>
        public bool IsPointWithinContour(LatLon a_Point)
        {
            if (m_Radio == null)
                return false;

            if (a_Point == LatLon.Empty)
                return false;

            Degree l_Bearing;
            Kilometer l_Distance;

            GeoCalc.GetBearingAndDistance(m_Radio.LocationLatLon, a_Point, GeoCalcMethodEnum.Ellipsoid, out l_Bearing, out l_Distance);
            if(double.IsNaN(l_Bearing.Value))
            {
                GeoCalc.GetBearingAndDistance(m_Radio.LocationLatLon, a_Point, GeoCalcMethodEnum.Ellipsoid, out l_Bearing, out l_Distance);
            }

            Kilometer l_ContourDistance = GetContourRadialValueAtBearing(l_Bearing);
            return l_Distance.Value <= l_ContourDistance.Value;
        }

        #endregion
    }
}
