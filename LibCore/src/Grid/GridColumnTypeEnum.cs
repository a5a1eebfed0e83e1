/*
 * Kinds of grid column; User sits at 255, apart from the built-in kinds 1 to 5.
 */
namespace LibCore.Grid
{
	public enum GridColumnTypeEnum { None = 0, Selector = 1, Data = 2, CheckBox = 3, PullDown = 4, Color = 5, User = 255 }
}
