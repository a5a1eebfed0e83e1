/*
 * Contract for objects that can shrink themselves and report whether they can be disposed.
 */
namespace LibCore.Data
{
	public interface IShrinkable
	{
		bool Shrink ();

		bool CanDispose ();
	}
}
