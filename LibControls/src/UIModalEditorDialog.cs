/*
 * Builds a modal dialog around an editor UserControl that is chosen by type name at run time and
 * bound to one object through IObjectEditor. The static EditObject factories find and create the
 * editor, dock it with IntroduceCustomEditor, store the object with IntroduceObjectToEdit, give
 * the editor that object, and clamp the window position to the primary screen. The OK button sets
 * the accept flag that EditedObject reads. OK, and Apply once EnableApply has been called, write
 * the editor's current EditObject into a named property of a parent object through
 * ObjectHelper.SetPropertyValue.
 */
using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LibControls
{
    /// <summary>
    /// Form used to create and uppdate the object details. 
    /// </summary>
    public partial class UIModalEditorDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Constructors
        public UIModalEditorDialog()
        {
            InitializeComponent();
        }
        #endregion




        #region Properties

        public string EditorTitle
        {
            get
            {
                return m_EditorDescriptionLabel.Text;
            }
            set
            {
                // The value goes to both the window caption and the description label; the getter
                // reads it back from the label only.
                this.Text = value;
                m_EditorDescriptionLabel.Text = value;
            }
        }

        public IObjectEditor ObjectEditor
        {
            get
            {
                return m_ObjectEditor;
            }
            set
            {
                m_ObjectEditor = value;
            }
        }


        /// <summary>
        /// Obtains the object being Edited
        /// </summary>
        public  object ObjectToEdit
        {
            get
            {
                return m_ObjectToEdit;
            }
        }

        /// <summary>
        /// Returns null until OK has been clicked. After that it returns the editor's current
        /// EditObject, or the stored object when no editor is set.
        /// </summary>
        public object EditedObject
        {
            get
            {
                if (m_AcceptChanges == true)
                {
                    if (m_ObjectEditor != null)
                    {
                        return m_ObjectEditor.EditObject;
                    }
                    else
                    {
                        return m_ObjectToEdit;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        public object OriginalObject
        {
            get
            {
                return m_OriginalObject;
            }
        }
        #endregion

        #region Private variable
        /// <summary>
        /// IntroduceObjectToEdit sets this and m_OriginalObject to the same reference, so the two
        /// start out as one reference; the editor works on it through IObjectEditor.EditObject.
        /// </summary>
        private object m_ObjectToEdit;
        private object m_OriginalObject;
        /// <summary>
        /// Set to true only by the OK click and reset to false by IntroduceObjectToEdit.
        /// </summary>
        private bool m_AcceptChanges;
        private IObjectEditor m_ObjectEditor;
        #endregion


        /// <summary>
        /// Adds the custom editor control to the dialog and, if requested,
        /// sizes the dialog to fit it.
        /// </summary>
        /// <param name="a_UserEditorControl"></param>
        /// <param name="a_AutoSizeEditor"></param>
        public void IntroduceCustomEditor(UserControl a_UserEditorControl, bool a_AutoSizeEditor)
        {
            // The editor is added before any sizing, and it is docked to fill only at the end,
            // after the dialog has taken its final size.
            m_CustomControlPanel.Controls.Add(a_UserEditorControl);

            if (a_AutoSizeEditor == true)
            {
                int DialogFrameWidthSum, DialogFrameHeightSum, SizedDialogWidth, SizedDialogHeight;
                // The frame size is the outer size minus the client area. For example, a 305x371
                // form with a 289x332 client gives a frame of 16x39.
                DialogFrameWidthSum = Size.Width - ClientRectangle.Width;
                DialogFrameHeightSum = Size.Height - this.ClientRectangle.Height;
                SizedDialogWidth = a_UserEditorControl.Width + DialogFrameWidthSum;
                // The height adds the top panel (34) and bottom panel (35). A 400x200 editor with
                // that frame gives a 416x308 dialog.
                SizedDialogHeight = a_UserEditorControl.Height + m_TopPanelControl.Height + m_BottomPanelControl.Height + DialogFrameHeightSum;

                Width = SizedDialogWidth;
                Height = SizedDialogHeight;
                m_TopPanelControl.Width = Width;
                m_CustomControlPanel.Width = Width;
                m_BottomPanelControl.Width = Width;

                PerformLayout();
                // Processes pending window messages so that the new size is applied before the
                // editor is docked.
                Application.DoEvents();
            }
            a_UserEditorControl.Dock = DockStyle.Fill;
        }

        public void IntroduceObjectToEdit(object a_OriginalObjectToEdit)
        {
            // Clears any earlier acceptance, so EditedObject returns null again until the next OK.
            m_AcceptChanges = false;
            m_OriginalObject = a_OriginalObjectToEdit;
            m_ObjectToEdit = a_OriginalObjectToEdit;
        }

        private void m_OKButton_Click(object sender, EventArgs e)
        {
            m_AcceptChanges = true;
            // Writes the editor's current object into the parent's property. The parent and
            // property name come from EnableApply.
            ObjectHelper.SetPropertyValue(m_ParentObject, m_EditObjectParentPropertyAcessor, m_ObjectEditor.EditObject);
            // Setting DialogResult closes a modal dialog with OK as its result.
            DialogResult = DialogResult.OK;
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }



        protected void SetButtonPositions()
        {
            // Places Cancel 12 px from the panel's right edge and OK 4 px to its left. With the
            // panel's right edge at 289, Cancel is at 212 and OK at 153.
            m_CancelButton.Left = m_BottomPanelControl.Right - 12  - m_CancelButton.Width;
            m_OKButton.Left = m_CancelButton.Left - 4 - m_OKButton.Width;
        }
        /// <summary>
        /// Exceptions thrown when the editor type cannot be found or is not of type UserControl.
        /// Exception thrown when the editor does not implement IObjectEditor.
        /// Factory function that creates the dialog with its editor, sets the editor title and positions it on screen.
        /// </summary>
        public static UIModalEditorDialog EditObject(string a_UserControlFullType, string a_EditorTitle, bool a_AutoSizeEditor, object a_OriginalObjectToEdit, Point a_EditorPosition, Band a_Band)
        {
            // Layout stays suspended while the editor is added and the dialog is sized and placed,
            // and resumes once before the dialog is returned.
            UIModalEditorDialog ModalDialog = new UIModalEditorDialog();
            ModalDialog.SuspendLayout();


            Type Type;
            Type = TypeHelper.FindType(a_UserControlFullType);
            if (Type == null)
            {
                Exception e = new Exception("Cannot find Editor of type " + a_UserControlFullType + ".") ;
                Log.Error("Exception thrown at EditObject point of invocation", e);
                throw e;
            }
           
            UserControl Editor;
            // The editor type must have a constructor that takes a Band; Activator throws if none
            // matches. The "as" cast gives null when the created object is not a UserControl.
            Editor = Activator.CreateInstance(Type, new object[] { a_Band }) as UserControl;
            if (Editor == null)
            {
                Exception e = new Exception("Cannot instantiate Editor of type " + a_UserControlFullType + ".");
                Log.Error("Exception thrown at EditObject point of invocation", e);
                throw e;
            }

            ModalDialog.IntroduceCustomEditor(Editor, a_AutoSizeEditor);
            ModalDialog.IntroduceObjectToEdit(a_OriginalObjectToEdit);
            // The title is set before the IObjectEditor check, so when that check throws, the
            // caller never receives the dialog.
            ModalDialog.EditorTitle = a_EditorTitle;

            IObjectEditor Editable = Editor as IObjectEditor;
            if (Editable == null)
            {
                Exception e = new Exception("The Custom Editor of type " + a_UserControlFullType + " must implement the interface IObjectEditor.");
               Log.Error("Exception thrown at EditObject point of invocation", e);
                throw e;
            }
            // The editor gets the object only after it is known to implement IObjectEditor. The
            // dialog keeps the editor so that EditedObject, OK and Apply can read its current
            // object.
            Editable.EditObject = ModalDialog.ObjectToEdit;
            ModalDialog.m_ObjectEditor = Editable;

            // Do not allow the editor to jup out of the screen
            if ((a_EditorPosition.X + Editor.Width) > (Screen.PrimaryScreen.Bounds.Width * 2 / 3))
            {
                a_EditorPosition.X = a_EditorPosition.X - Editor.Width;
            }            
            if (a_EditorPosition.X < 8)
            {
                a_EditorPosition.X = 8;
            }
            // On a 1080-high screen, Y=900 with a 300-high editor overflows, so Y becomes
            // 1080-300-8=772. The later check keeps Y at 8 or more.
            if((a_EditorPosition.Y + Editor.Height) > Screen.PrimaryScreen.Bounds.Height)
	        {
		        a_EditorPosition.Y = Screen.PrimaryScreen.Bounds.Height - Editor.Height - 8;
	        }
            if (a_EditorPosition.Y < 8)
            {
                a_EditorPosition.Y = 8;
            }

            ModalDialog.Location = a_EditorPosition;
            
            ModalDialog.ResumeLayout(true);
            
            return ModalDialog;
        }

        /// <summary>
        /// Exceptions thrown when the editor type cannot be found or is not of type UserControl.
        /// Exception thrown when the editor does not implement IObjectEditor.
        /// Factory function that creates the dialog with its editor, sets the editor title and positions it on screen.
        /// </summary>
        public static UIModalEditorDialog EditObject(string a_UserControlFullType, string a_EditorTitle, bool a_AutoSizeEditor, object a_OriginalObjectToEdit, Point a_EditorPosition)
        {

            UIModalEditorDialog ModalDialog = new UIModalEditorDialog();
            ModalDialog.SuspendLayout();

            Type Type;
            Type = TypeHelper.FindType(a_UserControlFullType);
            if (Type == null)
            {
                Exception e = new Exception("Cannot find Editor of type " + a_UserControlFullType + ".");
                Log.Error("Exception thrown at EditObject point of invocation", e);
                throw e;
            }

            UserControl Editor = Activator.CreateInstance(Type) as UserControl;
            if (Editor == null)
            {
                Exception e = new Exception("Cannot instantiate Editor of type " + a_UserControlFullType + ".");
                Log.Error("Exception thrown at EditObject point of invocation", e);
                throw e;
            }

            ModalDialog.IntroduceCustomEditor(Editor, a_AutoSizeEditor);
            ModalDialog.IntroduceObjectToEdit(a_OriginalObjectToEdit);
            ModalDialog.EditorTitle = a_EditorTitle;

            IObjectEditor Editable = Editor as IObjectEditor;
            if (Editable == null)
            {
                Exception e = new Exception("The Custom Editor of type " + a_UserControlFullType + " must implement the interface IObjectEditor.");
                Log.Error("Exception thrown at EditObject point of invocation", e);
                throw e;
            }
            Editable.EditObject = ModalDialog.ObjectToEdit;
            ModalDialog.m_ObjectEditor = Editable;

            // Do not allow the editor to jup out of the screen
            if ((a_EditorPosition.Y + ModalDialog.Height) > Screen.PrimaryScreen.Bounds.Height)
            {
                Rectangle ScreenResolution = Screen.PrimaryScreen.Bounds;
                a_EditorPosition.Y = ScreenResolution.Height - ModalDialog.Height - 32;
                a_EditorPosition.X = a_EditorPosition.X + 300;
            }
            if (a_EditorPosition.Y < 8)
            {
                a_EditorPosition.Y = 8;
            }

            // The width check runs after the vertical adjustment, so the extra 300 px shift can
            // push X past two-thirds of the screen width. The dialog is then moved left by its
            // full width, and X is kept at 8 or more.
            if (a_EditorPosition.X + ModalDialog.Width > (Screen.PrimaryScreen.Bounds.Width * 2 / 3))
            {
                a_EditorPosition.X = a_EditorPosition.X - ModalDialog.Width;
            }
            if (a_EditorPosition.X < 8)
            {
                a_EditorPosition.X = 8;
            }
            ModalDialog.Location = a_EditorPosition;

            ModalDialog.ResumeLayout(true);

            return ModalDialog;
        }

        private object m_ParentObject;
        private string m_EditObjectParentPropertyAcessor;
        /// <summary>
        /// Shows the Apply button and stores the parent object and property name that both the
        /// Apply and OK handlers write to.
        /// </summary>
        public void EnableApply(object a_ParentObject, string a_EditObjectParentPropertyAcessor)
        {
            m_ParentObject = a_ParentObject;
            m_EditObjectParentPropertyAcessor = a_EditObjectParentPropertyAcessor;
            m_ApplyButton.Visible = true;
        }

        private void m_ApplyButton_Click(object sender, EventArgs e)
        {
            // Writes the editor's current object into the parent's property but leaves the dialog
            // open and does not set the accept flag.
            ObjectHelper.SetPropertyValue(m_ParentObject, m_EditObjectParentPropertyAcessor, m_ObjectEditor.EditObject);
        }
    }
}
