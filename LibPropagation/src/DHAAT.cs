/*
 * Estimates, for a proposed and an existing radio, each antenna's height above the average terrain
 * 3 to 16 km out along three radials aimed at the other station. It then turns those heights and
 * the proposed ERP into a required separation distance and a clearance. CalculateDHAATAndClearance
 * loads one terrain raster covering both sites and samples every profile from it. It looks the
 * heights up in a static separation table that PopulateSeparationTable fills on first use, and
 * writes all results onto the existing radio's propagation object. It returns false when a radio,
 * the default terrain group or the loaded terrain is missing, and true once values are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibPointCollections.CoordinateSystems;
using LibCore.Geo;
using LibCore.Units;
using LibProjects;
using System.Windows.Forms;
using LibRasterEngine;
using LibPointCollections.Geo;
using LibControls;

namespace LibPropagation
{
    public class DHAAT
    {
        /// <summary>
        /// Distance in km beyond which no table lookup is made: the clearance becomes the full
        /// distance and the separation is left as it was.
        /// </summary>
        private static readonly Kilometer c_MaxDHAATDistance = 113;

        #region Dispersion Table

        /// <summary>
        /// ERP columns in ascending order; the proposed ERP is rounded up to the first entry not
        /// below it, and anything above 1000 uses 1000.
        /// </summary>
        private static readonly int[] m_MeasuredERPs = new int[] { 62, 125, 250, 500, 1000 };
        /// <summary>
        /// Tabulated heights in metres, in descending order. A height's position here picks the row
        /// key for the proposed station and the value inside that row for the existing station.
        /// </summary>
        private static readonly int[] m_MeasuredDHAATs = new int[] { 305, 215, 150, 108, 75, 54, 37 };
        /// <summary>
        /// Null until the first lookup, when PopulateSeparationTable fills it; keys have the form
        /// ERP/height, e.g. "500/108".
        /// </summary>
        private static Dictionary<string, double[]> m_SeparationTable = null;

        /// <summary>
        /// Builds 35 rows, one for each pair of the five ERPs and seven heights. Each row holds
        /// seven separations in km, from 88 to 113, indexed by the existing station's height
        /// position in m_MeasuredDHAATs.
        /// </summary>
        private static void PopulateSeparationTable()
        {
            m_SeparationTable = new Dictionary<string, double[]>();

            m_SeparationTable.Add("1000/305", new double[] { 113, 113, 113, 113, 113, 113, 113 });
            m_SeparationTable.Add("1000/215", new double[] { 113, 113, 113, 113, 113, 113, 110 });
            m_SeparationTable.Add("1000/150", new double[] { 113, 113, 113, 113, 112, 108, 103 });
            m_SeparationTable.Add("1000/108", new double[] { 113, 113, 113, 110, 107, 103, 98 });
            m_SeparationTable.Add("1000/75", new double[] { 113, 112, 108, 103, 100, 96, 91 });
            m_SeparationTable.Add("1000/54", new double[] { 113, 109, 105, 100, 97, 93, 88 });
            m_SeparationTable.Add("1000/37", new double[] { 109, 104, 100, 95, 92, 88, 88 });


            m_SeparationTable.Add("500/305", new double[] { 113, 113, 113, 113, 113, 113, 110 });
            m_SeparationTable.Add("500/215", new double[] { 113, 113, 113, 112, 109, 105, 100 });
            m_SeparationTable.Add("500/150", new double[] { 113, 112, 108, 103, 100, 96, 91 });
            m_SeparationTable.Add("500/108", new double[] { 112, 107, 103, 98, 95, 91, 88 });
            m_SeparationTable.Add("500/75", new double[] { 107, 102, 98, 93, 90, 88, 88 });
            m_SeparationTable.Add("500/54", new double[] { 103, 98, 94, 89, 88, 88, 88 });
            m_SeparationTable.Add("500/37", new double[] { 99, 94, 90, 88, 88, 88, 88 });


            m_SeparationTable.Add("250/305", new double[] { 113, 113, 113, 112, 109, 105, 100 });
            m_SeparationTable.Add("250/215", new double[] { 113, 113, 107, 102, 99, 95, 90 });
            m_SeparationTable.Add("250/150", new double[] { 109, 104, 100, 95, 92, 88, 88 });
            m_SeparationTable.Add("250/108", new double[] { 105, 100, 96, 91, 88, 88, 88 });
            m_SeparationTable.Add("250/75", new double[] { 99, 94, 90, 88, 88, 88, 88 });
            m_SeparationTable.Add("250/54", new double[] { 95, 90, 88, 88, 88, 88, 88 });
            m_SeparationTable.Add("250/37", new double[] { 91, 88, 88, 88, 88, 88, 88 });


            m_SeparationTable.Add("125/305", new double[] { 113, 111, 107, 102, 99, 95, 90 });
            m_SeparationTable.Add("125/215", new double[] { 108, 103, 99, 94, 91, 88, 88 });
            m_SeparationTable.Add("125/150", new double[] { 103, 98, 94, 89, 88, 88, 88 });
            m_SeparationTable.Add("125/108", new double[] { 98, 93, 89, 88, 88, 88, 88 });
            m_SeparationTable.Add("125/75", new double[] { 93, 88, 88, 88, 88, 88, 88 });
            m_SeparationTable.Add("125/54", new double[] { 88, 88, 88, 88, 88, 88, 88 });
            m_SeparationTable.Add("125/37", new double[] { 88, 88, 88, 88, 88, 88, 88 });


            m_SeparationTable.Add("62/305", new double[] { 108, 103, 99, 94, 91, 88, 88 });
            m_SeparationTable.Add("62/215", new double[] { 103, 98, 94, 89, 88, 88, 88 });
            m_SeparationTable.Add("62/150", new double[] { 97, 92, 88, 88, 88, 88, 88 });
            m_SeparationTable.Add("62/108", new double[] { 92, 88, 88, 88, 88, 88, 88 });
            m_SeparationTable.Add("62/75", new double[] { 88, 88, 88, 88, 88, 88, 88 });
            m_SeparationTable.Add("62/54", new double[] { 88, 88, 88, 88, 88, 88, 88 });
            m_SeparationTable.Add("62/37", new double[] { 88, 88, 88, 88, 88, 88, 88 });
        }

        #endregion

        //---------------------------------------------------------------
        public static bool CalculateDHAATAndClearance(SingleRadioPropagation a_ProposedRadioProp,
            SingleRadioPropagation a_ExistingRadioProp)
        {
            #region Sanity checks
            if (a_ProposedRadioProp == null)
            {
                return false;
            }

            if (a_ExistingRadioProp == null)
            {
                return false;
            }

            LibRadioEngineering.Interfaces.IRadio proposedRadio = a_ProposedRadioProp.Radio;
            LibRadioEngineering.Interfaces.IRadio existingRadio = a_ExistingRadioProp.Radio;

            if (proposedRadio == null)
            {
                return false;
            }

            if (existingRadio == null)
            {
                return false;
            }
            #endregion

            LatLon proposedLatLon = proposedRadio.LocationLatLon;
            LatLon existingLatLon = existingRadio.LocationLatLon;

            // Form a bounding box around the two radio locations
            //--------------------------------------
            LatLon NWCorner = new LatLon(Math.Max(proposedLatLon.Lat, existingLatLon.Lat),
                Math.Min(proposedLatLon.Lon, existingLatLon.Lon));

            LatLon SECorner = new LatLon(Math.Min(proposedLatLon.Lat, existingLatLon.Lat),
                Math.Max(proposedLatLon.Lon, existingLatLon.Lon));

            // The box spans both sites and is widened by the project's extra clutter distance plus
            // 20 km, which leaves room for the 16 km radials sampled from either station.
            LatLonBoundingBox latLonBBoxBase = new LatLonBoundingBox(NWCorner, SECorner);
            LatLonBoundingBox latLonBBox = latLonBBoxBase.Expand( (Kilometer)(Project.CurrentProject.ElevationClutterExtraInKilometers + 20));

            if (LibRasterEngine.RasterTerrain.Instance.GetDefaultGroup() == null)
                return false;

            // Grid size is the box size times 3600/30, e.g. a box 0.5 wide gives 60 cells. Each
            // axis is then clamped to 8..2000, so small boxes still get a usable grid and large
            // ones stay bounded.
            int xResolution = (int)(latLonBBox.Width * 3600 / 30);
            int yResolution = (int)(latLonBBox.Height * 3600 / 30);

            if (xResolution < 8)
                xResolution = 8;

            if (xResolution > 2000)
                xResolution = 2000;

            if (yResolution < 8)
                yResolution = 8;

            if (yResolution > 2000)
                yResolution = 2000;

            LatLonCoordinateSystem coordinateSystem = new LatLonCoordinateSystem(latLonBBox, new System.Drawing.Size(xResolution, yResolution), false);

            DataSourceTileLoadingProgress progress = new DataSourceTileLoadingProgress(Project.CurrentProject, null);

            // Terrain for the whole box is loaded once; all six radial profiles below are read
            // from this matrix.
            RasterMatrix m = RasterTerrain.Instance.LoadMatrix(RasterTerrain.Instance.GetDefaultGroup(), coordinateSystem, progress);

            if (m == null)
            {
                return false;
            }

            float[,] matrix = m.Matrix;

            if (matrix == null)
            {
                return false;
            }

            TerrainProfile profile = new TerrainProfile(2048, 10, false, GeoCalcMethodEnum.Sphere, 0);

            Kilometer startSpacing = 3;
            Kilometer endSpacing = 16;
            Kilometer stepSize = 0.100;

            // With 0.1 km steps, stepStart is 30 and stepEnd is 160. A 161-point profile over 16
            // km puts sample k at k×0.1 km, so indices 30..160 span 3 to 16 km.
            int stepStart = (int)(startSpacing / stepSize);
            int stepEnd = (int)(endSpacing / stepSize);
            int totalSteps = stepEnd + 1;

            // Get the profile with profile point values and search outwards starting at 3KM
            double checkedPointElevation;
            double totalElevation = 0;
            int totalElevationSamples = 0;
            // The buffer is captured once, before any profile is loaded, so each
            // GetTerrainProfileData call must refill this same array for the reads below to see
            // new data.
            float[] profileData = profile.ProfileData;


            Degree bearingAB;
            Degree bearingBA;
            Kilometer dist;

            // These are the bearings each way between the stations. dist is written by both calls,
            // and the second value is the one used for the distance limit and the clearance.
            GeoCalc.GetBearingAndDistance(proposedLatLon, existingLatLon, GeoCalcMethodEnum.Sphere, out bearingAB, out dist);
            GeoCalc.GetBearingAndDistance(existingLatLon, proposedLatLon, GeoCalcMethodEnum.Sphere, out bearingBA, out dist);

            LatLon centerPoint;
            Degree angleA;
            // Radials are spread 15° apart, starting 15° left of the bearing to the other station:
            // bearing −15°, bearing, and bearing +15°.
            Degree angleOffset = 15;

            Meter sampleAmsl = 0;
            Meter antennaHeightAGL = 0;


            Meter proposedDHAAT = 0;
            Meter existingDHAAT = 0;

            double difference;

            // Pass 0 measures the proposed radio toward the existing one; pass 1 measures the
            // existing radio toward the proposed one.
            for (int i = 0; i < 2; i++)
            {
                switch (i)
                {
                    case 0:
                        centerPoint = proposedLatLon;
                        angleA = bearingAB - (Degree)15;
                        sampleAmsl = proposedRadio.RadiationCenterAMSL;
                        antennaHeightAGL = proposedRadio.AntennaHeightAGL; // no AMSL value, need to calculate;
                        break;
                    case 1:
                        centerPoint = existingLatLon;
                        angleA = bearingBA - (Degree)15;
                        sampleAmsl = existingRadio.RadiationCenterAMSL;
                        antennaHeightAGL = existingRadio.AntennaHeightAGL; // no AMSL value, need to calculate;
                        break;
                    default:
                        throw new Exception("Error in DHAAT");
                }

                Meter avgAGL = 0;
                int numOfSamples = 0;

                for (int j = 0; j < 3; j++)
                {
                    Degree newAngle = angleA + angleOffset * j;

                    // get the coordinate at the end of the profile
                    LatLon endPoint = GeoCalc.GetLatLonFromBearing(centerPoint, endSpacing, newAngle, GeoCalcMethodEnum.Sphere);

                    // Load the profile data
                    m.GetTerrainProfileData(centerPoint, endPoint, totalSteps, GeoCalcMethodEnum.Sphere, profile, false, 0, 0);

                    // A zero AMSL value is replaced by the ground elevation at the station
                    // (profile index 0) plus the antenna height AGL. Once set, it is kept for the
                    // remaining radials of this station.
                    if (sampleAmsl.Value == 0)
                        sampleAmsl = profileData[0] + antennaHeightAGL.Value;

                    totalElevation = 0;
                    totalElevationSamples = 0;

                    for (int counter = stepStart; counter <= stepEnd; counter++)
                    {
                        checkedPointElevation = profileData[counter];

                        // Elevations outside the earth's plausible range, such as no-data markers,
                        // are left out of the average.
                        if (((Meter)checkedPointElevation < FundamentalConstants.LowestEarthElevation) ||
                            ((Meter)checkedPointElevation > FundamentalConstants.HighestEarthElevation))
                            // skip this point
                            continue;

                        totalElevation += checkedPointElevation;
                        totalElevationSamples++;
                    }

                    if (totalElevationSamples > 0)
                    {
                        double avgTerrainElevation = totalElevation / totalElevationSamples;
                        // This is the antenna height over this radial's mean terrain, e.g. 400 m
                        // AMSL over a 250 m average gives 150 m.
                        difference = sampleAmsl.Value - avgTerrainElevation;

                        avgAGL += difference;
                        numOfSamples++;
                    }
                    else
                    {
                        difference = double.NaN;
                    }
                }

                // The station's value is the mean over radials that had any valid samples; with
                // none it becomes NaN.
                if (numOfSamples > 0)
                {
                    avgAGL = avgAGL / numOfSamples;
                }
                else
                {
                    avgAGL = double.NaN;
                }

                switch (i)
                {
                    case 0:
                        // Both heights go onto the existing radio's propagation object;
                        // a_ProposedRadioProp is only read.
                        proposedDHAAT = avgAGL;
                        a_ExistingRadioProp.DHAATProposedToExisting = avgAGL;
                        break;
                    case 1:
                        existingDHAAT = avgAGL;
                        a_ExistingRadioProp.DHAATExistingToProposed = avgAGL;
                        break;
                    default:
                        throw new Exception("Error in DHAAT");
                }
            }

            Kilometer fccClearance;

            //get the distance between the base stations
            if (dist > c_MaxDHAATDistance)
            {
                // beyond max distance - no clearance to any frequency - due to distance
                a_ExistingRadioProp.DHAATClearance = dist;
                // Past 113 km the clearance is the whole distance, and DHAATSeparation is not
                // written.
                return true;
            }

            // Need to get the next oC highest ERP in the list
            int erpIndex = m_MeasuredERPs.Length - 1;

            // Picks the first ERP column not below the proposed ERP, e.g. 300 selects 500; values
            // above 1000 leave the index at the last column.
            for (int i = 0; i < m_MeasuredERPs.Length; i++)
            {
                if (proposedRadio.ERP.Value <= m_MeasuredERPs[i])
                {
                    erpIndex = i;
                    break;
                }
            }

            // Search up the distance list backwards until we find the right column    
            int distanceIndexProToEx = 0;

            // Scans from the smallest height (37, index 6) upward and stops at the first entry not
            // below the computed height, e.g. 100 m stops at 108 (index 3). Index 0 is never
            // tested, so anything above 215 m falls to 305, as does NaN, whose comparisons are all
            // false.
            for (int i = m_MeasuredDHAATs.Length - 1; i > 0; i--)
            {
                if (proposedDHAAT.Value <= m_MeasuredDHAATs[i])
                {
                    distanceIndexProToEx = i;
                    break;
                }
            }

            int distanceIndexExToPro = 0;

            // Same search for the existing station; its index picks the value inside the row
            // rather than the row itself.
            for (int i = m_MeasuredDHAATs.Length - 1; i > 0; i--)
            {
                if (existingDHAAT.Value <= m_MeasuredDHAATs[i])
                {
                    distanceIndexExToPro = i;
                    break;
                }
            }

            // now check the matrix for the separation
            string key = string.Format("{0}/{1}", m_MeasuredERPs[erpIndex], m_MeasuredDHAATs[distanceIndexProToEx]);

            if (m_SeparationTable == null)
            {
                PopulateSeparationTable();
            }

            // Example: ERP 300 and a proposed height of 100 m give "500/108". An existing height
            // of 60 m gives index 4 (75), so the row {112, 107, 103, 98, 95, 91, 88} yields 95 km.
            // Every ERP/height pair is in the table, so the key is always present.
            double[] separationsArray = m_SeparationTable[key];
            double separationAt37 = separationsArray[distanceIndexExToPro];
            double fccSeparation = separationAt37;

            if (proposedDHAAT > 458)
            {
                // Above 458 m, 1.6 km is added per 30.5 m of excess. The cast truncates only the
                // excess metres, so e.g. 520 m adds (62 / 30.5) × 1.6 ≈ 3.25 km.
                fccSeparation += ((int)(proposedDHAAT.Value - 458) / 30.5) * 1.6;
            }

            // The existing station's height adds its own increment in the same way, so both
            // stations can raise the separation.
            if (existingDHAAT > 458)
            {
                fccSeparation += ((int)(existingDHAAT.Value - 458) / 30.5) * 1.6;
            }

            // The separation never exceeds 113 km, the same limit as c_MaxDHAATDistance.
            if (fccSeparation > 113)
            {
                fccSeparation = 113;
            }

            // Negative clearance means the stations are closer than required, e.g. 80 km apart
            // with 95 km needed gives −15 km.
            fccClearance = dist - (Kilometer)fccSeparation;

            a_ExistingRadioProp.DHAATClearance = fccClearance;
            a_ExistingRadioProp.DHAATSeparation = (Kilometer)fccSeparation;

            return true;
        }
    }


}
