namespace LibPointCollections.Matrix
{
	/// <summary>
	/// What changed in a matrix: one point, several points or an area.
	/// </summary>
	public enum MatrixValuesChangedEnum
	{
		None,
		Point,
		Points,
		Area
	}
}
