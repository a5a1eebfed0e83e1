/*
 * Builds a matrix over the victim radio's grid showing how far combined interference exceeds the
 * victim's own field strength. A first pass keeps interferors whose matrix exists and overlaps the
 * victim's box, and gets a desired D/U for each from ACPRManager based on both modulations and the
 * carrier offset. A second pass visits each grid point inside the victim's area extent where the
 * victim field strength meets the service objective. There it lowers each interferor's field
 * strength by its D/U, converts it to dBm and combines the values through EquivalentInterference.
 * The combined level is converted back to dBµ and compared with the victim level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;
using LibPropagation.TSB88;
using LibRadioEngineering.Interfaces;
using LibCore.Units;
using LibCore;
using LibCore.Geo;

namespace LibPropagation
{
    public class NXDNInterferenceCalculator
    {


        //----------------------------------------------------------
        #region Public Static Methods

        //----------------------------------------------------------
        // Step 1:  To build the Victim receiver interference matrix
        //----------------------------------------------------------

        #region To do an interference analysis

        //--------------------------------------------------------

        public static GeoMatrixF CalculateInterferenceMatrix(
            PropagationMatrix a_VictimPropagationMatrix,
            List<PropagationMatrix> a_InterferorsPropagationMatrixices,
            object a_InterferenceSettings)
        {
            // The settings object is expected to be an NXDNInterferenceSettings, since the
            // objective field strength is read from it below.
            NXDNInterferenceSettings settings = a_InterferenceSettings as NXDNInterferenceSettings;

            if (a_VictimPropagationMatrix == null)
            {
                Log.Error("The Receiving Interference Radio must have a valid Propagation Matrix");
                return null;
            }

            GeoMatrixF victimMatrix = a_VictimPropagationMatrix.Matrix;

            if (victimMatrix == null)
            {
                Log.Error("The Receiving Interference Radio must have a valid FS Matrix");
                return null;
            }

            // A null list returns null, while an empty list is handled further down by returning
            // an extent-filled matrix.
            if (a_InterferorsPropagationMatrixices == null)
            {
                Log.Error("At least one interferor with a valid propagation matrix is required");

                return null;
            }

            //-------------------------------------------
            // Step: form the Composite matrix
            //-------------------------------------------
            GeoMatrixF compositeMatrix = new GeoMatrixF(victimMatrix.CoordinateSystem.Clone() as LatLonCoordinateSystem);
            // This radio's frequency is used to convert the combined interference back to dBµ.
            IRadio victimRadio = a_VictimPropagationMatrix.PropagationMatrixDescriptor.Radio;

            //-------------------------------------------
            // Step: form the NX-DN Objectives
            //-------------------------------------------
            IPropagationAreaExtent mikeExtent = a_VictimPropagationMatrix.PropagationMatrixDescriptor.AreaExtent;
            // Points where the victim's field strength is below this objective are skipped and
            // stay NaN in the result.
            dBµ NXDNObjectiveFs = (dBµ)(double)settings.ServiceFSConsidered.Value;

            // This is the box of the victim grid, which the result shares through a cloned
            // coordinate system; interferors that do not intersect it are dropped.
            BoundingBox victimBbox = compositeMatrix.CoordinateSystem.AsBoundingBox;

            // interferenceMatrix and desiredUV are filled in step, so entry n of desiredUV belongs
            // to entry n of the kept interferors.
            List<PropagationMatrix> interferenceMatrix = new List<PropagationMatrix>();
            List<float> desiredUV = new List<float>();

            Kilohertz freqDelta = 0;

            string modulation1 = a_VictimPropagationMatrix.Radio.Modulation;

            // A victim with no modulation set falls back to ACPRManager's default.
            if (string.IsNullOrEmpty(modulation1))
            {
                modulation1 = ACPRManager.Instance.DefaultModulation;
            }

            float desiredU;

            // Held at 0, so the checkpoint compared against below equals the victim field
            // strength.
            float TRAThreshold = 0;

            foreach (PropagationMatrix matrix in a_InterferorsPropagationMatrixices)
            {
                // Interferors with no matrix, or whose matrix box misses the victim box, get no
                // D/U entry and take no part in the per-point pass.
                if (matrix == null)
                    continue;

                GeoMatrixF interferenceMatrix1 = matrix.Matrix;

                if (interferenceMatrix1 == null)
                {
                    continue;
                }

                // skip areas that do not intersect with this interference matrix
                if (victimBbox.IntersectsWith(interferenceMatrix1.CoordinateSystem.AsBoundingBox) == false)
                {
                    continue;
                }

                // Add the propagation matrix to our list of matrices to interfere with
                interferenceMatrix.Add(matrix);

                //------------------------------------------
                // New step #1: Calculate the Desired U/V for this contributor
                // based on the two modulation types and the difference
                // between their respective carrier frequencies.
                //------------------------------------------
                
                // since the sign on the delta is not important,
                // no need to call Math.Abs( if we base the
                // frequency difference on a db value

                freqDelta = (Kilohertz)(a_VictimPropagationMatrix.Radio.Frequency - matrix.Radio.Frequency);

                // The interferor's modulation is passed first and the victim's second, with the
                // carrier offset in kHz. The result is the D/U later subtracted from that
                // interferor's field strength.
                desiredU = (float)ACPRManager.Instance.GetDesiredDU_NDXN(matrix.Radio.Modulation, modulation1, freqDelta);

                desiredUV.Add(desiredU);
            }

            #region New calculation #1


            // One instance is reused for every grid point.
            EquivalentInterference eqinteference = new EquivalentInterference();

            // count of the actual number of valid interference contibutors that 
            // affects this point
            int activeContributors;
            int counter;

            float[,] compositeArray;

            float[] EIValues;
            float[] utilityValues;

            dBm currentDBm;
            dBm EIValue;
            dBµ EIdBµValue;

            int numberOfValidValues;

            float currentFS;

            LibRadioEngineering.Interfaces.IRadio radio;
            float FSTRA;
            float FSdB;

            #region Validity Checks

            // This checks the list as passed, not the filtered one. An empty list returns a NaN
            // grid handed to the extent's FillMatrix with 0, while a list whose interferors were
            // all dropped still runs the full pass with no contributors.
            if (a_InterferorsPropagationMatrixices.Count == 0)
            {
                lock (compositeMatrix)
                {
                    compositeMatrix.FillNaN();
                    mikeExtent.FillMatrix(compositeMatrix, 0);
                    // Form the Victim receiver tolerance matrix
                }

                return compositeMatrix;
            }

            #endregion

            #endregion

            #region Calculate protection matrix in field strength (dBu)

            lock (compositeMatrix)
            {
                compositeMatrix.FillNaN();

                //--------------------------------------------
                // New way to iterate through the the locations
                // for a given point for all the interferors
                //--------------------------------------------

                compositeArray = compositeMatrix.Matrix;

                // Sized to the kept interferors plus one and reused at every point. Only the first
                // activeContributors entries are current, which is why that count is passed along
                // with the array.
                EIValues = new float[interferenceMatrix.Count + 1];
                utilityValues = new float[interferenceMatrix.Count + 1];

                activeContributors = 0;

                #region Code for initial condition check

                if (compositeArray == null)
                {
                    Log.Exception("Expected valid Composite matrix");

                    return null;
                }

                LatLonCoordinateSystem coordMat = compositeMatrix.CoordinateSystem;

                // Grid dimensions of the result, identical to the victim grid's.
                int numXpoints = ((LibPointCollections.CoordinateSystems.CoordinateSystem)coordMat).NumXPoints;
                int numYpoints = ((LibPointCollections.CoordinateSystems.CoordinateSystem)coordMat).NumYPoints;

                LatLon compositeCurrentPoint = LatLon.Empty;

                #endregion

                // loop from top left of the servers extent, to the bottom right
                for (int y = 0; y < numYpoints; y++)
                {
                    // Latitude is set once per row and longitude once per column on the same point
                    // value.
                    compositeCurrentPoint.Lat = ((LibPointCollections.CoordinateSystems.CoordinateSystem)coordMat).GetYCoordinate(y);

                    for (int x = 0; x < numXpoints; x++)
                    {
                        compositeCurrentPoint.Lon = ((LibPointCollections.CoordinateSystems.CoordinateSystem)coordMat).GetXCoordinate(x);

                        if (mikeExtent.IsWithinPropagationExtent(compositeCurrentPoint))
                        {
                            // Victim field strength at this cell; it is both the gate against the
                            // objective and the level that interference must exceed.
                            currentFS = victimMatrix.GetValue(compositeCurrentPoint.Lon, compositeCurrentPoint.Lat);

                            if ((dBµ)(double)currentFS >= NXDNObjectiveFs)
                            {
                                // reset these counters
                                activeContributors = 0;
                                // counter steps over every kept interferor, including ones skipped
                                // at this point, so desiredUV indices stay aligned.
                                counter = 0;

                                foreach (PropagationMatrix matrix in interferenceMatrix)
                                {
                                    // and collect the interference values from the contributors
                                    radio = matrix.PropagationMatrixDescriptor.Radio;

                                    GeoMatrixF interferenceMatrix1 = matrix.Matrix;

                                    if (interferenceMatrix1 == null)
                                    {
                                        counter++;
                                        continue;
                                    }

                                    //--------------------------------------------------
                                    // The interference matrix is already in field
                                    // strength, so we do not have to convert to field
                                    // strength.

                                    FSTRA = interferenceMatrix1.GetValue(compositeCurrentPoint.Lon, compositeCurrentPoint.Lat);

                                    // A NaN value means the interferor has no field strength here,
                                    // so it is left out for this point.
                                    if (float.IsNaN(FSTRA))
                                    {
                                        counter++;
                                        continue;
                                    }

                                    desiredU = desiredUV[counter];

                                    // Lowers the interferor's level by its D/U, e.g. 40 dBµ with a
                                    // D/U of 25 leaves 15 dBµ to combine.
                                    FSTRA = FSTRA - desiredU;
                                    // value is already in dBµ units

                                    utilityValues[activeContributors] = FSTRA;

                                    // Converted to dBm at the interferor's own frequency, so all
                                    // contributors reach EquivalentInterference in the same unit.
                                    currentDBm = dBm.Convert((dBµ)(double)FSTRA, radio.Frequency);

                                    EIValues[activeContributors] = (float)currentDBm.Value;
                                    activeContributors++;

                                    counter++;
                                }


                                if (activeContributors > 0)
                                {

                                    numberOfValidValues = activeContributors;

                                    #region Calculate Equivalent interference

                                    try
                                    {
                                        EIValue = (dBm)(double)eqinteference.CalculateEquivalentInterference(EIValues, numberOfValidValues);

                                        if (EIValue.IsNaN() == false)
                                        {
                                            // Converted back to dBµ at the victim's frequency so
                                            // it can be compared with the victim field strength.
                                            EIdBµValue = dBµ.Convert(EIValue, victimRadio.Frequency);
                                        }
                                        else
                                        {
                                            // -255 dBµ marks no interference; NaN results,
                                            // exceptions from the combination and points without
                                            // contributors all end up with this value.
                                            EIdBµValue = (dBµ)(-255);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        EIdBµValue = (dBµ)(-255);
                                    }

                                    #endregion
                                }
                                else
                                {
                                    EIdBµValue = (dBµ)(-255);
                                }

                                #region Subtract TRA threshold

                                //-----------------------------------------
                                // Subtract the TRA threshold for the given
                                // area at this frequency * Area
                                //-----------------------------------------

                                float utilityCheckpoint = currentFS  - TRAThreshold;

                                // Stores the excess of interference over the victim level, e.g. 50
                                // dBµ against 45 dBµ gives 5; otherwise 0.
                                if (EIdBµValue > (dBµ)(double)utilityCheckpoint)
                                {
                                    FSTRA = (float)EIdBµValue.Value - utilityCheckpoint;

                                    FSdB = FSTRA;
                                }
                                else
                                {
                                    FSdB = 0;
                                }

                                #endregion

                                // Not really Protection to field strength, just saving
                                // it in this array for now.

                                compositeArray[y, x] = FSdB;
                            }
                        }
                    }
                }
            }

            #endregion

            // The result holds NaN outside the area extent or below the objective, 0 where
            // interference stays at or below the victim level, and the positive excess in dB
            // elsewhere.
            return compositeMatrix;
        }

        #endregion

        #endregion

    }

}
