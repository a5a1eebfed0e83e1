/*
 * Signature for a function that takes a TaskItem and returns an object result.
 */
namespace LibCore
{
	public delegate object TaskItemDelegate ( TaskItem a_TaskItem );
}
