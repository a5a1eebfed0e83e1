/*
 * Copy depths ordered 0 to 4, from Reference to Comlete, so depths can be compared as numbers.
 */
namespace LibCore.Interfaces
{
	public enum CopyDepthEnum { Reference = 0, Level1 = 1, Level2 = 2, Level3 = 3, Comlete = 4 }
}
