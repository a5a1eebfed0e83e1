/*
 * Loads an XML settings document from a file next to the executable or in the user data folder and
 * exposes its root element as a SettingsKey. The constructors only pick the file path; open() runs
 * during typed construction when the file is found, or lazily on the first Key access. Once open,
 * document change events set a dirty flag. Update() and the application exit handler write the
 * file back only when that flag is set.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using LibCore;

namespace XMLSettings
{
    /// <summary>
    /// Represents a container of settings known as a Settings File and provides methods to access the values.
    /// </summary>
    public sealed class SettingsFile
    {
        /// <summary>
        /// Message text passed to ArgumentNullException when a required path is null or empty.
        /// </summary>
        const string RES_NullParameter = "The specified string parameter is null or empty.";
        const string RES_XmlFormat = "Could not Parse or Load the SettingsFile";
        const string RES_RootName = "Settings";
        const string RES_FileName = "Settings.xml";

        // *_ExtendedFileName: file has the run file name with different extensions.
        const string RES_ExtendedFileName_MainSettings = "MainSettings.xml";
        /// <summary>
        /// The user variant is prefixed with the login name, so user1 gives Tool.user1Settings.xml.
        /// </summary>
        const string RES_ExtendedFileName_UserSettings = "Settings.xml";
        public const char RES_NodePathSeperator = '/';

        #region Fields
        XmlDocument data;
        SettingsKey root;
        bool isOpen;
        bool hasChanges;
        string fileName;
        #endregion

        #region Constructors
        /// <summary>
        /// Only sets the path under the user data folder; the file is opened on first Key access.
        /// </summary>
        public SettingsFile()
        {
            string userFolder = Application.UserAppDataPath;
            fileName = Path.Combine(userFolder, RES_FileName);

            // The static exit event keeps this instance alive until exit, so pending changes are
            // saved.
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
        }

        public SettingsFile(SettingsFileType a_SettingsFileType)
        {
            Create(a_SettingsFileType);
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
        }
        #endregion


        #region Methods
        void open()
        {
            // Validate.
            if (fileName == null || fileName == string.Empty) throwParameterNullException("fileName");

            // Open.
            data = new XmlDocument();
            // A null resolver stops the loader from fetching external resources named in the
            // document.
            data.XmlResolver = null;
            bool isCreating = false;
            if (File.Exists(fileName))
            {
                try
                {
                    data.Load(fileName);
                }
                catch (XmlException ex)
                {
                    // Parse errors are rethrown as SettingsFormatException with the line and
                    // column where parsing failed.
                    throwXmlFormatException(ex);
                }
                root = new SettingsKey(data.DocumentElement, true);
            }
            else
            {
                // A missing file starts as an empty document with a single Settings root element.
                data.AppendChild(data.CreateElement(RES_RootName));
                root = new SettingsKey(data.DocumentElement, true);
                isCreating = true;
            }

            // Configure changes handling.
            XmlNodeChangedEventHandler eventHandler = new XmlNodeChangedEventHandler(handleChanges);
            data.NodeChanged += eventHandler;
            data.NodeInserted += eventHandler;
            data.NodeRemoved += eventHandler;
            // The flag is cleared after the handlers are attached, so building the root does not
            // count as a change.
            hasChanges = false;
            isOpen = true;
            // Writes the new root-only file to disk at once, so it exists for later loads.
            if (isCreating) data.Save(fileName);
        }

        internal void update()
        {
            // Nothing is written when no node changed, including when the file was never opened.
            if (hasChanges) data.Save(fileName);
            hasChanges = false;
        }

        void throwParameterNullException(string parameterName)
        {
            throw new ArgumentNullException(parameterName, RES_NullParameter);
        }

        void throwXmlFormatException(XmlException internalException)
        {
            // The file name is appended straight after the message text.
            string msg = RES_XmlFormat + fileName;
            throw new SettingsFormatException(msg, internalException.LineNumber, internalException.LinePosition, internalException);
        }

        void handleChanges(object sender, XmlNodeChangedEventArgs e)
        {
            hasChanges = true;
        }

        void OnApplicationExit(object sender, EventArgs e)
        {
            update();
        }

        private void Create(string settingsFileName)
        {
            fileName = settingsFileName;
            open();
        }

        private void Create(SettingsFileType a_SettingsFileTypeEnum)
        {
            string settingsFilename = null;
            switch (a_SettingsFileTypeEnum)
            {
                case SettingsFileType.Main:
                    settingsFilename = RES_ExtendedFileName_MainSettings;
                    break;
                case SettingsFileType.User:
                    // Login name of the current Windows user, used as a file name prefix.
                    string userNameStr = SystemInformation.UserName;
                    settingsFilename = userNameStr + RES_ExtendedFileName_UserSettings;
                    break;
                default:
                    throw new Exception("Nonexisting Settings type");
            }

            // The new extension replaces .exe; ChangeExtension adds the leading dot when it is
            // missing.
            string fullFilePath = Path.ChangeExtension(Application.ExecutablePath, settingsFilename);

            fileName = fullFilePath;
            // When the helper reports no file, this logs an error and leaves the instance
            // unopened. The first Key access then calls open(), which creates a new file.
            if (!LibCore.Helpers.FileHelper.IsExisting(fullFilePath))
            {
                LibCore.Log.Error("Cannot find Settings File " + settingsFilename);
                return;
            }
            open();
        }

        public void Create()
        {
            // Resolves to the same path as the Main settings type, but opens or creates the file
            // without checking first.
            string fullFilePath = Path.ChangeExtension(Application.ExecutablePath, ".MainSettings.xml");
            fileName = fullFilePath;
            open();
        }

        public void Update()
        {
            update();
        }

        public void WriteTo(XmlWriter w)
        {
            data.WriteTo(w);
        }
        #endregion


        #region Static Methods

        /// <summary>
        /// Converts a period delimiter node path into a slash delimiter node path.
        /// </summary>
        /// <param name="keyPath">Input string with optional period-based key path.</param>
        /// <returns>Returns an XPath expression to the node.</returns>
        public static string ConvertKeyPath(string keyPath)
        {
            // For example, Display.Width becomes Display/Width.
            return keyPath.Replace('.', '/');
        }
        #endregion Static Methods



        #region Properties

        /// <summary>
        /// Gets the root SettingsKey.
        /// </summary>
        public SettingsKey Key
        {
            get
            {
                // Opens on demand, which covers the default constructor and a typed file that was
                // not found.
                if (!isOpen) open();
                return root;
            }
        }


        #endregion Properties

    }


}
