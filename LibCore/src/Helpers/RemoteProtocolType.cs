/*
 * Remote transport choices; TCP is 0, so it is the default value.
 */
namespace LibCore.Helpers
{
	public enum RemoteProtocolType { TCP = 0, HTTP_Binary = 1, HTTP_Soap = 2 }
}
