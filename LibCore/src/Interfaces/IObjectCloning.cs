/*
 * Contract for cloning an object to a chosen CopyDepthEnum depth.
 */
namespace LibCore.Interfaces
{
	public interface IObjectCloning
	{
		object Clone ( CopyDepthEnum a_CopyDepth );
	}
}
