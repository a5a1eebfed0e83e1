/*
 * Holds a study made of path profiles: a PathProfileCollection filled by CreateProfile, the name
 * of a UI editor class, and a link to the owning MacroPropagationStudy. Custom serialization
 * stores only the collection and the editor name, after a class version; the owner link is not
 * stored, so a loaded study has no owner until MyMacroPropagationStudy is set. Cloning copies the
 * collection but shares the owner. Two static properties remember the last opened and saved file
 * paths across runs through user app settings.
 */
using System;
using System.Text;
using System.Drawing.Design;
using System.Runtime.Serialization;

using LibCore;
using LibCore.Units;
using LibInterfaces;
using LibRasterEngine;
using LibRCGatewayShared;
using LibControls;
using LibControls.Editors;
using LibCore_CYRETIX;

using LibPointCollections.Geo;

namespace LibPropagation
{
	[Serializable]
	public class PathProfileStudy : ISerializable, ICloneable
	{
		public const string c_LastOpenedFullFileName		= "PathProfileStudy.LastOpenedFullFileName";
		public const string c_LastSavedFullFileName		= "PathProfileStudy.LastSavedFullFileName";

		public const int c_ClassVersion				= 1;

		[NonSerialized] static string m_LastOpenedStudyFullFileName;
		[NonSerialized] static string m_LastSavedStudyFullFileName;

		/// <summary>
		/// Not serialized and not cloned; the copy constructor shares the same reference.
		/// </summary>
		[NonSerialized] protected MacroPropagationStudy m_MyMacroPropagationStudy;

		protected string m_AssociatedUIEditorFullClassName;

		public MacroPropagationStudy MyMacroPropagationStudy
		{
			get { return m_MyMacroPropagationStudy; }
			set { m_MyMacroPropagationStudy = value; }
		}


		/// <summary>
		/// Created with the object so CreateProfile works right after any constructor; after
		/// Destroy sets it to null, CreateProfile throws a NullReferenceException.
		/// </summary>
		protected PathProfileCollection m_PathProfileCollection = new PathProfileCollection();

		public PathProfileCollection PathProfileCollection
		{
			get { return m_PathProfileCollection; }
			set { m_PathProfileCollection = value; }
		}


		public string AssociatedUIEditorFullClassName
		{
			get { return m_AssociatedUIEditorFullClassName; }
			set { m_AssociatedUIEditorFullClassName = value; }
		}

		public PathProfileStudy()
		{
			Initialize();
		}
		public PathProfileStudy( MacroPropagationStudy a_MacroPropagationStudy )
		{
			m_MyMacroPropagationStudy =  a_MacroPropagationStudy;
			Initialize();
		}

		/// <summary>
		/// Copy used by Clone: the collection goes through its own Clone while the owner reference
		/// is shared.
		/// </summary>
		public PathProfileStudy( PathProfileStudy rhs ) // legacy
		{
			m_MyMacroPropagationStudy = rhs.m_MyMacroPropagationStudy;		// don't really clone - can't
			m_PathProfileCollection = rhs.m_PathProfileCollection.Clone() as PathProfileCollection;
			m_AssociatedUIEditorFullClassName = rhs.m_AssociatedUIEditorFullClassName;
		}

		void Initialize()
		{

		}

		public PathProfile CreateProfile()
		{
			// The profile is added before it is returned, so the caller edits the instance the
			// study already holds.
			PathProfile profile = new PathProfile();
			m_PathProfileCollection.Add( profile );
			return profile;
		}

		public static string LastOpenedStudyFullFileName
		{
			get
			{
				// Loaded lazily: first the memory cache, then the local user's app settings, then
				// a wildcard path in the SolraLia documents folder.
				if( string.IsNullOrEmpty( m_LastOpenedStudyFullFileName ) )
				{
					m_LastOpenedStudyFullFileName = AppSettings.Get( c_LastOpenedFullFileName, null );
					if( string.IsNullOrEmpty( m_LastOpenedStudyFullFileName ) )
					{
						string folder = ( LibCore.Helpers.FileHelper.GetMyDocumentsSubFolder( "SolraLia" ) );
						// With nothing cached or stored, the result is a wildcard pattern in a
						// fixed My Documents subfolder, not an existing file.
						m_LastOpenedStudyFullFileName = LibCore.Helpers.FileHelper.FullFileName( folder, "*.*" );
					}
				}
				return m_LastOpenedStudyFullFileName;
			}
			// Updates the cache and writes the user app setting at once, so the getter finds the
			// value on the next run.
			set
			{
				m_LastOpenedStudyFullFileName = value;
				AppSettings.Set( AppSettingsTypeEnum.User, c_LastOpenedFullFileName, m_LastOpenedStudyFullFileName );
			}
		}

		/// <summary>
		/// Read-only, with the same lookup order as LastOpenedStudyFullFileName: cache, app
		/// settings, then the wildcard default.
		/// </summary>
		public static string LastSavedStudyFullFileName
		{
			get
			{
				if( string.IsNullOrEmpty( m_LastSavedStudyFullFileName ) )
				{
					m_LastSavedStudyFullFileName = AppSettings.Get( c_LastSavedFullFileName, null );
					if( string.IsNullOrEmpty( m_LastSavedStudyFullFileName ) )
					{
						string folder = (LibCore.Helpers.FileHelper.GetMyDocumentsSubFolder( "SolraLia" ));
						m_LastSavedStudyFullFileName = LibCore.Helpers.FileHelper.FullFileName( folder, "*.*" );
					}
				}
				return m_LastSavedStudyFullFileName;
			}
		}

		public virtual void Destroy()
		{
			m_PathProfileCollection = null;
		}

		/// <summary>
		/// Reads the keys written by GetObjectData; a missing key makes the SerializationInfo
		/// getters throw, and the owner study stays null.
		/// </summary>
		public PathProfileStudy( SerializationInfo info, StreamingContext context )
		{
			int classVersion = info.GetInt32( "c_ClassVersion" );
			m_PathProfileCollection = info.GetValue( "m_PathProfileCollection", typeof( PathProfileCollection ) ) as PathProfileCollection;
			m_AssociatedUIEditorFullClassName = info.GetString( "m_AssociatedUIEditorFullClassName" );
		}
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "c_ClassVersion", c_ClassVersion );
			info.AddValue( "m_PathProfileCollection", m_PathProfileCollection );
			info.AddValue( "m_AssociatedUIEditorFullClassName", m_AssociatedUIEditorFullClassName );
		}

		#region ICloneable Members

		public object Clone()
		{
			return new PathProfileStudy( this );
		}
		#endregion
	}
}
