/*
 * Handler signature for notifications sent during an update, carrying UpdatingEventArgs.
 */
namespace LibCore.Data
{
	public delegate void UpdatingEventHandler ( object sender, UpdatingEventArgs e );
}
