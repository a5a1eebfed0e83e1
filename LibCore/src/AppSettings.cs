using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Web;

using XMLSettings;
using LibCore.Helpers;
using LibCore.Data;

namespace LibCore
{
    /// <summary>
    /// AppSettings class that provide many static methods for Settings handling.
    /// </summary>
    public class AppSettings
    {
        #region Constructors
        /// <summary>
        /// Create a private constructor to avoid others create instances of this class.
        /// </summary>
        private AppSettings()
        {
        }

        #endregion

        #region Set and Get SettingFile and SettingKey

        /// <summary>
        /// Created on first use by MainSettingsFile and only read again by CommitChanges, so a null
        /// here means the main file was never touched and there is nothing to write back.
        /// </summary>
        private static SettingsFile m_SettingsFile_Main = null;
        /// <summary>
        /// Gets MainSettingsFile.
        /// </summary>
        public static SettingsFile MainSettingsFile
        {
            // Lazy creation without locking: two threads reaching this first could each build a
            // SettingsFile, and only the one stored last is kept.
            get
            {
                if (m_SettingsFile_Main == null)
                {
                    m_SettingsFile_Main = new SettingsFile(SettingsFileType.Main);
                }

                return m_SettingsFile_Main;
            }
        }

        /// <summary>
        /// Gets MainSettings.
        /// </summary>
        public static SettingsKey MainSettings
        {
            // Every read or write through MainSettings forces the main file to be created, because
            // it goes through MainSettingsFile.
            get { return MainSettingsFile.Key; }
        }

        /// <summary>
        /// Stays null until UserSettingsFile is first read; the commit methods skip the user file
        /// while it is null.
        /// </summary>
        private static SettingsFile m_SettingsFile_User = null;

        /// <summary>
        /// Gets UserSettingsFile.
        /// </summary>
        public static SettingsFile UserSettingsFile
        {
            // Same lazy, unlocked creation as the main file, but for SettingsFileType.User.
            get
            {
                if (m_SettingsFile_User == null)
                {
                    m_SettingsFile_User = new SettingsFile(SettingsFileType.User);
                }

                return m_SettingsFile_User;
            }
        }

        /// <summary>
        /// Gets UserSettings.
        /// </summary>
        public static SettingsKey UserSettings
        {
            get { return UserSettingsFile.Key; }
        }

        /// <summary>
        /// Gets NodePathSeperator.
        /// </summary>
        public static char NodePathSeperator
        {
            // The get and set helpers here split paths on '.', never on this character, so it
            // takes no part in their path handling.
            get { return '/'; }
        }

        /// <summary>
        /// Setup main settings, write some settings to main settings.
        /// </summary>
        public static void SetupMainSettings()
        {
            // Any failure is logged and swallowed, so a caller cannot tell whether the Application
            // key was written.
            try
            {
                SettingsKey ApplicationKey = MainSettings.CreateSubKey("Application");
                if (ApplicationKey != null)
                {
                    // The name stored is the executable's file name without its extension, so an
                    // executable "Tool.exe" stores "Tool".
                    ApplicationKey.StoreSetting("Name", Path.GetFileNameWithoutExtension(Application.ExecutablePath));
                    ApplicationKey.StoreSetting("SettingsType", "Main");
                }

                // Writes the main file at once instead of waiting for CommitChanges.
                MainSettingsFile.Update();
            }
            catch (Exception ex)
            {
                Log.Error("Caught exception while setting up Main Application Settings.", ex);
            }
        }

        /// <summary>
        /// Setup user settings, write some settings to user settings.
        /// </summary>
        public static void SetupUserSettings()
        {
            // Mirrors SetupMainSettings for the user file; failures are logged and not rethrown.
            try
            {
                SettingsKey ApplicationKey = UserSettings.CreateSubKey("Application");
                if (ApplicationKey != null)
                {
                    ApplicationKey.StoreSetting("Name", Path.GetFileNameWithoutExtension(Application.ExecutablePath));
                    ApplicationKey.StoreSetting("SettingsType", "User");
                }

                // Writes the user file at once.
                UserSettingsFile.Update();
            }
            catch (Exception ex)
            {
                Log.Error("Caught exception while setting up User Application Settings.", ex);
            }
        }

        /// <summary>
        /// Converts a key path using the settings file conversion.
        /// </summary>
        /// <param name="a_KeyPath">Key path to convert.</param>
        /// <returns>Returns the converted key path.</returns>
        public static string ConvertKeyPath(string a_KeyPath)
        {
            return XMLSettings.SettingsFile.ConvertKeyPath(a_KeyPath);
        }

        #endregion
        #region Basic Get Methods

        /// <summary>
        /// Get string from Main settings.
        /// </summary>
        /// <param name="Path"> Setting Path </param>
        /// <returns>Returns the string under the Path</returns>
        public static string GetString(string Path)
        {
            // Always starts from the main file; use the overload that takes a key to read from
            // another file.
            SettingsKey pkey = MainSettings;

            // Iterate over parent nodes that are part of the Path.
            string[] nodeTree = Path.Split('.');
            // Every segment except the last names a child key, and the last names the setting.
            // "A.B.C" walks to A, then B, and reads setting C.
            for (int i = 0; i < nodeTree.Length - 1; i++)
            {
                // A missing child is not created here; if the indexer gives null, the next step
                // throws NullReferenceException.
                pkey = pkey[nodeTree[i]];
            }

            // Return the value of the setting with the given name from Main settings
            return pkey.GetSetting(nodeTree[nodeTree.Length - 1]);
        }

        /// <summary>
        /// Get string from custom SettingsKey.
        /// </summary>
        /// <param name="a_SettingsKey"> Custom SettingsKey object </param>
        /// <param name="Path"> Setting Path </param>
        /// <returns>Returns the string under the Path</returns>
        public static string GetString(SettingsKey a_SettingsKey, string Path)
        {
            SettingsKey pkey = a_SettingsKey;

            // Iterate over parent nodes that are part of the Path.
            string[] nodeTree = Path.Split('.');
            // Same walk as the main-file overload, starting from the key passed in; missing
            // children are not created.
            for (int i = 0; i < nodeTree.Length - 1; i++)
            {
                pkey = pkey[nodeTree[i]];
            }

            // Return the value of the setting with the given name from the given key
            return pkey.GetSetting(nodeTree[nodeTree.Length - 1]);
        }

        /// <summary>
        /// Get int from Main settings.
        /// </summary>
        /// <param name="Path"> Setting Path </param>
        /// <returns>Returns the integer under the Path</returns>
        public static int GetInt32(string Path)
        {
            // Reads from the main file only; a user-file value for the same path is not consulted.
            string key = GetString(Path);
            int i = 0;
            // When parsing fails, TryParse sets i to 0, so a missing or non-numeric setting reads
            // as 0 and cannot be told apart from a stored 0.
            int.TryParse(key, out i);
            return i;
        }

        #endregion
        #region Complex Get Methods

        /// <summary>
        /// Utility method to get or create the settings key RELATIVE to root key.
        /// </summary>
        /// <param name="a_RootKey"></param>
        /// <param name="a_KeyPath"></param>
        /// <param name="a_CreateIfMissing"></param>
        /// <returns>Returns a SettingsKey object.</returns>
        public static SettingsKey GetKey(SettingsKey a_RootKey, string a_KeyPath, bool a_CreateIfMissing)
        {
            // A null root or an empty path returns null rather than throwing; callers treat null
            // as "key unavailable".
            if (a_RootKey == null) return null;
            if (string.IsNullOrEmpty(a_KeyPath)) return null;                 // Invalid Setting Path

            SettingsKey pkey = a_RootKey;

            // Iterate over Key Path and make sure they all exist.
            string[] keyTree = a_KeyPath.Split('.');
            // The last segment is the setting name, so only the segments before it are walked.
            // "Window.Main.Left" ends at key Window/Main, and a path with no '.' returns the root
            // itself.
            for (int i = 0; i < keyTree.Length - 1; i ++)
            {
                SettingsKey childKey = pkey[keyTree[i]];
                if (childKey == null)
                {
                    if (a_CreateIfMissing)
                    {
                        // With a_CreateIfMissing, the read paths Get and Set also create the
                        // parent keys in the file as a side effect.
                        childKey = pkey.CreateSubKey(keyTree[i]);
                    }
                    else
                    {
                        // The non-creating mode is what IsSettingNameExist relies on to probe
                        // without changing the file.
                        return null;
                    }
                }

                pkey = childKey;
            }

            return pkey;
        }

        /// <summary>
        /// Extracts setting name from a SettingPath.
        /// </summary>
        /// <param name="a_SettingPath"></param>
        /// <returns>Returns setting name part of a setting path.</returns>
        public static string GetSettingName(string a_SettingPath)
        {
            // A path with no '.' has no setting name and returns null, so a one-segment path such
            // as "Left" is never read or written by Get, Set or IsSettingNameExist.
            int i = a_SettingPath.LastIndexOf('.');
            if (i < 0) return null;

            return a_SettingPath.Substring(i + 1);
        }

        /// <summary>
        /// Get settings using one interface for string settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <returns>Returns setting values as string.</returns>
        public static string Get(SettingsKey a_RootKey, string a_SettingPath, string a_DefaultValue)
        {
            // A null path becomes empty; GetKey then returns null, and the default is returned
            // after an error is logged.
            if (a_SettingPath == null) a_SettingPath = string.Empty;

            SettingsKey key = null;
            try
            {
                // Creates missing parent keys even though this is a read.
                key = GetKey(a_RootKey, a_SettingPath, true);
            }
            catch
            {
            }

            if (key == null)
            {
                Log.Error("Error in AppSettings.GetString(...). Cannot access or create key: " + a_SettingPath);
                return a_DefaultValue;
            }
   
            // Get the setting name from setting path.
            string strSettingName = GetSettingName(a_SettingPath);
            // A missing name is only logged here; the lookup below still runs with a null name,
            // and its exception is caught and logged again.
            if (string.IsNullOrEmpty(strSettingName))
            {
                Log.Error("Error in AppSettings.GetString(...). Invalid Setting Name: " + a_SettingPath);
            }

            // Now we get the setting from file.
            string strSettingValue = null;
            try
            {
                // An empty stored value is treated like a missing one, so "" can never be read
                // back in place of the default.
                strSettingValue = key.GetSetting(strSettingName, a_DefaultValue);
                if (string.IsNullOrEmpty(strSettingValue)) strSettingValue = a_DefaultValue;
            }
            catch
            {
                Log.Error("Error in AppSettings.GetString(...). Cannot retreive setting " + a_SettingPath);
            }

            // Null when the lookup threw, not the default; the typed overloads then fall back to
            // their own default through their empty check.
            return strSettingValue;
        }

        /// <summary>
        /// Get settings using one interface for integer settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting values as integer.</returns>
        public static int Get(SettingsKey a_RootKey, string a_SettingPath, int a_DefaultValue)
        {
            // The default goes in as a string, so a missing setting comes back as that text and is
            // parsed again, giving the same number.
            string strValue = Get(a_RootKey, a_SettingPath, a_DefaultValue.ToString());
            if (string.IsNullOrEmpty(strValue)) return a_DefaultValue;

            try
            {
                // Convert.ToInt32 parses in the current culture; text that is not a whole number
                // in the int range gives the default.
                return Convert.ToInt32(strValue);
            }
            catch
            {
                return a_DefaultValue;
            }
        }

        /// <summary>
        /// Get settings using one interface for float settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting values as float.</returns>
        public static float Get(SettingsKey a_RootKey, string a_SettingPath, float a_DefaultValue)
        {
            // float.ToString and Convert.ToSingle both follow the current culture, so a value
            // written under a culture with ',' as the decimal separator may fail to parse, or
            // parse wrongly, under another culture.
            string strValue = Get(a_RootKey, a_SettingPath, a_DefaultValue.ToString());
            if (string.IsNullOrEmpty(strValue)) return a_DefaultValue;

            try
            {
                return Convert.ToSingle(strValue);
            }
            catch
            {
                return a_DefaultValue;
            }
        }

        /// <summary>
        /// Get settings using one interface for double settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting values as double.</returns>
        public static double Get(SettingsKey a_RootKey, string a_SettingPath, double a_DefaultValue)
        {
            // Same culture rules as the float overload; a parse failure returns the default.
            string strValue = Get(a_RootKey, a_SettingPath, a_DefaultValue.ToString());
            if (string.IsNullOrEmpty(strValue)) return a_DefaultValue;

            try
            {
                return Convert.ToDouble(strValue);
            }
            catch
            {
                return a_DefaultValue;
            }
        }

        /// <summary>
        /// Get settings using one interface for boolean settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting values as boolean.</returns>
        public static bool Get(SettingsKey a_RootKey, string a_SettingPath, bool a_DefaultValue)
        {
            string strValue = Get(a_RootKey, a_SettingPath, a_DefaultValue.ToString());
            if (string.IsNullOrEmpty(strValue)) return a_DefaultValue;

            try
            {
                // Only "True" or "False" in any letter case, with surrounding spaces allowed, are
                // accepted; "1", "yes" and the like give the default.
                return Convert.ToBoolean(strValue);
            }
            catch
            {
                return a_DefaultValue;
            }
        }

        /// <summary>
        /// Get settings using one interface for Size type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default Size value.</param>
        /// <returns>Returns setting values as Size.</returns>
        public static Size Get(SettingsKey a_RootKey, string a_SettingPath, Size a_DefaultValue)
        {
            // The default is passed as Size.ToString text, so StringToSize has to accept that
            // format for a missing setting to come back as the default.
            string strValue = Get(a_RootKey, a_SettingPath, a_DefaultValue.ToString());
            if (string.IsNullOrEmpty(strValue)) return a_DefaultValue;

            Size size;

            try
            {
                size = StringHelper.StringToSize(strValue);
                // A stored size of zero width and height is taken as unset, so "{Width=0,
                // Height=0}" can never be read back.
                if (size == Size.Empty) size = a_DefaultValue;
            }
            catch
            {
                size = a_DefaultValue;
            }

            return size;
        }

        /// <summary>
        /// Get settings using one interface for Point type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default Point value.</param>
        /// <returns>Returns setting values as Point.</returns>
        public static Point Get(SettingsKey a_RootKey, string a_SettingPath, Point a_DefaultValue)
        {
            string strValue = Get(a_RootKey, a_SettingPath, a_DefaultValue.ToString());
            if (string.IsNullOrEmpty(strValue)) return a_DefaultValue;

            Point point;

            try
            {
                point = StringHelper.StringToPoint(strValue);
                // Point (0,0) equals Point.Empty and is replaced by the default, so a window saved
                // at the screen origin is restored at the default location instead.
                if (point == Point.Empty) point = a_DefaultValue;
            }
            catch
            {
                point = a_DefaultValue;
            }

            return point;
        }

        /// <summary>
        /// Get settings using one interface for Rectangle type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default Rectangle value.</param>
        /// <returns>Returns setting values as Rectangle.</returns>
        public static Rectangle Get(SettingsKey a_RootKey, string a_SettingPath, Rectangle a_DefaultValue)
        {
            string strValue = Get(a_RootKey, a_SettingPath, a_DefaultValue.ToString());
            if (string.IsNullOrEmpty(strValue)) return a_DefaultValue;

            Rectangle rectangle;

            try
            {
                rectangle = StringHelper.StringToRectangle(strValue);
                // A stored all-zero rectangle counts as unset and gives the default.
                if (rectangle == Rectangle.Empty) rectangle = a_DefaultValue;
            }
            catch
            {
                rectangle = a_DefaultValue;
            }

            return rectangle;
        }

        /// <summary>
        /// Get setting from using one interface for string type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static string Get(string a_SettingPath, string a_DefaultValue)
        {
            // The user file wins only when the setting name is already present there, compared
            // without regard to case; otherwise the main file is read, and that read creates
            // missing parent keys in it.
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get setting from using one interface for integer type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static int Get(string a_SettingPath, int a_DefaultValue)
        {
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get setting from using one interface for float type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static float Get(string a_SettingPath, float a_DefaultValue)
        {
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get setting from using one interface for double type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static double Get(string a_SettingPath, double a_DefaultValue)
        {
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get setting from using one interface for boolean type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static bool Get(string a_SettingPath, bool a_DefaultValue)
        {
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get setting from using one interface for Point type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static Point Get(string a_SettingPath, Point a_DefaultValue)
        {
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get setting from using one interface for Size type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static Size Get(string a_SettingPath, Size a_DefaultValue)
        {
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get setting from using one interface for Rectangle type settings.
        /// Returns a_DefaultValue when that settings cannot be found.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Default value.</param>
        /// <returns>Returns setting value from UserSettings when the setting exists there, otherwise from MainSettings.</returns>
        public static Rectangle Get(string a_SettingPath, Rectangle a_DefaultValue)
        {
            if (IsSettingNameExist(UserSettings, a_SettingPath))
            {
                return Get(UserSettings, a_SettingPath, a_DefaultValue);
            }

            return Get(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Get an enumeration setting.
        /// 
        /// To use this method call it like this:
        /// 
        /// AppSettings.GetEnum {ServerTypeEnum2} ("Server.ServerType", ServerTypeEnum2.None); 
        /// 
        /// Where ServerTypeEnum2 is an enumerator like that:
        /// 
        /// public enum ServerTypeEnum2 
        ///
        /// {
        /// None = 0,
        /// External = 1,
        /// Local = 2,
        /// };
        /// </summary>
        /// <param name="a_SettingPath"> Setting Path </param>
        /// <param name="a_DefaultEnumValue">Default value.</param>
        /// <returns>Returns the enumeration under the setting path</returns>
        public static T GetEnum<T>(string a_SettingPath, T a_DefaultEnumValue)
        {
            // The default enum value's name is used as the fallback text, so a missing setting
            // parses back to that value.
            string value = Get(a_SettingPath, a_DefaultEnumValue.ToString());
            if (string.IsNullOrEmpty(value)) return a_DefaultEnumValue;

            // Parsing failures are not caught here; whatever StringToEnum does with text that is
            // not a member of T reaches the caller.
            return (T)StringHelper.StringToEnum(value, typeof(T));
        }

        #endregion
        #region Basic Set Methods

        /// <summary>
        /// Set settings using unified interface with string type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as string.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, string a_SettingValue)
        {
            if (a_SettingPath == null) a_SettingPath = string.Empty;

            SettingsKey key = null;
            try
            {
                // Parent keys are created as needed, so writing "A.B.C" also creates keys A and
                // A/B.
                key = GetKey(a_RootKey, a_SettingPath, true);
            }
            catch
            {
            }

            if (key == null)
            {
                Log.Error("Error in AppSettings.SetString(...). Cannot access or create key: " + a_SettingPath);
                return;
            }

            // Get the setting name from setting path.
            string strSettingName = GetSettingName(a_SettingPath);
            // A path without '.' stops here, so nothing is stored for it.
            if (string.IsNullOrEmpty(strSettingName))
            {
                Log.Error("Error in AppSettings.SetString(...). Invalid Setting Name: " + a_SettingPath);
                return;
            }

            // Now we store the setting to file.
            try
            {
                // Only changes the file in memory; nothing is written to disk until Update is
                // called through the commit methods.
                key.StoreSetting(strSettingName, a_SettingValue);
            }
            catch
            {
                Log.Error("Error in AppSettings.SetString(...). Cannot store setting " + a_SettingPath);
            }
        }

        /// <summary>
        /// Set settings using unified interface with integer type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as integer.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, int a_SettingValue)
        {
            // Values are stored as their ToString text, in the same culture that the matching Get
            // parses with.
            Set(a_RootKey, a_SettingPath, a_SettingValue.ToString());
        }

        /// <summary>
        /// Set settings using unified interface with float type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as float.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, float a_SettingValue)
        {
            Set(a_RootKey, a_SettingPath, a_SettingValue.ToString());
        }

        /// <summary>
        /// Set settings using unified interface with double type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as double.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, double a_SettingValue)
        {
            Set(a_RootKey, a_SettingPath, a_SettingValue.ToString());
        }

        /// <summary>
        /// Set settings using unified interface with boolean type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as boolean.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, bool a_SettingValue)
        {
            Set(a_RootKey, a_SettingPath, a_SettingValue.ToString());
        }

        /// <summary>
        /// Set settings using unified interface with Point type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as Point.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, Point a_SettingValue)
        {
            // Stored as Point.ToString text; the Point Get relies on StringToPoint reading that
            // same format.
            Set(a_RootKey, a_SettingPath, a_SettingValue.ToString());
        }

        /// <summary>
        /// Set settings using unified interface with Size type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as Size.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, Size a_SettingValue)
        {
            Set(a_RootKey, a_SettingPath, a_SettingValue.ToString());
        }

        /// <summary>
        /// Set settings using unified interface with Rectangle type.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as Rectangle.</param>
        public static void Set(SettingsKey a_RootKey, string a_SettingPath, Rectangle a_SettingValue)
        {
            Set(a_RootKey, a_SettingPath, a_SettingValue.ToString());
        }

        /// <summary>
        /// Returns an explicitly defined SettingsKey with an identifier defined in AppSettingsTypeEnum.
        /// </summary>
        /// <param name="a_AppSettingsType">AppSettingsTypeEnum value indicating setting file type.</param>
        /// <returns>SettingsKey to MainSettings or UserSettings based on AppSettingsTypeEnum argument.</returns>
        private static SettingsKey GetRootKeyByAppSettingsType(AppSettingsTypeEnum a_AppSettingsType)
        {
            // Any value with the Main flag set chooses the main file, including MainAndUser; every
            // other value chooses the user file.
            if ((a_AppSettingsType & AppSettingsTypeEnum.Main) == AppSettingsTypeEnum.Main)
            {
                return MainSettings;
            }

            return UserSettings;
        }

        /// <summary>
        /// Set settings using unified interface with string type.
        /// </summary>
        /// <param name="a_AppSettingsType">AppSettingsTypeEnum value indicating setting file type.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as string.</param>
        public static void Set(AppSettingsTypeEnum a_AppSettingsType, string a_SettingPath, string a_SettingValue)
        {
            SettingsKey key = GetRootKeyByAppSettingsType(a_AppSettingsType);
            Set(key, a_SettingPath, a_SettingValue);

            // Only the exact value MainAndUser also writes to the user file; other flag
            // combinations that include Main write to the main file alone.
            if (a_AppSettingsType == AppSettingsTypeEnum.MainAndUser)
            {
                Set(UserSettings, a_SettingPath, a_SettingValue);
            }
        }

        /// <summary>
        /// Set settings using unified interface with integer type.
        /// </summary>
        /// <param name="a_AppSettingsType">AppSettingsTypeEnum value indicating setting file type.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as integer.</param>
        public static void Set(AppSettingsTypeEnum a_AppSettingsType, string a_SettingPath, int a_SettingValue)
        {
            SettingsKey key = GetRootKeyByAppSettingsType(a_AppSettingsType);
            Set(key, a_SettingPath, a_SettingValue);

            if (a_AppSettingsType == AppSettingsTypeEnum.MainAndUser)
            {
                Set(UserSettings, a_SettingPath, a_SettingValue);
            }
        }

        /// <summary>
        /// Set settings using unified interface with float type.
        /// </summary>
        /// <param name="a_AppSettingsType">AppSettingsTypeEnum value indicating setting file type.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as float.</param>
        public static void Set(AppSettingsTypeEnum a_AppSettingsType, string a_SettingPath, float a_SettingValue)
        {
            SettingsKey key = GetRootKeyByAppSettingsType(a_AppSettingsType);
            Set(key, a_SettingPath, a_SettingValue);

            if (a_AppSettingsType == AppSettingsTypeEnum.MainAndUser)
            {
                Set(UserSettings, a_SettingPath, a_SettingValue);
            }
        }

        /// <summary>
        /// Set settings using unified interface with double type.
        /// </summary>
        /// <param name="a_AppSettingsType">AppSettingsTypeEnum value indicating setting file type.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as double.</param>
        public static void Set(AppSettingsTypeEnum a_AppSettingsType, string a_SettingPath, double a_SettingValue)
        {
            SettingsKey key = GetRootKeyByAppSettingsType(a_AppSettingsType);
            Set(key, a_SettingPath, a_SettingValue);

            if (a_AppSettingsType == AppSettingsTypeEnum.MainAndUser)
            {
                Set(UserSettings, a_SettingPath, a_SettingValue);
            }
        }

        /// <summary>
        /// Set settings using unified interface with boolean type.
        /// </summary>
        /// <param name="a_AppSettingsType">AppSettingsTypeEnum value indicating setting file type.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_SettingValue">Setting value as boolean.</param>
        public static void Set(AppSettingsTypeEnum a_AppSettingsType, string a_SettingPath, bool a_SettingValue)
        {
            SettingsKey key = GetRootKeyByAppSettingsType(a_AppSettingsType);
            Set(key, a_SettingPath, a_SettingValue);

            if (a_AppSettingsType == AppSettingsTypeEnum.MainAndUser)
            {
                Set(UserSettings, a_SettingPath, a_SettingValue);
            }
        }

        /// <summary>
        /// Returns true settings name exist in setting file, false otherwise.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <returns>Returns boolean.</returns>
        public static bool IsSettingNameExist(SettingsKey a_RootKey, string a_SettingPath)
        {
            if (a_SettingPath == null) a_SettingPath = string.Empty;

            SettingsKey key = null;
            try
            {
                // Probes without creating keys, so asking whether a setting exists never adds
                // parent keys to the file.
                key = GetKey(a_RootKey, a_SettingPath, false);
            }
            catch
            {
            }

            if (key == null) return false;

            // Get the setting name from setting path.
            string strSettingName = GetSettingName(a_SettingPath);
            if (string.IsNullOrEmpty(strSettingName)) return false;

            // Get setting names from current key.
            string[] settingNames = key.GetSettingNames();
            if (settingNames == null || settingNames.Length == 0) return false;

            // Search.
            foreach (string settingName in settingNames)
            {
                // The name is compared without regard to case, so "left" matches a stored "Left".
                if (string.Compare(settingName, strSettingName, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check setting exists in setting file. When not, set the default value.
        /// </summary>
        /// <param name="a_RootKey">Explicitly defined setting file key.</param>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Setting value as string.</param>
        public static void CheckSetting(SettingsKey a_RootKey, string a_SettingPath, string a_DefaultValue)
        {
            if (a_SettingPath == null) a_SettingPath = string.Empty;

            try
            {
                // An existing setting is left alone even when its value is empty; only a missing
                // name gets the default.
                if (IsSettingNameExist(a_RootKey, a_SettingPath)) return;

                Set(a_RootKey, a_SettingPath, a_DefaultValue);
            }
            catch
            {
                Log.Error("Error in AppSettings.CheckSetting(...). Cannot retreive/store setting " + a_SettingPath);
            }
        }

        /// <summary>
        /// Check setting exists in setting file. When not, set the default value.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Setting value as string.</param>
        public static void CheckSetting(string a_SettingPath, string a_DefaultValue)
        {
            // Defaults from the path-only overloads always go into the main file.
            CheckSetting(MainSettings, a_SettingPath, a_DefaultValue);
        }

        /// <summary>
        /// Check setting exists in setting file. When not, set the default value.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Setting value as integer.</param>
        public static void CheckSetting(string a_SettingPath, int a_DefaultValue)
        {
            CheckSetting(MainSettings, a_SettingPath, a_DefaultValue.ToString());
        }

        /// <summary>
        /// Check setting exists in setting file. When not, set the default value.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Setting value as float.</param>
        public static void CheckSetting(string a_SettingPath, float a_DefaultValue)
        {
            CheckSetting(MainSettings, a_SettingPath, a_DefaultValue.ToString());
        }

        /// <summary>
        /// Check setting exists in setting file. When not, set the default value.
        /// </summary>
        /// <param name="a_SettingPath">Setting path relative to setting file key.</param>
        /// <param name="a_DefaultValue">Setting value as double.</param>
        public static void CheckSetting(string a_SettingPath, double a_DefaultValue)
        {
            CheckSetting(MainSettings, a_SettingPath, a_DefaultValue.ToString());
        }

        #endregion
        #region Commit

        /// <summary>
        /// Check all setting files with commit changes.
        /// </summary>
        public static void CommitChanges()
        {
            // A file that was never accessed is skipped, so committing never creates a settings
            // file.
            if (m_SettingsFile_Main != null) 
                m_SettingsFile_Main.Update();

            if (m_SettingsFile_User != null) 
                m_SettingsFile_User.Update();
        }

        /// <summary>
        /// Check application settings with commit changes.
        /// </summary>
        public static void CommitApplicationSettings()
        {
            // Despite its name this commits the user file, the same as CommitUserSettings; the
            // main file is not written.
            if (m_SettingsFile_User != null) 
                m_SettingsFile_User.Update();
        }

        /// <summary>
        /// Check user settings with commit changes.
        /// </summary>
        public static void CommitUserSettings()
        {
            if (m_SettingsFile_User != null) 
                m_SettingsFile_User.Update();
        }

        #endregion
        #region More Basic Settings Methods

        /// <summary>
        /// Get control bounds from previous settings.
        /// </summary>
        /// <param name="a_ControlName"></param>
        /// <returns>Return control rectangle.</returns>
        public static Rectangle GetControlBounds(string a_ControlName)
        {
            // The fallback size is the primary screen, while the limits below use the whole
            // virtual screen, which covers all monitors.
            Rectangle screenSize = Screen.PrimaryScreen.Bounds;
            Size virtualSize = SystemInformation.VirtualScreen.Size;

            // Missing values default to 0, so a control with no saved bounds opens at the top-left
            // corner.
            int left = Get(UserSettings, a_ControlName + ".Left", 0);
            if (left < 0)
            {
                left = 0;       // Move the control back to the left edge to keep it visible.
            }
            else if (left > virtualSize.Width * 0.85)
            {
                // Keeps at least 15% of the virtual width to the right of the left edge. With a
                // virtual width of 3840 the largest left allowed is 3264.
                left = (int)(virtualSize.Width * 0.85);
            }

            int top = Get(UserSettings, a_ControlName + ".Top", 0);
            if (top < 0)
            {
                top = 0;       // Move the control back to the top edge to keep it visible.
            }
            else if (top > virtualSize.Height * 0.85)
            {
                top = (int)(virtualSize.Height * 0.85);
            }

            int width = Get(UserSettings, a_ControlName + ".Width", -1);
            // A missing width reads as -1, and anything under 100 or wider than the virtual screen
            // becomes the full primary-screen width.
            if (width < 100 || width > virtualSize.Width)
            {
                width = screenSize.Width;
            }
           
            int height = Get(UserSettings, a_ControlName + ".Height", -1);
            // Same rule as width: outside 100 up to the virtual height, the primary-screen height
            // is used.
            if (height < 100 || height > virtualSize.Height)
            {
                height = screenSize.Height;
            }

            Rectangle controlBounds = new Rectangle(left, top, width, height);
            // The clamped bounds are written back and the user file committed, so every read also
            // writes to disk.
            SetControlBounds(controlBounds, a_ControlName);
            return controlBounds;
        }

        /// <summary>
        /// Get control bounds from previous settings.
        /// </summary>
        /// <param name="a_ControlName"></param>
        /// <param name="a_DefaultBounds"></param>
        /// <returns>Return control rectangle.</returns>
        public static Rectangle GetControlBounds(string a_ControlName, Rectangle a_DefaultBounds)
        {
            // All four values must already exist in the user file; if any is missing the caller's
            // default is returned and nothing is written.
            if (!IsSettingNameExist(UserSettings, a_ControlName + ".Left")) return a_DefaultBounds;
            if (!IsSettingNameExist(UserSettings, a_ControlName + ".Top")) return a_DefaultBounds;
            if (!IsSettingNameExist(UserSettings, a_ControlName + ".Width")) return a_DefaultBounds;
            if (!IsSettingNameExist(UserSettings, a_ControlName + ".Height")) return a_DefaultBounds;

            Rectangle screenSize = Screen.PrimaryScreen.Bounds;
            Size virtualSize = SystemInformation.VirtualScreen.Size;

            int left = Get(UserSettings, a_ControlName + ".Left", 0);
            if (left < 0)
            {
                left = 0;       // Move the control back to the left edge to keep it visible.
            }
            else if (left > virtualSize.Width * 0.85)
            {
                left = (int)(virtualSize.Width * 0.85);
            }

            int top = Get(UserSettings, a_ControlName + ".Top", 0);
            if (top < 0)
            {
                top = 0;       // Move the control back to the top edge to keep it visible.
            }
            else if (top > virtualSize.Height * 0.85)
            {
                top = (int)(virtualSize.Height * 0.85);
            }

            int width = Get(UserSettings, a_ControlName + ".Width", -1);
            if (width < 100 || width > virtualSize.Width)
            {
                width = screenSize.Width;
            }
           
            int height = Get(UserSettings, a_ControlName + ".Height", -1);
            if (height < 100 || height > virtualSize.Height)
            {
                height = screenSize.Height;
            }

            // Unlike a_DefaultBounds, these clamped bounds are stored and committed.
            Rectangle controlBounds = new Rectangle(left, top, width, height);
            SetControlBounds(controlBounds, a_ControlName);
            return controlBounds;
        }

        /// <summary>
        /// Store control bounds.
        /// </summary>
        /// <param name="a_Rectangle">Control rectangle.</param>
        /// <param name="a_ControlName">Control name.</param>
        public static void SetControlBounds(Rectangle a_Rectangle, string a_ControlName)
        {
            Set(UserSettings, a_ControlName + ".Left", a_Rectangle.Left);
            Set(UserSettings, a_ControlName + ".Top", a_Rectangle.Top);
            Set(UserSettings, a_ControlName + ".Width", a_Rectangle.Width);
            Set(UserSettings, a_ControlName + ".Height", a_Rectangle.Height);

            // Commits only the user file, where the bounds are kept.
            CommitUserSettings();
        }

        /// <summary>
        /// Save DockPanel settings into user settings.
        /// </summary>
        /// <param name="a_DockPanel">DockPanel type object to store.</param>
        /// <param name="a_ControlName">Control name.</param>
        public static void StoreDockPanelSettings(object a_DockPanel, string a_ControlName)
        {
            try
            {
                // Properties are read by name and cast; a value of another type throws and is
                // logged, and any fields already written before it remain changed.
                Set(UserSettings, a_ControlName + ".Tabbed", (bool)ObjectHelper.GetPropertyValue(a_DockPanel, "Tabbed"));
                // Visibility is saved as text, and RestoreDockPanelSettings passes that text back
                // to SetPropertyValue as a string.
                Set(UserSettings, a_ControlName + ".Visibility", ObjectHelper.GetPropertyValue(a_DockPanel, "Visibility").ToString());
                Set(UserSettings, a_ControlName + ".FloatVertical", (bool)ObjectHelper.GetPropertyValue(a_DockPanel, "FloatVertical"));
                Set(UserSettings, a_ControlName + ".FloatLocation", (Point)ObjectHelper.GetPropertyValue(a_DockPanel, "FloatLocation"));
                Set(UserSettings, a_ControlName + ".Count", (int)ObjectHelper.GetPropertyValue(a_DockPanel, "Count"));
                Set(UserSettings, a_ControlName + ".FloatSize", (Size)ObjectHelper.GetPropertyValue(a_DockPanel, "FloatSize"));
                Set(UserSettings, a_ControlName + ".XtraBounds", (Rectangle)ObjectHelper.GetPropertyValue(a_DockPanel, "XtraBounds"));
                // TabsPosition and ImageIndex are saved but not restored by
                // RestoreDockPanelSettings.
                Set(UserSettings, a_ControlName + ".TabsPosition", ObjectHelper.GetPropertyValue(a_DockPanel, "TabsPosition").ToString());
                Set(UserSettings, a_ControlName + ".XtraID", (int)ObjectHelper.GetPropertyValue(a_DockPanel, "XtraID"));
                Set(UserSettings, a_ControlName + ".ImageIndex", (int)ObjectHelper.GetPropertyValue(a_DockPanel, "ImageIndex"));
            }
            catch (Exception)
            {
                // Unlike SetControlBounds, nothing here commits the user file, so the caller has
                // to commit for these values to reach disk.
                Log.Error("Cannot store DockPanel " + a_ControlName + " settings.");
            }
        }

        /// <summary>
        /// Restore DockPanel visibility settings.
        /// </summary>
        /// <param name="a_DockPanel">DockPanel type object to restore.</param>
        /// <param name="a_ControlName">Control name.</param>
        public static void RestoreDockPanelSettings(object a_DockPanel, string a_ControlName)
        {
            try
            {
                // Values are set one by one in this order; a failure part way through leaves the
                // earlier properties already applied.
                object value = Get(UserSettings, a_ControlName + ".Tabbed", false);
                ObjectHelper.SetPropertyValue(a_DockPanel, "Tabbed", value);

                value = Get(UserSettings, a_ControlName + ".Visibility", "Visible");
                ObjectHelper.SetPropertyValue(a_DockPanel, "Visibility", value);

                value = Get(UserSettings, a_ControlName + ".FloatVertical", false);
                ObjectHelper.SetPropertyValue(a_DockPanel, "FloatVertical", value);

                value = Get(UserSettings, a_ControlName + ".FloatLocation", new Point(500, 500));
                ObjectHelper.SetPropertyValue(a_DockPanel, "FloatLocation", value);

                // Count is restored before FloatSize and XtraBounds.
                value = Get(UserSettings, a_ControlName + ".Count", 0);
                ObjectHelper.SetPropertyValue(a_DockPanel, "Count", value);

                value = Get(UserSettings, a_ControlName + ".FloatSize", new Size(300, 300));
                ObjectHelper.SetPropertyValue(a_DockPanel, "FloatSize", value);

                value = Get(UserSettings, a_ControlName + ".XtraBounds", new Rectangle(500, 500, 300, 300));
                ObjectHelper.SetPropertyValue(a_DockPanel, "XtraBounds", value);

                value = Get(UserSettings, a_ControlName + ".XtraID", -1);
                ObjectHelper.SetPropertyValue(a_DockPanel, "XtraID", value);
            }
            catch (Exception)
            {
                Log.Error("Cannot restore DockPanel " + a_ControlName + " settings.");
            }
        }

        #endregion
        #region More Complex Methods

        /// <summary>
        /// Get LookAndFeel Settings.
        /// </summary>
        /// <returns>Returns a object.</returns>
        public static HeteroData GetLookAndFeel()
        {
            // Missing entries come back as empty strings, so an unset look and feel gives four
            // empty values and never null.
            string style = Get(UserSettings, "LookAndFeel.Style", string.Empty);
            string skinname = Get(UserSettings, "LookAndFeel.SkinName", string.Empty);
            string usextheme = Get(UserSettings, "LookAndFeel.UseXPTheme", string.Empty);
            string usedefaultlookandfeel = Get(UserSettings, "LookAndFeel.UseDefaultLookAndFeel", string.Empty);

            HeteroData data = new HeteroData();
            data.Add("Style", style);
            data.Add("SkinName", skinname);
            data.Add("UseXPTheme", usextheme);
            data.Add("UseDefaultLookAndFeel", usedefaultlookandfeel);

            return data;
        }

        /// <summary>
        /// Set LookAndFeel Settings.
        /// </summary>
        public static void SetLookAndFeel(string a_Style, string a_SkinName, bool a_UseXPTheme, bool a_UseDefaultLookAndFeel)
        {
            Set(UserSettings, "LookAndFeel.Style", a_Style);
            Set(UserSettings, "LookAndFeel.SkinName", a_SkinName);
            // Booleans are stored as "True"/"False", and GetLookAndFeel returns that text as it
            // is, unparsed.
            Set(UserSettings, "LookAndFeel.UseXPTheme", a_UseXPTheme.ToString());
            // Not committed here; the values reach disk only when the user file is next committed.
            Set(UserSettings, "LookAndFeel.UseDefaultLookAndFeel", a_UseDefaultLookAndFeel.ToString());
        }

        #endregion
    }
}
