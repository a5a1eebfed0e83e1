/*
 * Handler signature for notifications sent after an update, carrying UpdatedEventArgs.
 */
namespace LibCore.Data
{
	public delegate void UpdatedEventHandler ( object sender, UpdatedEventArgs e );
}
