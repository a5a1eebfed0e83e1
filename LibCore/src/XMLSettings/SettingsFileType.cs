/*
 * Kinds of settings file, numbered 1 and 2, with no zero member.
 */
namespace XMLSettings
{
	public enum SettingsFileType
	{
		Main = 1,
		User = 2
	}
}
