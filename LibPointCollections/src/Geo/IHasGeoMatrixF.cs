namespace LibPointCollections.Geo
{
	/// <summary>
	/// An object whose result is held in a GeoMatrixF.
	/// </summary>
	public interface IHasGeoMatrixF
	{
		GeoMatrixF Matrix { get; }
	}
}
