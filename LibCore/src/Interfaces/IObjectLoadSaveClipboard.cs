/*
 * Contract for an object that loads and saves itself by file name and copies or pastes itself
 * through the clipboard, each call reporting success as a bool.
 */
using System;

namespace LibCore.Interfaces
{
	public interface IObjectLoadSaveClipboard
	{
		string ObjectTypeDesignator { get; }
		Type SupportedInterface { get; }
		bool LoadObject ( string a_FullFileName );
		bool SaveObject ( string a_FullFileName );
		bool CopyObjectToClipboard ();
		bool PasteObjectFromClipboard ();
	}
}
