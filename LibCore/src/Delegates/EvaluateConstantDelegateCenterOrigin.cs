/*
 * Signature for a parameterless function that returns a constant double.
 */
namespace LibCore.Delegates
{
	public delegate double EvaluateConstantDelegateCenterOrigin ();
}
