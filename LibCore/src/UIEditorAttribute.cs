/*
 * An attribute that marks a struct, field or property with the full type name of a custom editor,
 * plus an optional title, an auto-size flag and a paint method name. It only stores these values.
 * Each constructor fills a larger set of them, and the settable properties let the rest be given
 * as named arguments. The auto-size flag starts as true and keeps that value unless a longer
 * constructor or the property changes it.
 */
using System;

namespace LibCore
{
    /// <summary>
    /// Used for custom UI Editor definition for classes and structures used as parameters in
    /// methods and object's properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct | AttributeTargets.Field |
        AttributeTargets.Property)]
    public class UIEditorAttribute : Attribute
    {
        // Members
        private bool m_AutoSizeEditor = true;
        /// <summary>
        /// The type name is kept as plain text. Nothing here resolves or checks it, so a wrong or
        /// null name passes through unchanged.
        /// </summary>
        private string m_CustomEditorFullTypeName;
        private string m_CustomEditorTitle;
        /// <summary>
        /// Stays null after the first two constructors unless it is set as a named property.
        /// </summary>
        private string m_PaintValueMethodName;

        // Properties
        public string CustomEditorFullTypeName
        {
            get
            {
                return m_CustomEditorFullTypeName;
            }
            set
            {
                m_CustomEditorFullTypeName = value;
            }
        }

        public string CustomEditorTitle
        {
            get
            {
                return m_CustomEditorTitle;
            }
            set
            {
                m_CustomEditorTitle = value;
            }
        }

        public bool AutoSizeEditor
        {
            get
            {
                return m_AutoSizeEditor;
            }
            set
            {
                m_AutoSizeEditor = value;
            }
        }

        public string PaintValueMethodName
        {
            get
            {
                return m_PaintValueMethodName;
            }
            set
            {
                m_PaintValueMethodName = value;
            }
        }

        // Constructors
        public UIEditorAttribute(string a_CustomEditorFullTypeName)
        {
            // The title and the paint method stay null here, and auto-size keeps its default of
            // true.
            m_CustomEditorFullTypeName = a_CustomEditorFullTypeName;
        }

        public UIEditorAttribute(string a_CustomEditorFullTypeName,
            string a_CustomEditorTitle, bool a_AutoSizeEditor)
        {
            m_CustomEditorFullTypeName = a_CustomEditorFullTypeName;
            m_CustomEditorTitle = a_CustomEditorTitle;
            m_AutoSizeEditor = a_AutoSizeEditor;
        }

        public UIEditorAttribute(string a_CustomEditorFullTypeName,
            string a_CustomEditorTitle, bool a_AutoSizeEditor,
            string a_PaintValueMethodName)
        {
            m_CustomEditorFullTypeName = a_CustomEditorFullTypeName;
            m_CustomEditorTitle = a_CustomEditorTitle;
            m_AutoSizeEditor = a_AutoSizeEditor;
            m_PaintValueMethodName = a_PaintValueMethodName;
        }
    }
}
