/*
 * Computes field strength from a chart chosen for the radio, using the radio's height above
 * average terrain (HAAT) as the chart input. PreCalculate must run first. It picks the chart,
 * loads terrain around the radio, and stores one HAAT per 5° radial in the shared HeteroData,
 * which CalculateFieldStrength then reads by bearing. Without terrain, or where a radial has no
 * valid samples, the HAAT falls back to the antenna height above ground.
 */
using System;
using System.Drawing;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibPointCollections.CoordinateSystems;
using LibRadioEngineering.Interfaces;
using LibRasterEngine;

namespace LibPropagation
{
    /// <summary>
    /// Field strength from propagation charts (F(LV,TV) curves over distance and HAAT) of the
    /// PropagationChartsManager repository. The HAAT of each radial is the radiation centre above
    /// the average terrain 3 to 16 km out, kept in the shared data as "HAATPolarList".
    /// </summary>
    public class ChartBasedPropagation : IPropagationCalculator
    {
        public const string c_HAATPolarList = "HAATPolarList";
        public const string c_TerrainMatrix = "TerrainMatrix";

        /// <summary>
        /// The 72 radials are 5° apart, so radial 3 lies at 3 × 360 / 72 = 15°.
        /// </summary>
        private const int c_NumRadials = 72;
        private static readonly Kilometer c_HAATStartDistance = 3.0;
        private static readonly Kilometer c_HAATEndDistance = 16.0;
        /// <summary>
        /// Sampling at 3, 3.5, … 16 km gives 27 points per radial.
        /// </summary>
        private const double c_HAATStepKm = 0.5;

        private IRadio m_Radio;
        private ChartBasedPropagationProperties m_Properties;
        private PropagationChart m_PropagationChart;
        private double m_FrequencyInMHz;

        public ChartBasedPropagation()
        {
        }

        public object Clone()
        {
            // This is a shallow copy: the clone shares the radio, the properties and the chart
            // with this instance.
            return MemberwiseClone();
        }

        public void Initialize(IPropagationDescriptor a_PropagationDescriptor)
        {
            // A null descriptor leaves no radio. Properties that are missing or of another type
            // fall back to defaults, so m_Properties is never null after this call.
            m_Radio = (a_PropagationDescriptor != null) ? a_PropagationDescriptor.Radio : null;
            m_Properties = (a_PropagationDescriptor != null) ? a_PropagationDescriptor.PropagationModelProperties as ChartBasedPropagationProperties : null;
            if (m_Properties == null)
            {
                m_Properties = new ChartBasedPropagationProperties();
            }
        }

        /// <summary>
        /// Selects the chart for the radio and works out the HAAT of every radial.
        /// </summary>
        public bool PreCalculate(IPropagationDescriptor a_PropagationDescriptor, HeteroData a_HeteroParameters)
        {
            // Initializes only when no radio is held yet. A radio set by an earlier Initialize is
            // kept even if a_PropagationDescriptor names another.
            if (m_Radio == null)
            {
                Initialize(a_PropagationDescriptor);
            }
            if (m_Radio == null)
            {
                Log.Error("Chart based propagation needs a radio.");
                return false;
            }
            // The frequency is read once here and reused for every later field strength.
            m_FrequencyInMHz = m_Radio.Frequency.Value;

            m_PropagationChart = PropagationChartsManager.Instance.AutoSelectPropagationChart(m_Properties.PropagationChartsGroup, m_Radio,
                m_Properties.LocationVariability, m_Properties.TimeVariability, null);
            if (m_PropagationChart == null)
            {
                Log.Error("No propagation chart in group " + m_Properties.PropagationChartsGroup + " for radio " + m_Radio.Name);
                return false;
            }
            Log.Info("Chart based propagation (" + m_Properties.PropagationChartsGroup + " charts) for the " + a_PropagationDescriptor.GetType().Name + " of radio " + m_Radio.Name);

            RasterMatrix l_Terrain = LoadTerrain(m_Radio.LocationLatLon);
            if (a_HeteroParameters != null)
            {
                // The HAAT list is stored even without terrain, in which case every radial holds
                // the antenna height above ground. The terrain matrix is stored only when it
                // loaded.
                a_HeteroParameters.SetData(c_HAATPolarList, CalculateHAATPolarList(m_Radio, l_Terrain));
                if (l_Terrain != null)
                {
                    a_HeteroParameters.SetData(c_TerrainMatrix, l_Terrain);
                }
            }
            return true;
        }

        public double CalculateFieldStrength(double a_RadiatedFS, LatLon a_TxPoint, LatLon a_TargetPoint, Degree a_BearingAngleToTargetPoint, Kilometer a_DistanceInKm, HeteroData a_HeteroParameters)
        {
            // Returns NaN until PreCalculate has found a chart.
            if (m_PropagationChart == null)
            {
                return double.NaN;
            }
            PolarPointList2D l_HAATList = (a_HeteroParameters != null) ? a_HeteroParameters.GetData(c_HAATPolarList) as PolarPointList2D : null;
            // Without the shared list, the antenna height above ground stands in for the HAAT.
            double l_HAAT = (l_HAATList != null) ? l_HAATList.GetValue(a_BearingAngleToTargetPoint.Value) : m_Radio.AntennaHeightAGL.Value;
            return m_PropagationChart.CalculateFieldStrength(a_RadiatedFS, m_FrequencyInMHz, a_DistanceInKm.Value, l_HAAT);
        }

        public void PostCalculate(object a_ObjectToPostCalculate, PropagationMatrixDescriptor a_PropagationMatrixDescriptor, HeteroData a_HeteroParameters)
        {
        }

        /// <summary>
        /// The default terrain group around the point out to the HAAT window; null without terrain.
        /// </summary>
        private static RasterMatrix LoadTerrain(LatLon a_Center)
        {
            string l_Group = RasterTerrain.Instance.GetDefaultGroup();
            if (string.IsNullOrEmpty(l_Group))
            {
                Log.Info("No terrain group: the HAAT is the antenna height above ground.");
                return null;
            }
            LatLonBoundingBox l_Box = new LatLonBoundingBox(a_Center, c_HAATEndDistance + (Kilometer)1.0);
            // About 100 m per cell.
            int l_Points = Math.Max(8, Math.Min(2000, (int)((c_HAATEndDistance.Value + 1.0) * 2.0 / 0.1)));
            LatLonCoordinateSystem l_CoordinateSystem = new LatLonCoordinateSystem(l_Box, new Size(l_Points, l_Points), false);
            // A load failure is logged and turned into null, so the HAAT falls back to the antenna
            // height instead of the precalculation failing.
            try
            {
                return RasterCompatibilityHelper.LoadMatrix(l_Group, l_CoordinateSystem);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot load terrain group " + l_Group, ex);
                return null;
            }
        }

        private static PolarPointList2D CalculateHAATPolarList(IRadio a_Radio, RasterMatrix a_Terrain)
        {
            double l_RadiationCenter = a_Radio.RadiationCenterAMSL.Value;
            // A missing or non-positive radiation centre is rebuilt as ground elevation plus
            // antenna height. For example, 200 ground and 50 antenna give 250, and an average
            // terrain of 180 then gives a HAAT of 70.
            if (double.IsNaN(l_RadiationCenter) || l_RadiationCenter <= 0)
            {
                l_RadiationCenter = a_Radio.GroundElevation.Value + a_Radio.AntennaHeightAGL.Value;
            }

            PolarPointList2D l_List = new PolarPointList2D();
            for (int l_Radial = 0; l_Radial < c_NumRadials; l_Radial++)
            {
                double l_Bearing = l_Radial * 360.0 / c_NumRadials;
                double l_Average = AverageTerrain(a_Radio.LocationLatLon, l_Bearing, a_Terrain);
                double l_HAAT = double.IsNaN(l_Average) ? a_Radio.AntennaHeightAGL.Value : l_RadiationCenter - l_Average;
                l_List.SetPoint(l_Bearing, l_HAAT);
            }
            return l_List;
        }

        private static double AverageTerrain(LatLon a_Center, double a_Bearing, RasterMatrix a_Terrain)
        {
            if (a_Terrain == null)
            {
                return double.NaN;
            }
            double l_Sum = 0;
            int l_Count = 0;
            // The loop includes the end distance, with a 1e-9 margin for the floating-point sum.
            for (double l_Km = c_HAATStartDistance.Value; l_Km <= c_HAATEndDistance.Value + 1e-9; l_Km += c_HAATStepKm)
            {
                LatLon l_Point = GeoCalc.GetLatLonFromBearing(a_Center, (Kilometer)l_Km, (Degree)a_Bearing, GeoCalcMethodEnum.Ellipsoid);
                float l_Height = a_Terrain.GetValue(l_Point);
                // NaN heights are skipped rather than counted as 0. If every sample is NaN, the
                // average is NaN and the caller uses the antenna height instead.
                if (!float.IsNaN(l_Height))
                {
                    l_Sum += l_Height;
                    l_Count++;
                }
            }
            return (l_Count > 0) ? l_Sum / l_Count : double.NaN;
        }
    }
}
