/*
 * Builds a grid of interference margins on the victim's coordinate system from TSB88 settings.
 * Interferors are first filtered by modulation and by overlap with the victim grid, and for each
 * one kept an ACPR value is computed once and held in a list parallel to the kept interferors.
 * Each cell that is not water, lies inside the victim's propagation extent and has a victim field
 * strength at or above the service threshold then gets a margin. The margin combines the
 * ACPR-reduced interferor levels into one equivalent interference and compares it with the victim
 * level. All other cells stay NaN.
 */
using System;
using System.Runtime.CompilerServices;
using LibCore;
using LibCore.Geo;
using LibCore.Units;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibRadioEngineering.Interfaces;

namespace LibPropagation.TSB88
{
	public class TSB88InterferenceCalculator
	{
		public static GeoMatrixF CalculateInterferenceMatrix(PropagationMatrix a_VictimPropagationMatrix, System.Collections.Generic.List<PropagationMatrix> a_InterferorsPropagationMatrixices, object a_InterferenceSettings)
		{
			TSB88InterferenceSettings settings = a_InterferenceSettings as TSB88InterferenceSettings;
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
			if (a_InterferorsPropagationMatrixices == null)
			{
				Log.Error("At least one interferor with a valid propagation matrix is required");
				return null;
			}
			GeoMatrixF resultMatrix = new GeoMatrixF(victimMatrix.CoordinateSystem.Clone() as LatLonCoordinateSystem);
			IRadio victimRadio = a_VictimPropagationMatrix.PropagationMatrixDescriptor.Radio;
			IPropagationAreaExtent areaExtent = a_VictimPropagationMatrix.PropagationMatrixDescriptor.AreaExtent;
			dBµ serviceThreshold = (dBµ)(double)settings.ServiceFSConsidered.Value;
			BoundingBox resultBoundingBox = resultMatrix.CoordinateSystem.AsBoundingBox;
			System.Collections.Generic.List<PropagationMatrix> interferors = new System.Collections.Generic.List<PropagationMatrix>();
			System.Collections.Generic.List<float> acprValues = new System.Collections.Generic.List<float>();
			int interferorIndex;
			GeoMatrixF interferorMatrix = null;
			Kilohertz frequencyOffset = (Kilohertz)0d;
			string victimModulation = a_VictimPropagationMatrix.Radio.Modulation;
			// A missing modulation, or one that starts with a digit, is replaced by the ACPR
			// manager's default before the desired C/I is looked up for the DAQ setting.
			if (string.IsNullOrEmpty(victimModulation) || victimModulation[0] >= '0' && victimModulation[0] <= '9')
			{
				victimModulation = ACPRManager.Instance.DefaultModulation;
			}
			float desiredCI = (float)ACPRManager.Instance.GetDesiredCI(victimModulation, settings.DAQ);
			float acpr;
			double enbw;
			foreach (PropagationMatrix interferor in a_InterferorsPropagationMatrixices)
			{
				// An empty interferor modulation is written to the interferor's radio object
				// itself, so the change lasts beyond this call.
				if (string.IsNullOrEmpty(interferor.Radio.Modulation))
				{
					interferor.Radio.Modulation = ACPRManager.Instance.DefaultModulation;
				}
				if (settings.IsNativeModulation(interferor.Radio.Modulation) && interferor != null)
				{
					interferorMatrix = interferor.Matrix;
					// An interferor whose matrix is missing, or whose bounding box does not
					// overlap the result, is dropped here and never reaches the cell loop.
					if (interferorMatrix != null && resultBoundingBox.IntersectsWith(interferorMatrix.CoordinateSystem.AsBoundingBox))
					{
						interferors.Add(interferor);
						// ACPR depends only on the victim-minus-interferor frequency offset and
						// the ENBW of the victim modulation. It is therefore computed once per
						// interferor, not per cell, and acprValues[i] belongs to interferors[i].
						frequencyOffset = (Kilohertz)(a_VictimPropagationMatrix.Radio.Frequency - interferor.Radio.Frequency);
						enbw = (double)ACPRManager.Instance.GetENBW(victimModulation);
						acpr = (float)ACPRManager.Instance.ACPR(interferor.Radio.Modulation, frequencyOffset, (Kilohertz)enbw);
						acprValues.Add(acpr);
					}
				}
			}
			EquivalentInterference equivalentInterference = new EquivalentInterference();
			float[,] resultValues;
			float[] fieldStrengths;
			float[] powers;
			int count;
			LatLonCoordinateSystem coordinateSystem;
			int numXPoints;
			int numYPoints;
			LatLon point;
			IRadio interferorRadio;
			float interferorValue;
			float interferenceMargin;
			dBm powerLevel;
			float victimValue;
			dBm equivalentPower;
			dBµ equivalentFieldStrength;
			WaterExclusion waterExclusion;
			int y;
			int x;
			// This test uses the unfiltered input list. An empty input returns a NaN grid on which
			// areaExtent.FillMatrix writes 0, while a list whose interferors were all filtered out
			// still goes through the cell loop.
			if (a_InterferorsPropagationMatrixices.Count == 0)
			{
				lock (resultMatrix)
				{
					resultMatrix.FillNaN();
					areaExtent.FillMatrix(resultMatrix, 0f);
				}
				return resultMatrix;
			}
			lock (resultMatrix)
			{
				resultMatrix.FillNaN();
				resultValues = resultMatrix.Matrix;
				// There is one slot per kept interferor plus one. At each cell, count tracks how
				// many slots hold values, because interferors that are NaN there are skipped.
				fieldStrengths = new float[interferors.Count + 1];
				powers = new float[interferors.Count + 1];
				count = 0;
				if (resultValues == null)
				{
					Log.Exception("Expected valid Composite matrix");
					return null;
				}
				coordinateSystem = resultMatrix.CoordinateSystem;
				numXPoints = coordinateSystem.NumXPoints;
				numYPoints = coordinateSystem.NumYPoints;
				point = LatLon.Empty;
				waterExclusion = new WaterExclusion(resultMatrix.CoordinateSystem.Extent);
				for (y = 0; y < numYPoints; y++)
				{
					point.Lat = coordinateSystem.GetYCoordinate(y);
					for (x = 0; x < numXPoints; x++)
					{
						point.Lon = coordinateSystem.GetXCoordinate(x);
						if (!waterExclusion.IsWater(point) && areaExtent.IsWithinPropagationExtent(point))
						{
							victimValue = victimMatrix.GetValue(point.Lon, point.Lat);
							if (!float.IsNaN(victimValue) && !((dBµ)(double)victimValue < serviceThreshold))
							{
								count = 0;
								// interferorIndex advances for every interferor, skipped or not,
								// so it stays aligned with acprValues.
								interferorIndex = 0;
								foreach (PropagationMatrix interferor in interferors)
								{
									interferorRadio = interferor.PropagationMatrixDescriptor.Radio;
									interferorMatrix = interferor.Matrix;
									if (interferorMatrix != null)
									{
										interferorValue = interferorMatrix.GetValue(point.Lon, point.Lat);
										if (float.IsNaN(interferorValue))
										{
											interferorIndex++;
											continue;
										}
										acpr = acprValues[interferorIndex];
										// The ACPR rejection is subtracted in dB, for example 50
										// dBµ with 30 dB ACPR gives 20 dBµ. That value is then
										// converted to dBm at the interferor's frequency so the
										// powers can be summed.
										interferorValue -= acpr;
										fieldStrengths[count] = interferorValue;
										powerLevel = dBm.Convert((dBµ)(double)interferorValue, interferorRadio.Frequency);
										powers[count] = (float)powerLevel.Value;
										count++;
									}
									interferorIndex++;
								}
								if (count > 0)
								{
									try
									{
										// Only the first count entries of powers are used. A NaN
										// result, an exception or no contributing interferor all
										// fall back to -255 dBµ.
										equivalentPower = (dBm)(double)equivalentInterference.CalculateEquivalentInterference(powers, count);
										if (!equivalentPower.IsNaN())
										{
											equivalentFieldStrength = dBµ.Convert(equivalentPower, victimRadio.Frequency);
										}
										else
										{
											equivalentFieldStrength = (dBµ)(-255d);
										}
									}
									catch (Exception)
									{
										equivalentFieldStrength = (dBµ)(-255d);
									}
								}
								else
								{
									equivalentFieldStrength = (dBµ)(-255d);
								}
								// Margin = interference - victim + desired C/I, for example 45 -
								// 60 + 17 = 2. A negative margin is clamped to 0.
								interferenceMargin = (float)equivalentFieldStrength.Value - victimValue + desiredCI;
								if (interferenceMargin < 0f)
								{
									interferenceMargin = 0f;
								}
								resultValues[y, x] = interferenceMargin;
							}
						}
					}
				}
			}
			return resultMatrix;
		}
	}
}
