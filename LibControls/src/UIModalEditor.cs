/*
 * Supplies a property-grid type editor driven by the UIEditorAttribute on the edited property.
 * EditValue builds a UIModalEditorDialog from the attribute's editor type name, title and
 * auto-size flag, then shows it through the grid's editor service. It returns the edited object on
 * OK and the original object otherwise. Paint support is read once from the attribute's
 * PaintValueMethodName and cached. PaintValue then resolves that method by reflection, so it
 * relies on GetPaintValueSupported having run first.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using LibInterfaces;
using LibCore;

namespace LibControls
{
    public class UIModalEditor : UITypeEditor
    {
        /// <summary>
        /// These three fields are filled on the first GetPaintValueSupported call and are not
        /// re-read for later contexts.
        /// </summary>
        string m_PaintValueMethodName;
        bool m_PaintValueSupported;
        bool m_PaintValueSupportedAssigned;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {                                 
            //No edit style is required.
            if (context == null)
            {
                return base.GetEditStyle(context);
            }
            // Any non-null context gets DropDown, even though EditValue opens a dialog.
            return UITypeEditorEditStyle.DropDown;//tell context that this control will drop the editor down.
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            if (!m_PaintValueSupportedAssigned)
            {
                UIEditorAttribute l_UIEditorAttribute = context.PropertyDescriptor.Attributes[typeof(UIEditorAttribute)] as UIEditorAttribute;
                if (l_UIEditorAttribute != null)
                {
                    m_PaintValueMethodName = l_UIEditorAttribute.PaintValueMethodName;
                    // A null or empty method name means the value is not painted.
                    m_PaintValueSupported = !String.IsNullOrEmpty(m_PaintValueMethodName);
                }
                // Set even when the attribute is missing, so a missing attribute yields false
                // permanently for this instance.
                m_PaintValueSupportedAssigned = true;
            }
            return m_PaintValueSupported;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context == null || provider == null) return null;			 //Should not happen.
            // When the service is unavailable, the method skips to the final return null.
            IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (svc != null)
            {
                UIEditorAttribute l_UIEditorAttribute = context.PropertyDescriptor.Attributes[typeof(UIEditorAttribute)] as UIEditorAttribute;
                if (l_UIEditorAttribute == null)
                {
                    // A property without UIEditorAttribute is an error; it is logged and then
                    // thrown to the caller.
                    Exception l_Exception = new Exception("Cannot find attribute of type UIEditorAttribute.");
                    Log.Error("Error thrown at UIModalEditor.EditValue", l_Exception);
                    throw l_Exception;
                }
                UIModalEditorDialog l_UIModalEditorDialog = UIModalEditorDialog.EditObject(l_UIEditorAttribute.CustomEditorFullTypeName, l_UIEditorAttribute.CustomEditorTitle, l_UIEditorAttribute.AutoSizeEditor, value, Cursor.Position);
                // Child editors receive the owning instance, except those whose runtime class name
                // is exactly CategoryObjectEditorBase; the check compares simple names only, so
                // subclasses of that type are still introduced.
                if (l_UIModalEditorDialog.ObjectEditor is IChildObjectEditor && l_UIModalEditorDialog.ObjectEditor.GetType().Name != "CategoryObjectEditorBase")
                {
                    ((IChildObjectEditor)l_UIModalEditorDialog.ObjectEditor).IntroduceThroughParentObject(context.Instance, String.Empty);
                }
                DialogResult l_DialogResult = svc.ShowDialog(l_UIModalEditorDialog);
                // Any result other than OK, such as Cancel, returns the original object, leaving
                // the property's value as the dialog received it.
                if (l_DialogResult == DialogResult.OK)
                {
                    return l_UIModalEditorDialog.EditedObject;
                }
                else
                {
                    return l_UIModalEditorDialog.OriginalObject;
                }
            }
            return null;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            // If the type part of the stored name cannot be resolved, nothing is painted.
            Type l_Type = LibCore.Helpers.TypeHelper.GetClassTypeFromFullMethodName(m_PaintValueMethodName);
            if (l_Type != null)
            {
                string l_MethodName = LibCore.Helpers.TypeHelper.GetMethodNameFromFullName(m_PaintValueMethodName);
                // Only public static methods are found; the method is invoked with the
                // PaintValueEventArgs as its single argument, so its signature must accept exactly
                // that.
                System.Reflection.MethodInfo l_MethodInfo = l_Type.GetMethod(l_MethodName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
                if (l_MethodInfo != null) l_MethodInfo.Invoke(null, new Object[1] { e });//invoke the PaintValue function of the class.
            }
        }
    }
}
