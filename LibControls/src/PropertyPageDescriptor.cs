/*
 * Holds the settings for one property page as a designer-visible component: title, description,
 * data source and key, and the editor control to show. When no editor control was assigned, the
 * first read of EditorControl creates one. It looks up the full type name through
 * TypeHelper.FindType and calls the type's parameterless constructor. If the lookup or
 * construction fails, the field stays null and an error is logged. Callers must then handle a null
 * EditorControl, and each later read tries creation again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LibCore;
using LibCore.Helpers;

namespace LibControls
{
    public partial class PropertyPageDescriptor : Component
    {
        private string m_PageTitle;
        private string m_PageDescription;
        private object m_DataSource;
        private string m_DataSourceKey;
        private string m_EditorControlFullTypeName;
        private UserControl m_EditorControl;
        private object m_Tag;
        private bool m_autoGeneratePages;
        public PropertyPageDescriptor()
        {
            this.InitializeComponent();
        }

        public PropertyPageDescriptor(IContainer container)
        {
            // Adding the instance to the container ties its disposal to the container's disposal.
            container.Add(this);

            this.InitializeComponent();
        }
        /// <summary>
        /// This constructor skips InitializeComponent, so components stays null, and Dispose checks
        /// for null before using it. A null a_EditorControl falls back to lazy creation from
        /// a_EditorControlFullTypeName.
        /// </summary>
        public PropertyPageDescriptor(string a_PageTitle, string a_PageDescription, object a_DataSource, string a_DataSourceKey, string a_EditorControlFullTypeName, UserControl a_EditorControl)
        {
            this.m_PageTitle = a_PageTitle;
            this.m_PageDescription = a_PageDescription;
            this.m_DataSource = a_DataSource;
            this.m_DataSourceKey = a_DataSourceKey;
            this.m_EditorControlFullTypeName = a_EditorControlFullTypeName;
            this.m_EditorControl = a_EditorControl;
        }

        [Browsable(true)]
        public string PageTitle
        {
            get { return this.m_PageTitle; }
            set { this.m_PageTitle = value; }
        }
        [Browsable(true)]
        public string PageDescription
        {
            get { return this.m_PageDescription; }
            set { this.m_PageDescription = value; }
        }
        [Browsable(true)]
        public object DataSource
        {
            get { return this.m_DataSource; }
            set { this.m_DataSource = value; }
        }
        [Browsable(true)]
        public string DataSourceKey
        {
            get { return this.m_DataSourceKey; }
            set { this.m_DataSourceKey = value; }
        }
        [Browsable(true)]
        public string EditorControlFullTypeName
        {
            get { return this.m_EditorControlFullTypeName; }
            set { this.m_EditorControlFullTypeName = value; }
        }

        [Browsable(true)]
        public UserControl EditorControl
        {
            get
            {
                // Creation is tried on every read while the field is null, not only the first
                // time.
                if (this.m_EditorControl == null)
                    CreateEditorControl();
                return this.m_EditorControl;
            }

            set { this.m_EditorControl = value; }
        }
        [Browsable(true)]
        public object Tag
        {
            get { return this.m_Tag; }
            set { this.m_Tag = value; }
        }

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public bool AutoGeneratePages { get { return this.m_autoGeneratePages; } set { this.m_autoGeneratePages = value; } }

        private void CreateEditorControl()
        {

            var type = TypeHelper.FindType(this.m_EditorControlFullTypeName);
            if (type == null)
            {
                // The branches differ only in the log text. A title of "Colors" logs "...in
                // ColorsPropertyPageDescriptor".
                if (string.IsNullOrEmpty(this.PageTitle))
                {
                    Log.Error("Missing EditorControlFullTypeName in PropertyPageDescriptor");
                    return;
                }
                else
                {
                    Log.Error("Missing EditorControlFullTypeName in " + this.PageTitle + "PropertyPageDescriptor");
                    return;
                }
            }
            try
            {
                // `as UserControl` gives null without an exception or a log entry when the type
                // isn't a UserControl. The field then stays null, and the next read retries.
                this.m_EditorControl = Activator.CreateInstance(type) as UserControl;
            }
            catch (Exception x)
            {
                Log.Error("Cannot instantiate Editor Control of type " + this.m_EditorControlFullTypeName + " in propertyPageDescriptor", x);
                // Keeps the field null after a constructor throws, so EditorControl returns null
                // and the next read retries.
                this.m_EditorControl = null;
            }
        }
    }
}
