namespace LibCore.Data
{
	/// <summary>
	/// Band lookup indexes (Band.BandIndex) of the broadcast bands whose radios get a 30 m default
	/// antenna height, as RadioBrowserAndCalculator writes them (1, 2 and 4).
	/// </summary>
	public static class BandIndex
	{
		public const int BAND_450 = 1;
		public const int BAND_900 = 2;
		public const int BAND_14 = 4;
	}
}
