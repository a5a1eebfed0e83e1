/*
 * Handler signature that receives a key object and InitializeHeteroDataEventArgs.
 */
namespace LibCore.Data
{
	public delegate void InitializeHeteroDataEventHandler ( object a_KeyObject, InitializeHeteroDataEventArgs a_EventArgs );
}
