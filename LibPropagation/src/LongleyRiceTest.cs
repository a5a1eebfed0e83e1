/*
 * Runs the Longley-Rice model over one built-in terrain profile for a chosen sample set and
 * returns the computed total loss. Model objects are cached in a fixed static array: each is
 * created on first use of its index and fully reinitialized on every call. Calls with different
 * a_Instance values never share an object, and calls with the same index reuse one.
 */
namespace LibPropagation
{
	//======================================================================
	public class LongleyRiceTest
	{
		/// <summary>
		/// Fixed number of slots; a_Instance must lie between 0 and 99, or the array index throws.
		/// </summary>
		private static int l_MaxNumLRInstances = 100;
		private static LongleyRice122[] m_LongleyRice122 = new LongleyRice122[l_MaxNumLRInstances];
		private static readonly float[] m_SamplePathProfile = { 0, 156, 499, 96, 84, 65, 46, 46, 46, 61, 41, 33, 27, 23, 19, 15, 15, 15, 15, 15, 15,
          15, 15, 15, 15, 15, 15, 17, 19, 21, 23, 25, 27, 29, 35, 46, 41, 35, 30, 33, 35, 37,
          40, 35, 30, 51, 62, 76, 46, 46, 46, 46, 46, 46, 50, 56, 67, 106, 83, 95, 112, 137,
          137, 76, 103, 122, 122, 83, 71, 61, 64, 67, 71, 74, 77, 79, 86, 91, 83, 76, 68, 63,
          76, 107, 107, 107, 119, 127, 133, 135, 137, 142, 148, 152, 152, 107, 137, 104, 91,
          99, 120, 152, 152, 137, 168, 168, 122, 137, 137, 170, 183, 183, 187, 194, 201, 192,
          152, 152, 166, 177, 198, 156, 127, 116, 107, 104, 101, 98, 95, 103, 91, 97, 102, 107,
          107, 107, 103, 98, 94, 91, 105, 122, 122, 122, 122, 122, 137, 137, 137, 137, 137, 137,
          137, 137, 140, 144, 147, 150, 152, 159 };

		//----------------------------------------------------------------------
		public static double TestProfile(int a_SampleSetNumber, double a_TimeVarPercent, double a_ConfPercent, int a_Instance)
		{
			LongleyRice122 longleyRice122Obj = m_LongleyRice122[a_Instance];
			if (longleyRice122Obj == null)
			{
				longleyRice122Obj = new LongleyRice122();
				m_LongleyRice122[a_Instance] = longleyRice122Obj;
			}

			double frequencyInMHz;
			float txHaat, rxHaat;
			double totalLoss;
			// Only sample sets 1 and 2 define a frequency and antenna heights; any other number
			// returns 0 without running the model.
			switch (a_SampleSetNumber)
			{
				case 1:
					frequencyInMHz = 41.5;
					txHaat = 143.9f;
					rxHaat = 8.5f;
					break;
				case 2:
					frequencyInMHz = 573.3;
					txHaat = 194.0f;
					rxHaat = 9.1f;
					break;
				default:
					return 0;
			}
			longleyRice122Obj.FullInitialize(frequencyInMHz, 0, a_TimeVarPercent, 0, a_ConfPercent, 1.368, 310.0, 15.0, 0.005,
				LongleyRice122.PredictionModeEnum.PointToPoint, LongleyRice122.PolarizationEnum.Horizontal,
				LongleyRice122.VariabilityModeEnum.PointToPoint, LongleyRice122.ClimateTypeEnum.ContinentalTemperate);

			// The loss comes from the fixed sample profile with the heights of the chosen set.
			totalLoss = longleyRice122Obj.CalculateProfileFS(0, false, txHaat, rxHaat, m_SamplePathProfile, 157, 499, false);

			return totalLoss;
		}
	}
}
