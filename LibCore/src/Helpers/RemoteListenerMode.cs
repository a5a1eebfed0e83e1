/*
 * Listener activation modes numbered 1 to 3, with no zero member.
 */
namespace LibCore.Helpers
{
	public enum RemoteListenerMode { CAO = 1, SAO_Singleton = 2, SAO_SingleCall = 3 }
}
