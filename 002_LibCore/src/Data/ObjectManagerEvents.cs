namespace LibCore.Data
{
	/// <summary>
	/// Signature for object manager notifications with ObjectManagerEventArgs.
	/// </summary>
	public delegate void ObjectManagerEventHandler ( object a_Sender, ObjectManagerEventArgs a_EventArgs );
}
