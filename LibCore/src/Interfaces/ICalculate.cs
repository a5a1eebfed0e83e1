/*
 * Contract for an object that runs a calculation and returns a TaskItem.
 */
namespace LibCore.Interfaces
{
	public interface ICalculate
	{
		TaskItem Calculate ();
	}
}
