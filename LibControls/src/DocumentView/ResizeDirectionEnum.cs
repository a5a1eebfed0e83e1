namespace LibControls.DocumentView
{
	/// <summary>
	/// Which border or corner of a document panel the mouse resizes.
	/// </summary>
	public enum ResizeDirectionEnum { None, Top, Bottom, Left, Right, TopLeft, BottomRight }
}
