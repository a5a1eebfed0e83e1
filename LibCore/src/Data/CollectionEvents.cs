/*
 * Handler signature for collection notifications that carry a sender and CollectionEventArgs.
 */
namespace LibCore.Data
{
	public delegate void CollectionEventHandler ( object a_Sender, CollectionEventArgs a_EventArgs );
}
