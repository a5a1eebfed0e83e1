/*
 * Computes Longley-Rice point-to-point path loss over a terrain profile and serves it as a
 * propagation calculator that returns field strength. Initialize copies radio, terrain and model
 * settings into fields through FullInitialize. PreCalculate can load one shared terrain matrix.
 * CalculateFieldStrength, or CalculateProfileFS for a ready profile, packs elevations into the ITM
 * array layout and calls PointToPoint, which runs Qlrps, then Qlrpfl (which ends in Lrprop), then
 * Avar. These steps pass their results through the many m_ fields rather than through return
 * values, so each call overwrites them and the call order is fixed.
 */
using System;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;

using LibPointCollections.CoordinateSystems;

using LibRasterEngine;

namespace LibPropagation
{
    /// <summary>
    /// Longley-Rice Irregular Terrain Model 1.2.2, point-to-point mode (port of the public-domain
    /// NTIA/ITS algorithm: qlrps, qlrpfl, lrprop, avar and their helpers). LongleyRiceProperties
    /// names this class as its calculator.
    /// </summary>
    public class LongleyRice122 : IPropagationCalculator
    {
        public enum PredictionModeEnum
        {
            PointToPoint = 0
        }

        /// <summary>
        /// Qlrps divides the ground impedance by zq for every value except Horizontal.
        /// </summary>
        public enum PolarizationEnum
        {
            Horizontal = 0,
            Vertical = 1
        }

        /// <summary>
        /// ITM mdvar: 12 is the mobile mode with location variability eliminated, as NTIA's
        /// point_to_point uses.
        /// </summary>
        public enum VariabilityModeEnum
        {
            /// <summary>
            /// Avar splits 12 into the tens flag m_W1, which zeroes the location spread, and m_Kdv
            /// 2, which ties the location deviate to the time deviate.
            /// </summary>
            PointToPoint = 12
        }

        /// <summary>
        /// ITM radio climate codes 1..7.
        /// </summary>
        public enum ClimateTypeEnum
        {
            /// <summary>
            /// Avar uses the code minus one as the column of its climate tables; a code outside
            /// 1..7 becomes 5 there, with error 2.
            /// </summary>
            Equatorial = 1,
            ContinentalSubtropical = 2,
            MaritimeSubtropical = 3,
            Desert = 4,
            ContinentalTemperate = 5,
            MaritimeTemperateOverLand = 6,
            MaritimeTemperateOverSea = 7
        }

        /// <summary>
        /// Used as the exponent for cube roots through Math.Pow in Lrprop, Adiff and Avar.
        /// </summary>
        private const double c_Third = 1.0 / 3.0;
        /// <summary>
        /// Base curvature for m_Gme: Qlrps divides it by m_KFactor when that is positive, and
        /// otherwise scales it by a factor that depends on refractivity.
        /// </summary>
        private const double c_Gma = 157e-9;

        // settings from FullInitialize
        private double m_FrequencyMHz;
        /// <summary>
        /// Metres; zero makes PointToPoint use the mean of the middle of the profile instead.
        /// </summary>
        private double m_SystemElevation;
        /// <summary>
        /// The three percentages become normal deviates through Qerfi in PointToPoint; 50 maps to a
        /// deviate of 0.
        /// </summary>
        private double m_TimePercent = 50;
        private double m_LocationPercent = 50;
        private double m_ConfidencePercent = 50;
        /// <summary>
        /// When zero or negative, Qlrps derives m_Gme from the refractivity; Initialize always
        /// passes zero.
        /// </summary>
        private double m_KFactor;
        /// <summary>
        /// Surface refractivity; Qlrps reduces it with the system elevation to get m_Ens.
        /// </summary>
        private double m_Refractivity = 310;
        /// <summary>
        /// Together with m_Conductivity, forms the ground impedance m_ZgndRe/m_ZgndIm in Qlrps.
        /// </summary>
        private double m_DielectricConstant = 15;
        private double m_Conductivity = 0.005;
        private PolarizationEnum m_Polarization = PolarizationEnum.Vertical;
        private VariabilityModeEnum m_VariabilityMode = VariabilityModeEnum.PointToPoint;
        private ClimateTypeEnum m_ClimateType = ClimateTypeEnum.ContinentalTemperate;

        // results of the last profile
        private int m_ErrorNumber;
        /// <summary>
        /// Set by PointToPoint from m_Dist, m_Dla, m_Dlsa and m_Dx once Lrprop has run; empty until
        /// the first profile.
        /// </summary>
        private string m_PropagationMode = "";

        // calculator state (IPropagationCalculator)
        private double m_TxHeight;
        /// <summary>
        /// Receiver height in metres above ground; Initialize replaces it with the value from the
        /// model properties.
        /// </summary>
        private double m_RxHeight = 2;
        private bool m_UseErrorCode3;
        /// <summary>
        /// PreCalculate loads no matrix when this is null or empty.
        /// </summary>
        private string m_TerrainDataSourceName;
        /// <summary>
        /// Kilometres between profile points; it sets both the point count of each profile and the
        /// resolution of the preloaded matrix.
        /// </summary>
        private double m_ProfileSpacingKm = 0.1;
        private bool m_TerrainProfileInterpolation = true;
        /// <summary>
        /// Shared through HeteroData under c_TerrainMatrix; Clone copies the reference, so clones
        /// read the same matrix.
        /// </summary>
        private RasterMatrix m_TerrainMatrix;
        /// <summary>
        /// Created on first use in CalculateFieldStrength and reused for every profile; Clone
        /// clears it so each copy builds its own.
        /// </summary>
        private TerrainProfile m_TerrainProfile;

        // ITM prop_type
        private double m_Dist, m_Wn, m_Dh, m_Ens, m_Gme, m_ZgndRe, m_ZgndIm, m_Aref;
        /// <summary>
        /// Index 0 is the transmitter and 1 the receiver: ground height, effective height, horizon
        /// distance and horizon elevation angle.
        /// </summary>
        private double[] m_Hg = new double[2], m_He = new double[2], m_Dl = new double[2], m_The = new double[2];
        /// <summary>
        /// m_Kwx holds the error severity: PointToPoint resets it to 0 for each profile, and after
        /// that it is only raised. m_Mdp is -1 in point-to-point, which stops Lrprop from replacing
        /// m_Dist.
        /// </summary>
        private int m_Kwx, m_Mdp;
        // ITM propa_type and lrprop statics
        private double m_Dlsa, m_Dx, m_Ael, m_Ak1, m_Ak2, m_Aed, m_Emd, m_Aes, m_Ems, m_Dla, m_Tha, m_Dmin, m_Xae;
        /// <summary>
        /// Smooth-earth horizon distances computed from the effective heights in Lrprop.
        /// </summary>
        private double[] m_Dls = new double[2];
        /// <summary>
        /// Mark the line-of-sight and troposcatter fits as done. The setup block in Lrprop clears
        /// both, so they are refitted for every profile.
        /// </summary>
        private bool m_Wlos, m_Wscat;
        // adiff, ascat and alos statics
        private double m_Wd1, m_Xd1, m_Afo, m_Qk, m_Aht, m_Xht;
        /// <summary>
        /// Ascat state set by its zero-distance call; m_H0s also carries the last h0 term from one
        /// call to the next.
        /// </summary>
        private double m_Ad, m_Rr, m_Etq, m_H0s;
        /// <summary>
        /// Weight between the two-ray term and the diffraction line in Alos, set by Alos(0).
        /// </summary>
        private double m_Wls;
        // ITM propv_type and avar statics
        private int m_Klim, m_Mdvar, m_Lvar, m_Kdv;
        /// <summary>
        /// Combined confidence standard deviation from the last Avar call.
        /// </summary>
        private double m_Sgc;
        /// <summary>
        /// Decoded from m_Mdvar in Avar: m_Ws drops m_Vs0 and m_W1 drops the location spread m_Sgl.
        /// </summary>
        private bool m_Ws, m_W1;
        private double m_Dexa, m_De, m_Vmd, m_Vs0, m_Sgl, m_Sgtm, m_Sgtp, m_Sgtd, m_Tgtd, m_Gm, m_Gp;
        /// <summary>
        /// Climate curve coefficients that Avar copies from its tables when m_Lvar is 5 and then
        /// passes to Curve.
        /// </summary>
        private double m_Cv1, m_Cv2, m_Yv1, m_Yv2, m_Yv3, m_Csm1, m_Csm2, m_Ysm1, m_Ysm2, m_Ysm3;
        private double m_Csp1, m_Csp2, m_Ysp1, m_Ysp2, m_Ysp3, m_Csd1, m_Zd, m_Cfm1, m_Cfm2, m_Cfm3, m_Cfp1, m_Cfp2, m_Cfp3;

        /// <summary>
        /// Fields keep their declared defaults until Initialize or FullInitialize runs, and
        /// m_FrequencyMHz stays 0 until then.
        /// </summary>
        public LongleyRice122()
        {
        }

        /// <summary>
        /// ITM error code of the last profile (0 none, 1 warning, 2 defaults used, 3 out of range, 4 impossible).
        /// </summary>
        public int ErrorNumber
        {
            // Copied from m_Kwx at the end of PointToPoint, after Avar has had its chance to raise
            // it.
            get { return m_ErrorNumber; }
        }

        /// <summary>
        /// Propagation mode of the last profile, as NTIA's point_to_point names it.
        /// </summary>
        public string PropagationMode
        {
            get { return m_PropagationMode; }
        }

        /// <summary>
        /// Sets the model parameters. Percentages are 0..100. a_SystemElevation (m) = 0 takes the
        /// mean profile elevation as point_to_point does; a_KFactor > 0 sets the effective earth
        /// curvature directly, otherwise it follows from the refractivity.
        /// </summary>
        public void FullInitialize(double a_FrequencyMHz, double a_SystemElevation, double a_TimePercent, double a_LocationPercent,
            double a_ConfidencePercent, double a_KFactor, double a_Refractivity, double a_DielectricConstant, double a_Conductivity,
            PredictionModeEnum a_PredictionMode, PolarizationEnum a_Polarization, VariabilityModeEnum a_VariabilityMode,
            ClimateTypeEnum a_ClimateType)
        {
            // Values are only stored here and are read by the next PointToPoint, so this can be
            // called between profiles with no other setup.
            m_FrequencyMHz = a_FrequencyMHz;
            m_SystemElevation = a_SystemElevation;
            m_TimePercent = a_TimePercent;
            m_LocationPercent = a_LocationPercent;
            m_ConfidencePercent = a_ConfidencePercent;
            m_KFactor = a_KFactor;
            m_Refractivity = a_Refractivity;
            m_DielectricConstant = a_DielectricConstant;
            m_Conductivity = a_Conductivity;
            m_Polarization = a_Polarization;
            m_VariabilityMode = a_VariabilityMode;
            m_ClimateType = a_ClimateType;
        }

        /// <summary>
        /// Runs one profile. a_Profile is in 1-based ITM layout ([0] unused, [1] intervals, [2]
        /// spacing, [3..] elevations in m); a_NumPoints elevations a_PointSpacing metres apart are
        /// read from [3]. Returns the basic transmission loss in dB, or a_RadiatedFS minus it when
        /// a_FieldStrength is set; NaN when a_UseErrorCode3 is set and ITM reports error 3 or more.
        /// </summary>
        public double CalculateProfileFS(int a_RadiatedFS, bool a_FieldStrength, float a_TxHeight, float a_RxHeight, float[] a_Profile,
            int a_NumPoints, int a_PointSpacing, bool a_UseErrorCode3)
        {
            // Repacks into the layout PointToPoint reads: [0] intervals, [1] spacing, [2..]
            // elevations, so a_Profile[3] becomes elev[2]. Example: 5 points give elev[0] = 4 and
            // elevations in elev[2..6].
            double[] elev = new double[a_NumPoints + 2];
            elev[0] = a_NumPoints - 1;
            elev[1] = a_PointSpacing;
            for (int i = 0; i < a_NumPoints; i++)
            {
                elev[i + 2] = a_Profile[i + 3];
            }

            // The heights given here apply to this call only; m_TxHeight and m_RxHeight stay as
            // they were.
            double loss = PointToPoint(elev, a_TxHeight, a_RxHeight);
            // m_ErrorNumber was just set by PointToPoint from this profile's range checks.
            if (a_UseErrorCode3 && m_ErrorNumber >= 3)
            {
                return double.NaN;
            }

            // Example: with a_FieldStrength set, a radiated 100 and a loss of 140 dB give -40.
            return a_FieldStrength ? a_RadiatedFS - loss : loss;
        }

        #region IPropagationCalculator Members

        /// <summary>
        /// Missing model properties or a missing terrain descriptor fall back to freshly
        /// constructed defaults.
        /// </summary>
        public void Initialize(IPropagationDescriptor a_PropagationDescriptor)
        {
            LongleyRiceProperties properties = a_PropagationDescriptor.PropagationModelProperties as LongleyRiceProperties;
            if (properties == null)
            {
                properties = new LongleyRiceProperties();
            }

            PropagationTerrainDescriptor terrainDescriptor = a_PropagationDescriptor.PropagationTerrainDescriptor;
            if (terrainDescriptor == null)
            {
                terrainDescriptor = new PropagationTerrainDescriptor();
            }

            // These terrain settings are kept for PreCalculate and CalculateFieldStrength.
            m_TerrainDataSourceName = terrainDescriptor.TerrainDataSourceName;
            m_ProfileSpacingKm = terrainDescriptor.TerrainProfileSpacing.Value;
            m_TerrainProfileInterpolation = terrainDescriptor.TerrainProfileInterpolation;

            LibRadioEngineering.Interfaces.IRadio radio = a_PropagationDescriptor.Radio;
            // Transmitter height comes from the radio and receiver height from the model
            // properties; both go into every profile.
            m_TxHeight = radio.AntennaHeightAGL.Value;
            m_RxHeight = properties.ReceiverHeight.Value;
            m_UseErrorCode3 = properties.UseErrorCode3;

            // ITM curves the earth itself, so the profile is taken without k-factor bulge
            FullInitialize(radio.Frequency.Value, 0, properties.TimeVariability, properties.LocationVariability,
                properties.Confidence, 0, properties.Refractivity, properties.DielectricConstant, properties.Conductivity,
                PredictionModeEnum.PointToPoint, properties.Polarization, properties.VariabilityMode, properties.ClimateType);
        }

        /// <summary>
        /// Loads one terrain matrix over the area extent and the radio (shared as "TerrainMatrix").
        /// Without an extent each profile loads its own terrain.
        /// </summary>
        public bool PreCalculate(IPropagationDescriptor a_PropagationDescriptor, HeteroData a_HeteroParameters)
        {
            // A matrix already stored under this key by another calculator is reused as it is, so
            // only the first caller loads terrain.
            m_TerrainMatrix = a_HeteroParameters.GetData(PropagationParameterNames.c_TerrainMatrix) as RasterMatrix;
            if (m_TerrainMatrix != null || a_PropagationDescriptor.AreaExtent == null || string.IsNullOrEmpty(m_TerrainDataSourceName))
            {
                return true;
            }

            LatLonBoundingBox box = a_PropagationDescriptor.AreaExtent.GetBoundingBox();
            box = box.Expand(a_PropagationDescriptor.Radio.LocationLatLon);

            // 60% of the profile spacing, between the group's best resolution and 0.1 degree, at most 5000 points a side
            double resolution = GeoCalc.GetResolution((Meter)(m_ProfileSpacingKm * 1000.0), GeoCalcMethodEnum.Ellipsoid).Value * 0.6;
            // Example: a computed 0.0005 degree with a best group resolution of 0.00083 becomes
            // 0.00083, and anything above 0.1 becomes 0.1.
            resolution = Math.Min(Math.Max(resolution, RasterTerrain.Instance.GetBestGroupResolutionInDeg(m_TerrainDataSourceName)), 0.1);
            // Example: a box 20 degrees wide forces at least 0.004 degree, which keeps the matrix
            // at or under 5000 cells a side.
            resolution = Math.Max(resolution, Math.Max(box.Width, box.Height) / 5000.0);

            RasterMatrix terrainMatrix = RasterCompatibilityHelper.LoadMatrix(m_TerrainDataSourceName, new LatLonCoordinateSystem(box, resolution));
            // On failure this logs an error, leaves m_TerrainMatrix null and returns false.
            if (terrainMatrix == null || terrainMatrix.Matrix == null)
            {
                Log.Error("Cannot load terrain " + m_TerrainDataSourceName + " for Longley Rice");
                return false;
            }

            m_TerrainMatrix = terrainMatrix;
            // Publishes the matrix so other calculators sharing these parameters skip the load.
            a_HeteroParameters.SetData(PropagationParameterNames.c_TerrainMatrix, terrainMatrix);
            return true;
        }

        /// <summary>
        /// Takes the terrain profile from the transmitter to the target and returns
        /// a_RadiatedFS minus the ITM loss; NaN where terrain is missing.
        /// </summary>
        public double CalculateFieldStrength(double a_RadiatedFS, LatLon a_TxPoint, LatLon a_TargetPoint, Degree a_BearingAngleToTargetPoint,
            Kilometer a_DistanceInKm, HeteroData a_HeteroParameters)
        {
            // One profile buffer per instance, reused across calls.
            if (m_TerrainProfile == null)
            {
                m_TerrainProfile = new TerrainProfile(2048, 10, false, GeoCalcMethodEnum.Ellipsoid, 0.0);
            }

            // The preloaded matrix is used only when both ends lie inside its extent; otherwise
            // terrain is extracted from the data source for this profile alone.
            if (m_TerrainMatrix != null && m_TerrainMatrix.CoordinateSystem.Extent.Contains(a_TxPoint) &&
                m_TerrainMatrix.CoordinateSystem.Extent.Contains(a_TargetPoint))
            {
                // Example: 12.34 km at 0.1 km spacing gives (int)123.4 + 1 = 124 points; very
                // short paths still get 2.
                int numPoints = Math.Max(2, (int)(a_DistanceInKm.Value / m_ProfileSpacingKm) + 1);
                m_TerrainMatrix.GetTerrainProfileData(a_TxPoint, a_TargetPoint, numPoints, GeoCalcMethodEnum.Ellipsoid,
                    m_TerrainProfile, m_TerrainProfileInterpolation, 0, 0.0);
            }
            else if (!m_TerrainProfile.ExtractTerrainProfile(a_TxPoint, a_TargetPoint, (Meter)(m_ProfileSpacingKm * 1000.0), 0.0, false,
                m_TerrainDataSourceName, GeoCalcMethodEnum.Ellipsoid))
            {
                return double.NaN;
            }

            int count = m_TerrainProfile.NumTerrainPoints;
            if (count < 2)
            {
                return double.NaN;
            }

            // ITM profile: intervals, spacing in m, elevations
            double[] elev = new double[count + 2];
            elev[0] = count - 1;
            // Spacing is the given distance divided by the intervals, so the ITM path length
            // elev[0]*elev[1] equals a_DistanceInKm. Example: 10 km over 100 intervals gives 100
            // m.
            elev[1] = a_DistanceInKm.Value * 1000.0 / (count - 1);
            float[] data = m_TerrainProfile.ProfileData;
            int first = m_TerrainProfile.FirstTerrainPointIndex;
            for (int i = 0; i < count; i++)
            {
                // A single missing sample voids the whole profile, because every elevation feeds
                // the horizon scan and the fits.
                if (float.IsNaN(data[first + i]))
                {
                    return double.NaN;
                }
                elev[i + 2] = data[first + i];
            }

            // Uses the heights stored by Initialize, unlike CalculateProfileFS.
            double loss = PointToPoint(elev, m_TxHeight, m_RxHeight);
            if (m_UseErrorCode3 && m_ErrorNumber >= 3)
            {
                return double.NaN;
            }

            return a_RadiatedFS - loss;
        }

        public void PostCalculate(object a_ObjectToPostCalculate, PropagationMatrixDescriptor a_PropagationMatrixDescriptor, HeteroData a_HeteroParameters)
        {
        }

        /// <summary>
        /// MemberwiseClone would leave the per-profile arrays shared, so each gets new ones.
        /// Scalars are copied by value and the terrain matrix reference stays shared.
        /// </summary>
        public object Clone()
        {
            LongleyRice122 clone = (LongleyRice122)MemberwiseClone();
            clone.m_Hg = new double[2];
            clone.m_He = new double[2];
            clone.m_Dl = new double[2];
            clone.m_The = new double[2];
            clone.m_Dls = new double[2];
            clone.m_TerrainProfile = null;
            return clone;
        }

        #endregion

        #region ITM point to point

        /// <summary>
        /// NTIA point_to_point: a_Elev[0] = intervals, a_Elev[1] = spacing (m), then elevations.
        /// Returns the basic transmission loss (dB); sets the error number and mode.
        /// </summary>
        private double PointToPoint(double[] a_Elev, double a_TxHeight, double a_RxHeight)
        {
            // Resets the per-profile state: error 0, m_Lvar 5 so that Avar reloads every
            // climate-dependent value, and m_Mdp -1 for point-to-point.
            m_Hg[0] = a_TxHeight;
            m_Hg[1] = a_RxHeight;
            m_Klim = (int)m_ClimateType;
            m_Kwx = 0;
            m_Lvar = 5;
            m_Mdp = -1;
            // Example: 50% gives a deviate of 0, and 10% gives about 1.28.
            double zc = Qerfi(m_ConfidencePercent / 100.0);
            double zt = Qerfi(m_TimePercent / 100.0);
            double zl = Qerfi(m_LocationPercent / 100.0);

            double zsys = m_SystemElevation;
            if (zsys == 0)
            {
                // Averages the middle of the profile. Example: 100 intervals give ja 13 and jb 93,
                // so the loop sums a_Elev[12..92], the 81 elevations from point 10 to point 90.
                int np = (int)a_Elev[0];
                int ja = (int)(3.0 + 0.1 * a_Elev[0]);
                int jb = np - ja + 6;
                for (int i = ja - 1; i < jb; ++i)
                {
                    zsys += a_Elev[i];
                }
                zsys /= (jb - ja + 1);
            }

            // Qlrps must come first: Hzns and the horizon formulas in Qlrpfl use m_Gme, and Lrprop
            // uses m_Wn and the ground impedance.
            Qlrps(m_FrequencyMHz, zsys, m_Refractivity, m_Polarization, m_DielectricConstant, m_Conductivity);
            Qlrpfl(a_Elev, m_Klim, (int)m_VariabilityMode);

            // Free-space loss in dB from MHz and km; Avar supplies the excess over it. Example:
            // 100 MHz at 10 km gives 32.45 + 40 + 20 = 92.45.
            double fs = 32.45 + 20.0 * Math.Log10(m_FrequencyMHz) + 20.0 * Math.Log10(m_Dist / 1000.0);
            double q = m_Dist - m_Dla;
            // Compared in truncated metres: a path at least a metre shorter than the summed
            // horizons is line of sight, one within a metre is single horizon, and a longer one is
            // double horizon.
            if ((int)q < 0)
            {
                m_PropagationMode = "Line-Of-Sight Mode";
            }
            else
            {
                m_PropagationMode = (int)q == 0 ? "Single Horizon" : "Double Horizon";
                // Diffraction holds up to the larger of the smooth-earth horizon sum and the
                // crossover distance m_Dx found by the scatter fit in Lrprop.
                if (m_Dist <= m_Dlsa || m_Dist <= m_Dx)
                {
                    m_PropagationMode += ", Diffraction Dominant";
                }
                else
                {
                    m_PropagationMode += ", Troposcatter Dominant";
                }
            }

            // Avar reads m_Aref from Lrprop and can still raise m_Kwx, so the error is copied only
            // after it runs.
            double loss = Avar(zt, zl, zc) + fs;
            m_ErrorNumber = m_Kwx;
            return loss;
        }

        /// <summary>
        /// Sets m_Wn (frequency divided by 47.7), refractivity m_Ens, curvature m_Gme and the
        /// ground impedance that Lrprop, Adiff and Alos read.
        /// </summary>
        private void Qlrps(double a_FrequencyMHz, double a_SystemElevation, double a_Refractivity, PolarizationEnum a_Polarization,
            double a_DielectricConstant, double a_Conductivity)
        {
            m_Wn = a_FrequencyMHz / 47.7;
            m_Ens = a_Refractivity;
            if (a_SystemElevation != 0.0)
            {
                // Example: at 946 m the refractivity is scaled by exp(-0.1), about 0.905.
                m_Ens *= Math.Exp(-a_SystemElevation / 9460.0);
            }
            m_Gme = m_KFactor > 0 ? c_Gma / m_KFactor : c_Gma * (1.0 - 0.04665 * Math.Exp(m_Ens / 179.3));

            // ground impedance: sqrt(zq - 1), divided by zq for vertical polarization
            double zqRe = a_DielectricConstant;
            // The imaginary part of zq divides the scaled conductivity by m_Wn, so it shrinks as
            // frequency rises.
            double zqIm = 376.62 * a_Conductivity / m_Wn;
            ComplexSqrt(zqRe - 1.0, zqIm, out m_ZgndRe, out m_ZgndIm);
            // Lrprop sets error 4 unless the real part of the result stays above the magnitude of
            // the imaginary part.
            if (a_Polarization != PolarizationEnum.Horizontal)
            {
                ComplexDivide(m_ZgndRe, m_ZgndIm, zqRe, zqIm, out m_ZgndRe, out m_ZgndIm);
            }
        }

        /// <summary>
        /// Turns the profile into path geometry: length, horizons, irregularity m_Dh, effective
        /// heights and angles. It then runs Lrprop to get m_Aref.
        /// </summary>
        private void Qlrpfl(double[] a_Pfl, int a_Klim, int a_Mdvar)
        {
            double[] xl = new double[2];
            double q, za, zb;

            // Path length in metres is intervals times spacing.
            m_Dist = a_Pfl[0] * a_Pfl[1];
            int np = (int)a_Pfl[0];
            // Hzns needs m_Dist and m_Hg set beforehand.
            Hzns(a_Pfl);
            for (int j = 0; j < 2; j++)
            {
                // Trims each end by 15 antenna heights or a tenth of the horizon distance,
                // whichever is smaller. Example: hg 10 m and a 2 km horizon give 150 m against 200
                // m, so 150 m.
                xl[j] = Math.Min(15.0 * m_Hg[j], 0.1 * m_Dl[j]);
            }
            // Turns the receiver-end trim into a position measured from the transmitter.
            xl[1] = m_Dist - xl[1];
            m_Dh = D1thx(a_Pfl, xl[0], xl[1]);

            // When the summed horizons exceed 1.5 path lengths, the path is treated as line of
            // sight and one line is fitted over the whole trimmed span; otherwise each terminal
            // gets its own fit over its foreground.
            if (m_Dl[0] + m_Dl[1] > 1.5 * m_Dist)
            {
                Z1sq1(a_Pfl, xl[0], xl[1], out za, out zb);
                // Effective height adds how far the terminal's ground stands above the fitted
                // line; ground below the line adds nothing.
                m_He[0] = m_Hg[0] + Dim(a_Pfl[2], za);
                m_He[1] = m_Hg[1] + Dim(a_Pfl[np + 2], zb);
                for (int j = 0; j < 2; j++)
                {
                    m_Dl[j] = Math.Sqrt(2.0 * m_He[j] / m_Gme) * Math.Exp(-0.07 * Math.Sqrt(m_Dh / Math.Max(m_He[j], 5.0)));
                }
                q = m_Dl[0] + m_Dl[1];
                // If the smooth-earth horizons still fall short of the path, both heights are
                // scaled by (dist/q)^2 so that the horizons reach it. Example: horizons summing to
                // half the path multiply both heights by 4.
                if (q <= m_Dist)
                {
                    q = Math.Pow(m_Dist / q, 2.0);
                    for (int j = 0; j < 2; j++)
                    {
                        m_He[j] *= q;
                        m_Dl[j] = Math.Sqrt(2.0 * m_He[j] / m_Gme) * Math.Exp(-0.07 * Math.Sqrt(m_Dh / Math.Max(m_He[j], 5.0)));
                    }
                }
                for (int j = 0; j < 2; j++)
                {
                    q = Math.Sqrt(2.0 * m_He[j] / m_Gme);
                    m_The[j] = (0.65 * m_Dh * (q / m_Dl[j] - 1.0) - 2.0 * m_He[j]) / q;
                }
            }
            else
            {
                // Fits from the trimmed start to 90% of each horizon; the end of each fit that is
                // not needed goes into q and is discarded.
                Z1sq1(a_Pfl, xl[0], 0.9 * m_Dl[0], out za, out q);
                Z1sq1(a_Pfl, m_Dist - 0.9 * m_Dl[1], xl[1], out q, out zb);
                m_He[0] = m_Hg[0] + Dim(a_Pfl[2], za);
                m_He[1] = m_Hg[1] + Dim(a_Pfl[np + 2], zb);
            }

            // m_Lvar only grows here, and a positive climate sets it to 5, so Avar rebuilds its
            // tables.
            m_Mdp = -1;
            m_Lvar = Math.Max(m_Lvar, 3);
            if (a_Mdvar >= 0)
            {
                m_Mdvar = a_Mdvar;
                m_Lvar = Math.Max(m_Lvar, 4);
            }
            if (a_Klim > 0)
            {
                m_Klim = a_Klim;
                m_Lvar = 5;
            }
            Lrprop(0.0);
        }

        /// <summary>
        /// Computes the reference attenuation m_Aref at m_Dist. Setup fits a diffraction line, then
        /// either a line-of-sight curve or a troposcatter line is fitted and evaluated.
        /// </summary>
        private void Lrprop(double a_D)
        {
            double a0, a1, a2, a3, a4, a5, a6, d0, d1, d2, d3, d4, d5, d6, q;
            bool wq;

            // Setup block; in point-to-point m_Mdp is -1, so it runs for every profile.
            if (m_Mdp != 0)
            {
                for (int j = 0; j < 2; j++)
                {
                    m_Dls[j] = Math.Sqrt(2.0 * m_He[j] / m_Gme);
                }
                m_Dlsa = m_Dls[0] + m_Dls[1];
                m_Dla = m_Dl[0] + m_Dl[1];
                // The summed horizon angle is not allowed below -m_Dla*m_Gme.
                m_Tha = Math.Max(m_The[0] + m_The[1], -m_Dla * m_Gme);
                m_Wlos = false;
                m_Wscat = false;
                // Soft limits on frequency and heights raise the error to 1, geometry out of range
                // raises it to 3, and hard limits set 4.
                if (m_Wn < 0.838 || m_Wn > 210.0)
                {
                    m_Kwx = Math.Max(m_Kwx, 1);
                }
                for (int j = 0; j < 2; j++)
                {
                    if (m_Hg[j] < 1.0 || m_Hg[j] > 1000.0)
                    {
                        m_Kwx = Math.Max(m_Kwx, 1);
                    }
                }
                for (int j = 0; j < 2; j++)
                {
                    if (Math.Abs(m_The[j]) > 200e-3 || m_Dl[j] < 0.1 * m_Dls[j] || m_Dl[j] > 3.0 * m_Dls[j])
                    {
                        m_Kwx = Math.Max(m_Kwx, 3);
                    }
                }
                if (m_Ens < 250.0 || m_Ens > 400.0 || m_Gme < 75e-9 || m_Gme > 250e-9 || m_ZgndRe <= Math.Abs(m_ZgndIm) ||
                    m_Wn < 0.419 || m_Wn > 420.0)
                {
                    m_Kwx = 4;
                }
                for (int j = 0; j < 2; j++)
                {
                    if (m_Hg[j] < 0.5 || m_Hg[j] > 3000.0)
                    {
                        m_Kwx = 4;
                    }
                }
                m_Dmin = Math.Abs(m_He[0] - m_He[1]) / 200e-3;
                // Adiff(0) must run before the other Adiff calls, which read the statics it sets.
                q = Adiff(0.0);
                m_Xae = Math.Pow(m_Wn * Math.Pow(m_Gme, 2.0), -c_Third);
                // Two diffraction points give a straight line with slope m_Emd and intercept
                // m_Aed. d3 is at least m_Dlsa, and d4 lies 2.7574 m_Xae beyond it.
                d3 = Math.Max(m_Dlsa, 1.3787 * m_Xae + m_Dla);
                d4 = d3 + 2.7574 * m_Xae;
                a3 = Adiff(d3);
                a4 = Adiff(d4);
                m_Emd = (a4 - a3) / (d4 - d3);
                m_Aed = a3 - m_Emd * d3;
            }

            // With m_Mdp at -1 this block is skipped, so m_Dist keeps the profile length and a_D
            // is not read.
            if (m_Mdp >= 0)
            {
                m_Mdp = 0;
                m_Dist = a_D;
            }

            if (m_Dist > 0.0)
            {
                // Paths over 1000 km give a warning, paths under m_Dmin give 3, and paths under 1
                // km or over 2000 km give 4.
                if (m_Dist > 1000e3)
                {
                    m_Kwx = Math.Max(m_Kwx, 1);
                }
                if (m_Dist < m_Dmin)
                {
                    m_Kwx = Math.Max(m_Kwx, 3);
                }
                if (m_Dist < 1e3 || m_Dist > 2000e3)
                {
                    m_Kwx = 4;
                }
            }

            // Within the smooth-earth horizons, fits a + k1 d + k2 ln d through three points d0 <
            // d1 < d2 = m_Dlsa, with d2 taken on the diffraction line.
            if (m_Dist < m_Dlsa)
            {
                if (!m_Wlos)
                {
                    // line-of-sight coefficients
                    q = Alos(0.0);
                    d2 = m_Dlsa;
                    a2 = m_Aed + d2 * m_Emd;
                    d0 = 1.908 * m_Wn * m_He[0] * m_He[1];
                    // A non-negative diffraction intercept caps d0 at half of m_Dla and places d1
                    // a quarter of the way from d0 to m_Dla. Otherwise d1 is where the diffraction
                    // line crosses zero, but at least a quarter of m_Dla.
                    if (m_Aed >= 0.0)
                    {
                        d0 = Math.Min(d0, 0.5 * m_Dla);
                        d1 = d0 + 0.25 * (m_Dla - d0);
                    }
                    else
                    {
                        d1 = Math.Max(-m_Aed / m_Emd, 0.25 * m_Dla);
                    }
                    a1 = Alos(d1);
                    wq = false;
                    if (d0 < d1)
                    {
                        a0 = Alos(d0);
                        q = Math.Log(d2 / d0);
                        // k2 comes from the three points and is kept non-negative. If k1 would
                        // turn out negative, k1 is set to zero and k2 is refitted from d0 and d2
                        // alone.
                        m_Ak2 = Math.Max(0.0, ((d2 - d0) * (a1 - a0) - (d1 - d0) * (a2 - a0)) / ((d2 - d0) * Math.Log(d1 / d0) - (d1 - d0) * q));
                        wq = m_Aed >= 0.0 || m_Ak2 > 0.0;
                        if (wq)
                        {
                            m_Ak1 = (a2 - a0 - m_Ak2 * q) / (d2 - d0);
                            if (m_Ak1 < 0.0)
                            {
                                m_Ak1 = 0.0;
                                m_Ak2 = Dim(a2, a0) / q;
                                if (m_Ak2 == 0.0)
                                {
                                    m_Ak1 = m_Emd;
                                }
                            }
                        }
                    }
                    // Fallback: a straight line through d1 and d2, or the diffraction slope if
                    // that line would not rise.
                    if (!wq)
                    {
                        m_Ak1 = (a2 - a1) / (d2 - d1);
                        m_Ak2 = 0.0;
                        if (m_Ak1 <= 0.0)
                        {
                            m_Ak1 = m_Emd;
                        }
                    }
                    // The intercept is chosen so the curve passes through a2 at d2, joining the
                    // diffraction line at the horizon.
                    m_Ael = a2 - m_Ak1 * d2 - m_Ak2 * Math.Log(d2);
                    m_Wlos = true;
                }
                if (m_Dist > 0.0)
                {
                    m_Aref = m_Ael + m_Ak1 * m_Dist + m_Ak2 * Math.Log(m_Dist);
                }
            }

            // Beyond the horizons, or at zero distance, scatter is considered. When Ascat signals
            // no scatter, the diffraction line is used throughout, with m_Dx at 10,000 km.
            if (m_Dist <= 0.0 || m_Dist >= m_Dlsa)
            {
                if (!m_Wscat)
                {
                    // troposcatter coefficients
                    q = Ascat(0.0);
                    d5 = m_Dla + 200e3;
                    d6 = d5 + 200e3;
                    // d6 is evaluated before d5; Ascat carries h0 between calls in m_H0s, so the
                    // order can change a5.
                    a6 = Ascat(d6);
                    a5 = Ascat(d5);
                    if (a5 < 1000.0)
                    {
                        m_Ems = (a6 - a5) / 200e3;
                        // m_Dx is where the scatter line crosses the diffraction line, but never
                        // before m_Dlsa or the bound based on m_Xae.
                        m_Dx = Math.Max(m_Dlsa, Math.Max(m_Dla + 0.3 * m_Xae * Math.Log(47.7 * m_Wn), (a5 - m_Aed - m_Ems * d5) / (m_Emd - m_Ems)));
                        // The scatter intercept is chosen so that both lines meet at m_Dx.
                        m_Aes = (m_Emd - m_Ems) * m_Dx + m_Aed;
                    }
                    else
                    {
                        m_Ems = m_Emd;
                        m_Aes = m_Aed;
                        m_Dx = 10.0e6;
                    }
                    m_Wscat = true;
                }
                if (m_Dist > m_Dx)
                {
                    m_Aref = m_Aes + m_Ems * m_Dist;
                }
                else
                {
                    m_Aref = m_Aed + m_Emd * m_Dist;
                }
            }

            // A negative reference attenuation is floored at 0 dB.
            m_Aref = Math.Max(m_Aref, 0.0);
        }

        /// <summary>
        /// a_D 0 prepares the statics. Any other distance returns diffraction attenuation that
        /// mixes a knife-edge term with a rounded-earth term.
        /// </summary>
        private double Adiff(double a_D)
        {
            double a, q, pk, ds, th, wa, ar, wd, adiffv;

            if (a_D == 0)
            {
                q = m_Hg[0] * m_Hg[1];
                // m_Qk first holds the excess of the effective-height product for m_Wd1 and is
                // then overwritten with 1/|zgnd| below, so the order matters.
                m_Qk = m_He[0] * m_He[1] - q;
                if (m_Mdp < 0)
                {
                    // In point-to-point (m_Mdp < 0), 10 is added to the denominator.
                    q += 10.0;
                }
                m_Wd1 = Math.Sqrt(1.0 + m_Qk / q);
                m_Xd1 = m_Dla + m_Tha / m_Gme;
                q = (1.0 - 0.8 * Math.Exp(-m_Dlsa / 50e3)) * m_Dh;
                q *= 0.78 * Math.Exp(-Math.Pow(q / 16.0, 0.25));
                m_Afo = Math.Min(15.0, 2.171 * Math.Log(1.0 + 4.77e-4 * m_Hg[0] * m_Hg[1] * m_Wn * q));
                m_Qk = 1.0 / Math.Sqrt(m_ZgndRe * m_ZgndRe + m_ZgndIm * m_ZgndIm);
                m_Aht = 20.0;
                m_Xht = 0.0;
                // Per-terminal rounded-earth terms, accumulated into m_Xht and into m_Aht starting
                // from 20.
                for (int j = 0; j < 2; ++j)
                {
                    a = 0.5 * Math.Pow(m_Dl[j], 2.0) / m_He[j];
                    wa = Math.Pow(a * m_Wn, c_Third);
                    pk = m_Qk / wa;
                    q = (1.607 - pk) * 151.0 * wa * m_Dl[j] / a;
                    m_Xht += q;
                    m_Aht += Fht(q, pk);
                }
                adiffv = 0.0;
            }
            else
            {
                th = m_Tha + a_D * m_Gme;
                ds = a_D - m_Dla;
                q = 0.0795775 * m_Wn * ds * Math.Pow(th, 2.0);
                // Two knife edges, one at each horizon, each taking its share of the path beyond
                // m_Dla.
                adiffv = Aknfe(q * m_Dl[0] / (ds + m_Dl[0])) + Aknfe(q * m_Dl[1] / (ds + m_Dl[1]));
                a = ds / th;
                wa = Math.Pow(a * m_Wn, c_Third);
                pk = m_Qk / wa;
                q = (1.607 - pk) * 151.0 * wa * th + m_Xht;
                ar = 0.05751 * q - 4.343 * Math.Log(q) - m_Aht;
                q = (m_Wd1 + m_Xd1 / a_D) * Math.Min(((1.0 - 0.8 * Math.Exp(-a_D / 50e3)) * m_Dh * m_Wn), 6283.2);
                // Weight between the rounded-earth and knife-edge terms. Example: q 0 gives wd 1,
                // all rounded earth; q 630 (25.1 squared) gives 0.5.
                wd = 25.1 / (25.1 + Math.Sqrt(q));
                adiffv = ar * wd + (1.0 - wd) * adiffv + m_Afo;
            }
            return adiffv;
        }

        /// <summary>
        /// a_D 0 sets the statics and returns 0. Otherwise returns scatter attenuation at a_D, or
        /// 1001 as a signal that there is no scatter.
        /// </summary>
        private double Ascat(double a_D)
        {
            double h0, r1, r2, z0, ss, et, ett, th, q;

            if (a_D == 0.0)
            {
                // m_Ad is the difference of the horizon distances made non-negative, with m_Rr
                // inverted to match.
                m_Ad = m_Dl[0] - m_Dl[1];
                m_Rr = m_He[1] / m_He[0];
                if (m_Ad < 0.0)
                {
                    m_Ad = -m_Ad;
                    m_Rr = 1.0 / m_Rr;
                }
                m_Etq = (5.67e-6 * m_Ens - 2.32e-3) * m_Ens + 0.031;
                // -15 marks that no h0 is carried over, so the next call computes one.
                m_H0s = -15.0;
                return 0.0;
            }

            if (m_H0s > 15.0)
            {
                h0 = m_H0s;
            }
            else
            {
                th = m_The[0] + m_The[1] + a_D * m_Gme;
                r2 = 2.0 * m_Wn * th;
                r1 = r2 * m_He[0];
                r2 *= m_He[1];
                // When both terms are under 0.2 the result is 1001; Lrprop reads 1000 or more as
                // no scatter.
                if (r1 < 0.2 && r2 < 0.2)
                {
                    return 1001.0;
                }
                ss = (a_D - m_Ad) / (a_D + m_Ad);
                q = m_Rr / ss;
                // ss is kept at 0.1 or more and q within 0.1..10, so the logarithms below stay
                // finite.
                ss = Math.Max(0.1, ss);
                q = Math.Min(Math.Max(0.1, q), 10.0);
                z0 = (a_D - m_Ad) * (a_D + m_Ad) * th * 0.25 / a_D;
                et = (m_Etq * Math.Exp(-Math.Pow(Math.Min(1.7, z0 / 8.0e3), 6.0)) + 1.0) * z0 / 1.7556e3;
                ett = Math.Max(et, 1.0);
                h0 = (H0f(r1, ett) + H0f(r2, ett)) * 0.5;
                h0 += Math.Min(h0, (1.38 - Math.Log(ett)) * Math.Log(ss) * Math.Log(q) * 0.49);
                // h0 is floored at 0.
                h0 = Dim(h0, 0.0);
                // For et below 1, h0 is blended toward a two-path term in proportion to 1 - et.
                if (et < 1.0)
                {
                    h0 = et * h0 + (1.0 - et) * 4.343 * Math.Log(Math.Pow((1.0 + 1.4142 / r1) * (1.0 + 1.4142 / r2), 2.0) * (r1 + r2) / (r1 + r2 + 2.8284));
                }
                // A value above 15 is replaced by the previous h0 when that one is non-negative.
                if (h0 > 15.0 && m_H0s >= 0.0)
                {
                    h0 = m_H0s;
                }
            }
            // Stored for the next call, which reuses it directly if it exceeds 15.
            m_H0s = h0;
            th = m_Tha + a_D * m_Gme;
            return Ahd(th * a_D) + 4.343 * Math.Log(47.7 * m_Wn * Math.Pow(th, 4.0)) - 0.1 * (m_Ens - 301.0) * Math.Exp(-th * a_D / 40e3) + h0;
        }

        /// <summary>
        /// a_D 0 sets m_Wls. Any other distance returns line-of-sight attenuation that blends a
        /// two-ray term with the diffraction line by m_Wls.
        /// </summary>
        private double Alos(double a_D)
        {
            if (a_D == 0.0)
            {
                // A larger product of m_Wn and m_Dh lowers m_Wls and moves the result toward the
                // diffraction line.
                m_Wls = 0.021 / (0.021 + m_Wn * m_Dh / Math.Max(10e3, m_Dlsa));
                return 0.0;
            }

            double q = (1.0 - 0.8 * Math.Exp(-a_D / 50e3)) * m_Dh;
            double s = 0.78 * q * Math.Exp(-Math.Pow(q / 16.0, 0.25));
            q = m_He[0] + m_He[1];
            // sps is the combined effective height over the length of the hypotenuse with side
            // a_D.
            double sps = q / Math.Sqrt(a_D * a_D + q * q);

            // reflection coefficient r = (sps - zgnd) / (sps + zgnd) * exp(-min(10, wn s sps))
            double rRe, rIm;
            ComplexDivide(sps - m_ZgndRe, -m_ZgndIm, sps + m_ZgndRe, m_ZgndIm, out rRe, out rIm);
            double f = Math.Exp(-Math.Min(10.0, m_Wn * s * sps));
            rRe *= f;
            rIm *= f;
            q = rRe * rRe + rIm * rIm;
            // A reflection magnitude squared below 0.25 or below sps is rescaled so that it equals
            // sps.
            if (q < 0.25 || q < sps)
            {
                f = Math.Sqrt(sps / q);
                rRe *= f;
                rIm *= f;
            }
            double alosv = m_Emd * a_D + m_Aed;
            q = m_Wn * m_He[0] * m_He[1] * 2.0 / a_D;
            // Beyond 1.57 the phase approaches 3.14 instead of growing without bound; at 1.57 both
            // forms give 1.57.
            if (q > 1.57)
            {
                q = 3.14 - 2.4649 / q;
            }
            double sRe = Math.Cos(q) + rRe;
            double sIm = -Math.Sin(q) + rIm;
            // Example: with m_Wls 1 the result is the two-ray term alone, and with 0 it is alosv.
            return (-4.343 * Math.Log(sRe * sRe + sIm * sIm) - alosv) * m_Wls + alosv;
        }

        /// <summary>
        /// Adds variability to m_Aref for the time, location and confidence deviates and returns
        /// the excess loss in dB. The setup is kept in fields and redone only to the depth that
        /// m_Lvar asks for.
        /// </summary>
        private double Avar(double a_Zzt, double a_Zzl, double a_Zzc)
        {
            // Climate tables; the column is m_Klim minus one.
            double[] bv1 = { -9.67, -0.62, 1.26, -9.21, -0.62, -0.39, 3.15 };
            double[] bv2 = { 12.7, 9.19, 15.5, 9.05, 9.19, 2.86, 857.9 };
            double[] xv1 = { 144.9e3, 228.9e3, 262.6e3, 84.1e3, 228.9e3, 141.7e3, 2222.0e3 };
            double[] xv2 = { 190.3e3, 205.2e3, 185.2e3, 101.1e3, 205.2e3, 315.9e3, 164.8e3 };
            double[] xv3 = { 133.8e3, 143.6e3, 99.8e3, 98.6e3, 143.6e3, 167.4e3, 116.3e3 };
            double[] bsm1 = { 2.13, 2.66, 6.11, 1.98, 2.68, 6.86, 8.51 };
            double[] bsm2 = { 159.5, 7.67, 6.65, 13.11, 7.16, 10.38, 169.8 };
            double[] xsm1 = { 762.2e3, 100.4e3, 138.2e3, 139.1e3, 93.7e3, 187.8e3, 609.8e3 };
            double[] xsm2 = { 123.6e3, 172.5e3, 242.2e3, 132.7e3, 186.8e3, 169.6e3, 119.9e3 };
            double[] xsm3 = { 94.5e3, 136.4e3, 178.6e3, 193.5e3, 133.5e3, 108.9e3, 106.6e3 };
            double[] bsp1 = { 2.11, 6.87, 10.08, 3.68, 4.75, 8.58, 8.43 };
            double[] bsp2 = { 102.3, 15.53, 9.60, 159.3, 8.12, 13.97, 8.19 };
            double[] xsp1 = { 636.9e3, 138.7e3, 165.3e3, 464.4e3, 93.2e3, 216.0e3, 136.2e3 };
            double[] xsp2 = { 134.8e3, 143.7e3, 225.7e3, 93.1e3, 135.9e3, 152.0e3, 188.5e3 };
            double[] xsp3 = { 95.6e3, 98.6e3, 129.7e3, 94.2e3, 113.4e3, 122.7e3, 122.9e3 };
            double[] bsd1 = { 1.224, 0.801, 1.380, 1.000, 1.224, 1.518, 1.518 };
            double[] bzd1 = { 1.282, 2.161, 1.282, 20.0, 1.282, 1.282, 1.282 };
            double[] bfm1 = { 1.0, 1.0, 1.0, 1.0, 0.92, 1.0, 1.0 };
            double[] bfm2 = { 0.0, 0.0, 0.0, 0.0, 0.25, 0.0, 0.0 };
            double[] bfm3 = { 0.0, 0.0, 0.0, 0.0, 1.77, 0.0, 0.0 };
            double[] bfp1 = { 1.0, 0.93, 1.0, 0.93, 0.93, 1.0, 1.0 };
            double[] bfp2 = { 0.0, 0.31, 0.0, 0.19, 0.31, 0.0, 0.0 };
            double[] bfp3 = { 0.0, 2.00, 0.0, 1.79, 2.00, 0.0, 0.0 };
            const double rt = 7.8, rl = 24.0;
            double q, vs, zt, zl, zc, sgt, yr, avarv;

            // lvar tells how much of the setup is still valid (5 = all, 1 = distance only)
            if (m_Lvar > 0)
            {
                if (m_Lvar >= 5)
                {
                    if (m_Klim <= 0 || m_Klim > 7)
                    {
                        m_Klim = 5;
                        m_Kwx = Math.Max(m_Kwx, 2);
                    }
                    // Column for the climate; for example climate 5 reads index 4 of every table.
                    int k = m_Klim - 1;
                    m_Cv1 = bv1[k]; m_Cv2 = bv2[k]; m_Yv1 = xv1[k]; m_Yv2 = xv2[k]; m_Yv3 = xv3[k];
                    m_Csm1 = bsm1[k]; m_Csm2 = bsm2[k]; m_Ysm1 = xsm1[k]; m_Ysm2 = xsm2[k]; m_Ysm3 = xsm3[k];
                    m_Csp1 = bsp1[k]; m_Csp2 = bsp2[k]; m_Ysp1 = xsp1[k]; m_Ysp2 = xsp2[k]; m_Ysp3 = xsp3[k];
                    m_Csd1 = bsd1[k]; m_Zd = bzd1[k];
                    m_Cfm1 = bfm1[k]; m_Cfm2 = bfm2[k]; m_Cfm3 = bfm3[k];
                    m_Cfp1 = bfp1[k]; m_Cfp2 = bfp2[k]; m_Cfp3 = bfp3[k];
                }
                if (m_Lvar >= 4)
                {
                    // Example: m_Mdvar 12 gives m_Ws false, m_W1 true and m_Kdv 2.
                    m_Kdv = m_Mdvar;
                    m_Ws = m_Kdv >= 20;
                    if (m_Ws)
                    {
                        m_Kdv -= 20;
                    }
                    m_W1 = m_Kdv >= 10;
                    if (m_W1)
                    {
                        m_Kdv -= 10;
                    }
                    if (m_Kdv < 0 || m_Kdv > 3)
                    {
                        m_Kdv = 0;
                        m_Kwx = Math.Max(m_Kwx, 2);
                    }
                }
                if (m_Lvar >= 3)
                {
                    // Frequency factors; in the climates whose second column is zero they reduce
                    // to the first column.
                    q = Math.Log(0.133 * m_Wn);
                    m_Gm = m_Cfm1 + m_Cfm2 / (Math.Pow(m_Cfm3 * q, 2.0) + 1.0);
                    m_Gp = m_Cfp1 + m_Cfp2 / (Math.Pow(m_Cfp3 * q, 2.0) + 1.0);
                }
                if (m_Lvar >= 2)
                {
                    m_Dexa = Math.Sqrt(18e6 * m_He[0]) + Math.Sqrt(18e6 * m_He[1]) + Math.Pow((575.7e12 / m_Wn), c_Third);
                }
                // Scaled distance: linear up to m_Dexa, where it reaches 130 km, then growing one
                // to one. Example: with m_Dexa at 100 km, 50 km maps to 65 km and 150 km to 180
                // km.
                if (m_Dist < m_Dexa)
                {
                    m_De = 130e3 * m_Dist / m_Dexa;
                }
                else
                {
                    m_De = 130e3 + m_Dist - m_Dexa;
                }

                m_Vmd = Curve(m_Cv1, m_Cv2, m_Yv1, m_Yv2, m_Yv3, m_De);
                m_Sgtm = Curve(m_Csm1, m_Csm2, m_Ysm1, m_Ysm2, m_Ysm3, m_De) * m_Gm;
                m_Sgtp = Curve(m_Csp1, m_Csp2, m_Ysp1, m_Ysp2, m_Ysp3, m_De) * m_Gp;
                m_Sgtd = m_Sgtp * m_Csd1;
                // The decay term is chosen so the time spread is continuous at m_Zd, where m_Sgtd
                // + m_Tgtd/m_Zd equals m_Sgtp.
                m_Tgtd = (m_Sgtp - m_Sgtd) * m_Zd;
                if (m_W1)
                {
                    m_Sgl = 0.0;
                }
                else
                {
                    q = (1.0 - 0.8 * Math.Exp(-m_Dist / 50e3)) * m_Dh * m_Wn;
                    m_Sgl = 10.0 * q / (q + 13.0);
                }
                m_Vs0 = m_Ws ? 0.0 : Math.Pow(5.0 + 3.0 * Math.Exp(-m_De / 100e3), 2.0);
                // Reset to zero so that later calls with the same setup skip this block.
                m_Lvar = 0;
            }

            zt = a_Zzt;
            zl = a_Zzl;
            zc = a_Zzc;
            // m_Kdv decides which deviates are tied together: 0 ties all to zc, 1 ties location to
            // confidence, 2 ties location to time, and 3 keeps them independent.
            switch (m_Kdv)
            {
                case 0:
                    zt = zc;
                    zl = zc;
                    break;
                case 1:
                    zl = zc;
                    break;
                case 2:
                    zl = zt;
                    break;
            }
            if (Math.Abs(zt) > 3.1 || Math.Abs(zl) > 3.1 || Math.Abs(zc) > 3.1)
            {
                m_Kwx = Math.Max(m_Kwx, 1);
            }
            // Time spread: below the median it is m_Sgtm, up to m_Zd it is m_Sgtp, and beyond that
            // it moves from m_Sgtp toward m_Sgtd.
            if (zt < 0.0)
            {
                sgt = m_Sgtm;
            }
            else if (zt <= m_Zd)
            {
                sgt = m_Sgtp;
            }
            else
            {
                sgt = m_Sgtd + m_Tgtd / zt;
            }
            // Spread of the confidence term; its time and location parts shrink as zc grows.
            vs = m_Vs0 + Math.Pow(sgt * zt, 2.0) / (rt + zc * zc) + Math.Pow(m_Sgl * zl, 2.0) / (rl + zc * zc);
            if (m_Kdv == 0)
            {
                yr = 0.0;
                m_Sgc = Math.Sqrt(sgt * sgt + m_Sgl * m_Sgl + vs);
            }
            else if (m_Kdv == 1)
            {
                yr = sgt * zt;
                m_Sgc = Math.Sqrt(m_Sgl * m_Sgl + vs);
            }
            else if (m_Kdv == 2)
            {
                yr = Math.Sqrt(sgt * sgt + m_Sgl * m_Sgl) * zt;
                m_Sgc = Math.Sqrt(vs);
            }
            else
            {
                yr = sgt * zt + m_Sgl * zl;
                m_Sgc = Math.Sqrt(vs);
            }
            avarv = m_Aref - m_Vmd - yr - m_Sgc * zc;
            // Negative results are compressed toward zero. Example: -10 becomes -10*39/129, about
            // -3.02.
            if (avarv < 0.0)
            {
                avarv = avarv * (29.0 - avarv) / (29.0 - 10.0 * avarv);
            }
            return avarv;
        }

        /// <summary>
        /// Horizon distances and elevation angles of both terminals.
        /// </summary>
        private void Hzns(double[] a_Pfl)
        {
            // Both horizons start at the far end. The angles start from the straight ray between
            // the antenna tips, each lowered by half the curvature times the path length.
            int np = (int)a_Pfl[0];
            double xi = a_Pfl[1];
            double za = a_Pfl[2] + m_Hg[0];
            double zb = a_Pfl[np + 2] + m_Hg[1];
            double qc = 0.5 * m_Gme;
            double q = qc * m_Dist;
            m_The[1] = (zb - za) / m_Dist;
            m_The[0] = m_The[1] - q;
            m_The[1] = -m_The[1] - q;
            m_Dl[0] = m_Dist;
            m_Dl[1] = m_Dist;
            if (np >= 2)
            {
                double sa = 0.0;
                double sb = m_Dist;
                bool wq = true;
                // Walks the interior points. A point above the current transmitter ray lifts that
                // angle and moves the horizon to it. The receiver side is checked only once a
                // transmitter obstruction has been found, so an unobstructed path keeps both
                // horizons at m_Dist.
                for (int i = 1; i < np; i++)
                {
                    sa += xi;
                    sb -= xi;
                    // Height of the point above the curved transmitter ray at distance sa.
                    q = a_Pfl[i + 2] - (qc * sa + m_The[0]) * sa - za;
                    if (q > 0.0)
                    {
                        m_The[0] += q / sa;
                        m_Dl[0] = sa;
                        wq = false;
                    }
                    if (!wq)
                    {
                        q = a_Pfl[i + 2] - (qc * sb + m_The[1]) * sb - zb;
                        if (q > 0.0)
                        {
                            m_The[1] += q / sb;
                            m_Dl[1] = sb;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Terrain irregularity: interdecile range of the deviations from a straight line between x1 and x2.
        /// </summary>
        private static double D1thx(double[] a_Pfl, double a_X1, double a_X2)
        {
            int np = (int)a_Pfl[0];
            double xa = a_X1 / a_Pfl[1];
            double xb = a_X2 / a_Pfl[1];
            // Fewer than two intervals between the ends gives 0.
            if (xb - xa < 2.0)
            {
                return 0.0;
            }
            // ka is about a tenth of the sample count, limited to 4..25. Example: 100 intervals
            // give ka 10, n 95 and kb 86.
            int ka = (int)(0.1 * (xb - xa + 8.0));
            ka = Math.Min(Math.Max(4, ka), 25);
            int n = 10 * ka - 5;
            int kb = n - ka + 1;
            double sn = n - 1;
            // s uses the profile layout itself, n-1 intervals of unit spacing, so that Z1sq1 and
            // Qtile can read it.
            double[] s = new double[n + 2];
            s[0] = sn;
            s[1] = 1.0;
            xb = (xb - xa) / sn;
            int k = (int)(xa + 1.0);
            xa -= k;
            for (int j = 0; j < n; j++)
            {
                // Advances k until xa is non-positive; each sample then interpolates back from
                // point k by the fraction xa.
                while (xa > 0.0 && k < np)
                {
                    xa -= 1.0;
                    ++k;
                }
                s[j + 2] = a_Pfl[k + 2] + (a_Pfl[k + 2] - a_Pfl[k + 1]) * xa;
                xa = xa + xb;
            }
            // Removes the least-squares trend before the spread is taken.
            Z1sq1(s, 0.0, sn, out xa, out xb);
            xb = (xb - xa) / sn;
            for (int j = 0; j < n; j++)
            {
                s[j + 2] -= xa;
                xa = xa + xb;
            }
            // Spread between the ka-th and kb-th largest deviations, divided by 1 - 0.8 exp(-d/50
            // km). Example: at 50 km the divisor is about 0.706.
            double d1thxv = Qtile(s, n, ka - 1) - Qtile(s, n, kb - 1);
            return d1thxv / (1.0 - 0.8 * Math.Exp(-(a_X2 - a_X1) / 50.0e3));
        }

        /// <summary>
        /// The a_Rank-th largest (0-based) of the a_Count values from index 2 (ITM qtile).
        /// </summary>
        private static double Qtile(double[] a_Values, int a_Count, int a_Rank)
        {
            // Works on a sorted copy so the caller's samples keep their order; the rank is clamped
            // to the valid range. Example: 95 values and rank 9 return sorted[85].
            double[] sorted = new double[a_Count];
            Array.Copy(a_Values, 2, sorted, 0, a_Count);
            Array.Sort(sorted);
            int k = Math.Min(Math.Max(0, a_Rank), a_Count - 1);
            return sorted[a_Count - 1 - k];
        }

        /// <summary>
        /// Least-squares line through the profile between x1 and x2; z0, zn are its ends.
        /// </summary>
        private static void Z1sq1(double[] a_Z, double a_X1, double a_X2, out double a_Z0, out double a_Zn)
        {
            double xn = a_Z[0];
            // Converts x1 and x2 to point indices clamped to 0..xn; if they meet or cross, the
            // range is widened by one index on each side.
            double xa = (int)Dim(a_X1 / a_Z[1], 0.0);
            double xb = xn - (int)Dim(xn, a_X2 / a_Z[1]);
            if (xb <= xa)
            {
                xa = Dim(xa, 1.0);
                xb = xn - Dim(xn, xb + 1.0);
            }
            int ja = (int)xa;
            int jb = (int)xb;
            int n = jb - ja;
            xa = xb - xa;
            double x = -0.5 * xa;
            xb += x;
            // The end points are weighted half in both the mean a and the slope sum b, and x runs
            // from -n/2 across the span.
            double a = 0.5 * (a_Z[ja + 2] + a_Z[jb + 2]);
            double b = 0.5 * (a_Z[ja + 2] - a_Z[jb + 2]) * x;
            for (int i = 2; i <= n; ++i)
            {
                ++ja;
                x += 1.0;
                a += a_Z[ja + 2];
                b += a_Z[ja + 2] * x;
            }
            // a becomes the weighted mean and b the slope per interval.
            a /= xa;
            b = b * 12.0 / ((xa * xa + 2.0) * xa);
            // xb is the centre index, so the line is extended to index 0 and to xn: the returned
            // values lie at the profile ends, not at x1 and x2.
            a_Z0 = a - b * xb;
            a_Zn = a + b * (xn - xb);
        }

        #endregion

        #region ITM helpers

        private static double Aknfe(double a_V2)
        {
            // Branches at 5.76, where they give about 20.57 and 20.56 dB.
            if (a_V2 < 5.76)
            {
                return 6.02 + 9.11 * Math.Sqrt(a_V2) - 1.27 * a_V2;
            }
            return 12.953 + 4.343 * Math.Log(a_V2);
        }

        private static double Fht(double a_X, double a_Pk)
        {
            double w, fhtv;
            // Three ranges of a_X: below 200 the result also depends on a_Pk, from 200 to 2000 two
            // forms are blended, and from 2000 up the first form stands alone.
            if (a_X < 200.0)
            {
                w = -Math.Log(a_Pk);
                if (a_Pk < 1e-5 || a_X * Math.Pow(w, 3.0) > 5495.0)
                {
                    fhtv = -117.0;
                    if (a_X > 1.0)
                    {
                        fhtv = 17.372 * Math.Log(a_X) + fhtv;
                    }
                }
                else
                {
                    fhtv = 2.5e-5 * a_X * a_X / a_Pk - 8.686 * w - 15.0;
                }
            }
            else
            {
                fhtv = 0.05751 * a_X - 4.343 * Math.Log(a_X);
                if (a_X < 2000.0)
                {
                    w = 0.0134 * a_X * Math.Exp(-0.005 * a_X);
                    fhtv = (1.0 - w) * fhtv + w * (17.372 * Math.Log(a_X) - 117.0);
                }
            }
            return fhtv;
        }

        private static double H0f(double a_R, double a_Et)
        {
            double[] a = { 25.0, 80.0, 177.0, 395.0, 705.0 };
            double[] b = { 24.0, 45.0, 68.0, 80.0, 105.0 };
            double q;
            // The integer part of a_Et is clamped to 1..5, and the fraction interpolates between
            // neighbouring table rows. From 5 up the last row is used alone, so a[it] never reads
            // past the end. Example: 2.3 mixes rows 1 and 2 (0-based) 70/30.
            int it = (int)a_Et;
            if (it <= 0)
            {
                it = 1;
                q = 0.0;
            }
            else if (it >= 5)
            {
                it = 5;
                q = 0.0;
            }
            else
            {
                q = a_Et - it;
            }
            double x = Math.Pow(1.0 / a_R, 2.0);
            double h0fv = 4.343 * Math.Log((a[it - 1] * x + b[it - 1]) * x + 1.0);
            if (q != 0.0)
            {
                h0fv = (1.0 - q) * h0fv + q * 4.343 * Math.Log((a[it] * x + b[it]) * x + 1.0);
            }
            return h0fv;
        }

        private static double Ahd(double a_Td)
        {
            double[] a = { 133.4, 104.6, 71.8 };
            double[] b = { 0.332e-3, 0.212e-3, 0.157e-3 };
            double[] c = { -4.343, -1.086, 2.171 };
            // Three segments, split at 10 km and 70 km; a_Td must be positive for the logarithm.
            int i = a_Td <= 10e3 ? 0 : (a_Td <= 70e3 ? 1 : 2);
            return a[i] + b[i] * a_Td + c[i] * Math.Log(a_Td);
        }

        private static double Curve(double a_C1, double a_C2, double a_X1, double a_X2, double a_X3, double a_De)
        {
            // Zero at a_De 0, and once a_De is well beyond a_X1 it tends to a_C1 plus a bump of
            // height a_C2 around a_X2 with width a_X3.
            return (a_C1 + a_C2 / (1.0 + Math.Pow((a_De - a_X2) / a_X3, 2.0))) * Math.Pow(a_De / a_X1, 2.0) / (1.0 + Math.Pow(a_De / a_X1, 2.0));
        }

        /// <summary>
        /// Inverse of the complementary normal distribution (ITM qerfi).
        /// </summary>
        private static double Qerfi(double a_Q)
        {
            const double c0 = 2.515516698, c1 = 0.802853, c2 = 0.010328;
            const double d1 = 1.432788, d2 = 0.189269, d3 = 0.001308;
            double x = 0.5 - a_Q;
            // t is clamped at 1e-6, so inputs at or beyond 0 or 1 give about ±4.75 instead of
            // infinity.
            double t = Math.Max(0.5 - Math.Abs(x), 0.000001);
            t = Math.Sqrt(-2.0 * Math.Log(t));
            double v = t - ((c2 * t + c1) * t + c0) / (((d3 * t + d2) * t + d1) * t + 1.0);
            return x < 0.0 ? -v : v;
        }

        // Fortran DIM: positive difference
        private static double Dim(double a_X, double a_Y)
        {
            // Example: Dim(5, 3) is 2 and Dim(3, 5) is 0.
            return a_X > a_Y ? a_X - a_Y : 0.0;
        }

        private static void ComplexSqrt(double a_Re, double a_Im, out double a_ResultRe, out double a_ResultIm)
        {
            // Principal root; the imaginary part takes the sign of a_Im. Example: (-1, 0) gives
            // (0, 1).
            double r = Math.Sqrt(a_Re * a_Re + a_Im * a_Im);
            a_ResultRe = Math.Sqrt(0.5 * (r + a_Re));
            a_ResultIm = Math.Sqrt(0.5 * (r - a_Re));
            if (a_Im < 0.0)
            {
                a_ResultIm = -a_ResultIm;
            }
        }

        private static void ComplexDivide(double a_Re, double a_Im, double a_DivRe, double a_DivIm, out double a_ResultRe, out double a_ResultIm)
        {
            // Multiplies by the divisor's conjugate over its squared magnitude. The inputs are
            // passed by value, so Qlrps can use the same fields as input and output. Example: (1,
            // 0) / (0, 1) gives (0, -1).
            double d = a_DivRe * a_DivRe + a_DivIm * a_DivIm;
            double re = (a_Re * a_DivRe + a_Im * a_DivIm) / d;
            a_ResultIm = (a_Im * a_DivRe - a_Re * a_DivIm) / d;
            a_ResultRe = re;
        }

        #endregion
    }
}
