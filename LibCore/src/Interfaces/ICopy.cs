/*
 * Contract for copying state from or into another object passed as object.
 */
namespace LibCore.Interfaces
{
	public interface ICopy
	{
		void CopyFrom ( object a_ExternalObject );
		void CopyTo ( object a_ExternalObject );
	}
}
