/*
 * Signature for a method that takes no arguments and returns nothing.
 */
namespace LibCore
{
	public delegate void VoidPrototype ();
}
