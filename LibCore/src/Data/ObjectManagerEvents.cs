namespace LibCore.Data
{
	/// <summary>
	/// Signature for object manager notifications with CollectionEventArgs.
	/// </summary>
	public delegate void ObjectManagerEventHandler ( object a_Sender, CollectionEventArgs a_EventArgs );
}
