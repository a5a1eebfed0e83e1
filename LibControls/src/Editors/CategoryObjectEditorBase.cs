/*
 * A base user control for picking and editing one object from a named category of defaults held by
 * DefaultObjectsManager. A combo box lists the category's objects, with one of four icons
 * depending on whether each is a user object and whether it is the default. Choosing an entry
 * fetches that object from the manager and passes it through IntroduceEditObject, which makes it
 * the current edit object, updates the list and sets which action buttons are enabled. A property
 * change stores the object back as a user object. The flag m_SuppressSelectedIndexChanged keeps
 * changes the code makes to the combo from re-entering the selection handler. SetCategory must
 * come first, since CollectionName drives every lookup, and subclasses fill in the display and
 * transform hooks.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibSharedHelpers;

namespace LibControls.Editors
{
    public partial class CategoryObjectEditorBase : DevExpress.XtraEditors.XtraUserControl, IChildObjectEditor, IObjectEditor
    {
        // ********************************************************************************************
        // PUBLIC MEMBERS
        // ********************************************************************************************
        public Band m_Band = null;

        // ********************************************************************************************
        // PRIVATE MEMBERS
        // ********************************************************************************************

        private string m_CategoryName;
        private string m_CategoryDisplayName;
        /// <summary>
        /// The object currently being edited; protected so subclasses can read it in their hooks.
        /// </summary>
        protected object m_EditObject;
        /// <summary>
        /// Reference to the first object introduced since SetCategory cleared it, or the object
        /// last made default. It is compared by reference in IsOriginalEditObject and by name in
        /// IsOriginalEditObjectSelected.
        /// </summary>
        private object m_OriginalEditObject;
        /// <summary>
        /// When set, IntroduceEditObject writes each new edit object into this parent's property
        /// named by the accessor below.
        /// </summary>
        private object m_ParentObject;
        private string m_ChildObjectPropertyAcessor;

        /// <summary>
        /// True while code sets the combo value itself, so OnSelectedIndexChanged ignores those
        /// changes and IntroduceEditObject skips rebuilding the list.
        /// </summary>
        private bool m_SuppressSelectedIndexChanged;
        /// <summary>
        /// These flags are recomputed on each IntroduceEditObject (m_Modified is also set by edits)
        /// and decide which buttons EnableDiableButtons enables.
        /// </summary>
        private bool m_IsUserObject;
        private bool m_IsDefaultObject;
        private bool m_Modified;
        private bool m_IsExternal = true;

        // ********************************************************************************************
        // EVENTS
        // ********************************************************************************************
        public event EventHandler NewObjectSelectedEvent;
        public event EventHandler ObjectModifiedEvent;
        public event EventHandler NameChanged;

        // ********************************************************************************************
        // PUBLIC METHODS
        // ********************************************************************************************

        /// <summary>
        /// Constructor
        /// </summary>
        public CategoryObjectEditorBase()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        // ********************************************************************************************
        // PROTECTED METHODS
        // ********************************************************************************************

        protected bool IsOriginalEditObject
        {
            get
            {
                // This is a reference comparison, so a deep copy with identical content does not
                // count as the original.
                return m_OriginalEditObject == m_EditObject;
            }
        }

        protected string EditObjectName
        {
            get
            {
                if (m_EditObject != null)
                {
                    // This can be null when the object's Name is not a string. Only a null edit
                    // object gives the empty string below.
                    return ObjectHelper.GetPropertyValue(m_EditObject, "Name") as string;
                }

                return string.Empty;
            }
        }

        // ********************************************************************************************
        // VIRTUAL METHODS
        // ********************************************************************************************


        public virtual string CollectionLabel
        {
            get { return m_CategoryDisplayName; }
        }

        public virtual string CollectionName
        {
            get
            {
                return m_CategoryName;
            }
        }

        /// <summary>
        /// Resets the modified flag, rebuilds the list and disables all four action buttons.
        /// IntroduceEditObject re-enables them from its flags afterwards.
        /// </summary>
        public virtual void InitializeEditor(Band a_Band)
        {
            m_Modified = false;
            m_IsExternal = true;
            m_Band = a_Band;
            PopulatePullDownList();
            m_CategoryGroup.Text = CollectionLabel;

            m_AddButton.Enabled = false;
            m_UpdateButton.Enabled = false;
            m_DeleteButton.Enabled = false;
            m_RenameButton.Enabled = false;

            FocusEditObjectControl();
        }


        public virtual void PopulatePullDownList()
        {
            // The list is cleared first, so a missing category name or an empty collection leaves
            // it empty.
            m_ObjectSelectorComboBox.Properties.Items.Clear();
            string l_CategoryName = CollectionName;

            if (string.IsNullOrEmpty(l_CategoryName))
                return;

            Collection l_Collection = DefaultObjectsManager.Instance.GetCategoryCollection(l_CategoryName);

            if ((l_Collection == null) || (l_Collection.Count == 0))
            {
                return;    
            }

            int l_IconIndex = c_RSObjectImageIndex;

            string l_DefaultObjectName = DefaultObjectsManager.Instance.GetDefaultObjectName(CollectionName);

            foreach(var pair in l_Collection)
            {
                var l_DataHolder = pair.Value;

                if ((l_DataHolder == null) || (l_DataHolder.Object == null))
                    continue;

                // The item text falls back from the object's own name to the holder's name to a
                // placeholder, so every listed item has text.
                string l_ObjectName = ObjectHelper.GetObjectName(l_DataHolder.Object);

                if (string.IsNullOrEmpty(l_ObjectName))
                {
                    l_ObjectName = l_DataHolder.Name;

                    if (string.IsNullOrEmpty(l_ObjectName))
                    {
                        l_ObjectName = "Error: Object Not Available";
                    }
                }

                // The icon depends on two things: user or built-in, and whether the name equals
                // the category's default name. For example, a user object "A" when the default
                // name is "A" gets c_UserDefaultObjectImageIndex.
                if (l_DataHolder.GetProperty_Bool("IsUserObject", false))
                {
                    l_IconIndex = c_UserObjectImageIndex;
                    if (l_DefaultObjectName == l_ObjectName)
                    {
                        l_IconIndex = c_UserDefaultObjectImageIndex;
                    }
                }
                else
                {
                    l_IconIndex = c_RSObjectImageIndex;
                    if (l_DefaultObjectName == l_ObjectName)
                    {
                        l_IconIndex = c_RSDefaultObjectImageIndex;
                    }

                }

                var l_ComboBoxItem = new ImageComboBoxItem(l_ObjectName, l_IconIndex);
                m_ObjectSelectorComboBox.Properties.Items.Add(l_ComboBoxItem);
            }
        }

        /// <summary>
        /// This is an identity hook. LoadEditObject applies it to a loaded object, and it is the
        /// inverse of TransformObjectToDefaults.
        /// </summary>
        protected virtual object TransformObjectFromDefaults(object a_DefaultObject)
        {
            return a_DefaultObject;
        }


        public virtual void SetCategory(string a_CategoryName, string a_CategoryDisplayName)
        {
            SetCategory(a_CategoryName, a_CategoryDisplayName, m_Band);
        }

        public virtual void SetCategory(string a_CategoryName, string a_CategoryDisplayName, Band a_Band)
        {
            m_CategoryName = a_CategoryName;
            m_CategoryDisplayName = a_CategoryDisplayName;
            // Clearing the original lets the next IntroduceEditObject adopt its object as the
            // original for the new category.
            m_OriginalEditObject = null;
            m_Band = a_Band;
            InitializeEditor(m_Band);
        }

        /// <summary>
        /// Every caller runs this with m_SuppressSelectedIndexChanged already true, so setting
        /// EditValue does not start a new selection.
        /// </summary>
        private void SetSelectedComboBoxItem()
        {

            string l_Name = GetObjectName(m_EditObject);

            bool l_IsEditObject = IsOriginalEditObject;

            // An object the defaults don't hold (a study's user object saved elsewhere, a contour) is listed by
            // its own name, so the value finds an item.
            if (!string.IsNullOrEmpty(l_Name) && m_ObjectSelectorComboBox.Properties.Items.GetItem(l_Name) == null)
            {
                m_ObjectSelectorComboBox.Properties.Items.Add(new ImageComboBoxItem(l_Name, c_UserObjectImageIndex));
            }

            m_ComboBoxEditItem.EditValue = l_Name;
        }

        /// <summary>
        /// Passing the instance already being edited returns at once, so the modified flag, list
        /// and buttons stay as they are.
        /// </summary>
        public virtual void IntroduceEditObject(object a_EditObject)
        {
            if (object.ReferenceEquals(a_EditObject, m_EditObject))
                return;

            m_EditObject = null;
            System.GC.Collect();
            m_EditObject = a_EditObject;

            // The original is recorded only when none is held yet. Later objects picked from the
            // list do not replace it.
            if (m_OriginalEditObject == null)
            {
                m_OriginalEditObject = a_EditObject;
            }
            m_Modified = false;

            // This keeps the parent's property pointing at the edit object, and skips the write
            // when it already does.
            if (m_ParentObject != null)
            {
                var l_PropertyObject = ObjectHelper.GetPropertyValue(m_ParentObject, m_ChildObjectPropertyAcessor);
                if (!object.ReferenceEquals(m_EditObject, l_PropertyObject))
                    ObjectHelper.SetPropertyValue(m_ParentObject, m_ChildObjectPropertyAcessor, a_EditObject);
            }

            string l_Name = null;

            if (m_EditObject != null)
            {
                l_Name = ObjectHelper.GetPropertyValue(m_EditObject, "Name") as string;
                if (string.IsNullOrEmpty(l_Name))
                {
                    LibCore.Log.Error("Error in CategoryObjectEditorBase.IntroduceEditObject(...). The class " + a_EditObject.GetType().FullName + " must have a property 'Name'");
                }
            }

            SetEditObjectToUserInterface(m_EditObject);

            // A direct call rebuilds the list through InitializeEditor under the guard. When the
            // guard is already set, as from OnSelectedIndexChanged, only the matching item is
            // selected and the list is left as it is.
            if (!m_SuppressSelectedIndexChanged)
            {
                m_SuppressSelectedIndexChanged = true;

                InitializeEditor(m_Band);
                SetSelectedComboBoxItem();

                m_SuppressSelectedIndexChanged = false;
            }
            else
                SetSelectedComboBoxItem();

            // l_Name is null when the edit object is null, and both flags are still asked of the
            // manager with it.
            m_IsUserObject = DefaultObjectsManager.Instance.IsUserObject(CollectionName, l_Name);
            m_IsDefaultObject = DefaultObjectsManager.Instance.IsDefaultObject(CollectionName, l_Name);

            EnableDiableButtons();
        }

        protected void FireNewObjectSelectedEvent()
        {
            if (NewObjectSelectedEvent != null)
                NewObjectSelectedEvent(this, null);
        }

        protected void FireObjectModifiedEvent()
        {
            if (ObjectModifiedEvent != null)
                ObjectModifiedEvent(this, null);
        }

        /// <summary>
        /// This compares names, so any object carrying the original's name counts as the original
        /// being selected.
        /// </summary>
        private bool IsOriginalEditObjectSelected()
        {
            string l_Name = m_ComboBoxEditItem.EditValue as string;

            if (string.IsNullOrEmpty(l_Name))
                return false;

            return l_Name == GetObjectName(m_OriginalEditObject);
        }

        private void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(m_SuppressSelectedIndexChanged)
                return;

            object l_SelectedItem = null;

            string l_SelectedObjectName = m_ComboBoxEditItem.EditValue as string;

            // The listed object the defaults don't hold is the one the editor was given.
            if (IsOriginalEditObjectSelected() && !DefaultObjectsManager.Instance.IsObjectExist(CollectionName, l_SelectedObjectName))
                l_SelectedItem = m_OriginalEditObject;
            else
                l_SelectedItem = RetreiveDefaultObject(l_SelectedObjectName, true, m_Band);
        
            // The guard sends IntroduceEditObject down its path that does not rebuild the list,
            // and keeps its own combo update from re-entering here.
            m_SuppressSelectedIndexChanged = true;

            IntroduceEditObject(l_SelectedItem);
            // Pending window messages are pumped while the guard is still set, so events they
            // raise on the combo are ignored too.
            Application.DoEvents();

            m_SuppressSelectedIndexChanged = false;

            // Listeners are told only after the guard is cleared and the new object is fully
            // introduced.
            FireNewObjectSelectedEvent();
        }


        protected virtual object TransformObjectToDefaults(object l_UIObject)
        {
            return l_UIObject;
        }


        /// <summary>
        /// A built-in object is saved under its name plus "*" as a user object, then the list is
        /// rebuilt and that entry selected. For example, editing "Standard" stores and shows
        /// "Standard*" with the user icon. A user object is stored again under its existing name.
        /// </summary>
        protected virtual void  OnPropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            var selectedObjectName = m_ComboBoxEditItem.EditValue;

            string objectName = GetObjectName(m_EditObject);

            m_Modified = true;

            if (!m_IsUserObject)
            {
                objectName += "*";
                ObjectHelper.SetObjectName(m_EditObject, objectName);
                StoreUserDefaultObject(m_EditObject);

                PopulatePullDownList();
                m_ComboBoxEditItem.ImageIndex = c_UserObjectImageIndex;
                m_ComboBoxEditItem.EditValue = objectName;
                m_ComboBoxEditItem.Refresh();
            }
            else
            {
                StoreUserDefaultObject(m_EditObject);
            }

            EnableDiableButtons();
            FireObjectModifiedEvent();
        }

        /// <summary>
        /// Delete needs a user object that is not the default. Rename needs any user object. Add
        /// needs a change or the original object. Update needs a changed user object.
        /// </summary>
        protected void EnableDiableButtons()
        {
            m_DeleteButton.Enabled = (m_IsUserObject && (!m_IsDefaultObject));
            m_RenameButton.Enabled = m_IsUserObject;
            m_AddButton.Enabled = (m_Modified || IsOriginalEditObject);
            m_UpdateButton.Enabled = (m_Modified && m_IsUserObject);
        }

        /// <summary>
        /// Parent and accessor are stored before the read, so IntroduceEditObject can write back
        /// through them. If the read throws, null is introduced.
        /// </summary>
        public void IntroduceThroughParentObject(object a_ParentObject, string a_ChildObjectPropertyAcessor)
        {
            m_ChildObjectPropertyAcessor = a_ChildObjectPropertyAcessor;
            m_ParentObject = a_ParentObject;

            if (string.IsNullOrEmpty(m_ChildObjectPropertyAcessor))
            {
                Log.Error("A valid Property Acessor is required");
            }

            object l_EditObject = null;

            try
            {
                l_EditObject = ObjectHelper.GetPropertyValue(m_ParentObject, m_ChildObjectPropertyAcessor);
            }


            catch 
            {
                
            }

            IntroduceEditObject(l_EditObject);
        }

        public object EditObject
        {
            set
            {
                // Setting the instance already held does nothing. Otherwise the editor is reset
                // before the new object is introduced.
                if (!object.ReferenceEquals(m_EditObject, value))
                {
                    InitializeEditor(m_Band);
                
                    IntroduceEditObject(value);
                }
            }

            get { return m_EditObject; }
        }

        protected string GetObjectName(object a_Object)
        {
            // A null object gives the empty string, but an object whose Name is not a string gives
            // null.
            if (a_Object == null)
                return string.Empty;

            return (ObjectHelper.GetPropertyValue(a_Object, "Name") as string);
        }

        protected void StoreUserDefaultObject(object a_Object)
        {
            // The name is read before the transform, so the stored form is filed under the edit
            // object's name.
            string l_Name = GetObjectName(a_Object);
            a_Object = TransformObjectToDefaults(a_Object);

            DefaultObjectsManager.Instance.SetObject(CollectionName, l_Name, a_Object, true);
        }

        protected object RetreiveDefaultObject(string a_ObjectName, bool a_Duplicate, Band a_Band)
        {
            object l_Object = DefaultObjectsManager.Instance.GetObject(CollectionName, a_ObjectName, a_Duplicate, a_Band, true);
            return l_Object;
        }

        private void AddCurrentObjectToDefaults()
        {
            // The dialog starts from the current name. An empty result, as from a cancel, changes
            // nothing.
            string l_NewObjectName = CategoryObjectEditorSetName.ShowNameDialog(ParentForm, "Set the Name under which the current object will be added to the collection of Defaults.", CollectionName, EditObjectName);
            if (!string.IsNullOrEmpty(l_NewObjectName))
            {
                if(DefaultObjectsManager.Instance.Contains(CollectionName, l_NewObjectName, false))
                {
                    if(DefaultObjectsManager.Instance.Contains(CollectionName, l_NewObjectName, true))
                    {
                        Nop.Line();
                    }
                    else
                    {
                        Nop.Line();
                    }
                }

                // The edit object itself is renamed first, so the copy made next carries the new
                // name through EditObjectName.
                ObjectHelper.SetObjectName(m_EditObject, l_NewObjectName);

                // A deep copy is stored, so the defaults and the control hold separate instances.
                object l_NewObject = DuplicateObject(m_EditObject);

                StoreUserDefaultObject(l_NewObject);

                // The list is rebuilt to include the new entry, which is then selected under the
                // guard.
                PopulatePullDownList();
                m_SuppressSelectedIndexChanged = true;
                SetSelectedComboBoxItem();
                m_SuppressSelectedIndexChanged = false;
                Application.DoEvents();
                UpdateEditObjectControl();
            }
        }

        private void UpdateDefaultObject()
        {
            // The deep copy is stored under the current name, replacing that entry, while the
            // edited instance stays in the control.
            var l_Object = ObjectHelper.DeepCopyClone(m_EditObject);
            StoreUserDefaultObject(l_Object);
        }

        private void m_AddButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddCurrentObjectToDefaults();
        }

        private void m_UpdateButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UpdateDefaultObject();
        }

        private void m_DeleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This removes the entry named in the combo. The edit object stays on screen and the
            // list is rebuilt without that entry.
            string l_Name = m_ComboBoxEditItem.EditValue as string;
            DefaultObjectsManager.Instance.RemoveUserObject(CollectionName, l_Name);
            PopulatePullDownList();
        }


        private void m_RenameButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string l_Name = m_ComboBoxEditItem.EditValue as string;
            
            // The dialog is seeded with the combo's current name, which becomes the old name in
            // the rename below.
            string l_NewObjectName = CategoryObjectEditorSetName.ShowNameDialog(ParentForm, 
                "Set the Name under which the current object will be registered with the Default object respoitory.", 
                CollectionName, l_Name);
            
            if (!string.IsNullOrEmpty(l_NewObjectName))
            {
                // Both the edit object and its stored entry get the new name, so they keep
                // matching.
                ObjectHelper.SetObjectName(m_EditObject, l_NewObjectName);
                DefaultObjectsManager.Instance.Rename(CollectionName, l_Name, l_NewObjectName, true);

                PopulatePullDownList();
                m_SuppressSelectedIndexChanged = true;
                // The new name is selected under the guard, so the renamed object is not fetched
                // again.
                m_ComboBoxEditItem.EditValue = l_NewObjectName;
                m_SuppressSelectedIndexChanged = false;
 
            }



        }

        private void m_GetDefault_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string l_DefaultObjectName = DefaultObjectsManager.Instance.GetDefaultObjectName(CollectionName);

            if (string.IsNullOrEmpty(l_DefaultObjectName))
                return;

            // Unlike the other code that sets EditValue, this leaves the guard clear, so if the
            // change reaches OnSelectedIndexChanged the default object is loaded.
            m_ComboBoxEditItem.EditValue = l_DefaultObjectName;
        }

        private void SetCurrentObjectAsDefault()
        {
            string l_Name = m_ComboBoxEditItem.EditValue as string;

            // A changed object, or one other than the original, is first added to the defaults.
            // The dialog there can rename it before its name is recorded as default.
            if (m_Modified || (!IsOriginalEditObjectSelected()))
            {
                AddCurrentObjectToDefaults();
            }
            DefaultObjectsManager.Instance.SetDefaultObjectName(CollectionName, EditObjectName);
            // The current object becomes the original, so IsOriginalEditObject is true and Add
            // stays enabled.
            m_OriginalEditObject = m_EditObject;
            PopulatePullDownList();
        }

        private void m_SetAsDefault_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetCurrentObjectAsDefault();

        }

        /// <summary>
        /// Subclasses override this to show the object. IntroduceEditObject calls it before the
        /// list is refreshed.
        /// </summary>
        protected virtual void SetEditObjectToUserInterface(object a_EditObject)
        {
        }

        protected virtual void FocusEditObjectControl()
        {
        }


        /// <summary>
        /// AddCurrentObjectToDefaults calls this after storing a new entry, so subclasses can
        /// refresh their display.
        /// </summary>
        public virtual void UpdateEditObjectControl()
        {
        }

        /// <summary>
        /// The copy is named after the current edit object, not after a_Object, which matters to
        /// overrides that pass other objects.
        /// </summary>
        public virtual object DuplicateObject(object a_Object)
        {
            object l_NewObject = ObjectHelper.DeepCopyClone(a_Object);
            ObjectHelper.SetObjectName(l_NewObject, EditObjectName);
            return l_NewObject;
        }

        /// <summary>
        /// Errors are logged and not thrown. The transformed object is written, not the edit object
        /// itself.
        /// </summary>
        public virtual void SaveEditObject(string a_FullFileName)
        {
            if (string.IsNullOrEmpty(a_FullFileName))
            {
                Log.Error("Cannot Save. Missing FileName.");
                return;
            }
            try
            {
                FileStream l_FileStream = new FileStream(a_FullFileName, FileMode.Create);
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                object l_ToSerialize = TransformObjectToDefaults(m_EditObject);
                l_BinaryFormatter.Serialize(l_FileStream, l_ToSerialize);
                l_FileStream.Flush();
                l_FileStream.Close();
            }
            catch (Exception e)
            {
                Log.Error("Exception thrown while Saving " + a_FullFileName, e);
            }
        }

        /// <summary>
        /// A missing file is logged and null continues through the transform into EditObject. A
        /// load that throws returns before anything changes.
        /// </summary>
        public virtual void LoadEditObject(string a_FullFileName)
        {
            object l_Object = null;
            if (string.IsNullOrEmpty(a_FullFileName))
            {
                Log.Error("Cannot Load Default Object. Invalid File name.");
                return;
            }

            try
            {
                if (FileHelper.IsExisting(a_FullFileName))
                {
                    var l_DataModelFileStream = new FileStream(a_FullFileName, FileMode.Open);
                    var l_BinaryFormatter = new BinaryFormatter();
                    // The serializer is given a SerializationTypesBinder, which controls how type
                    // names in the file are mapped to types when reading.
                    l_BinaryFormatter.Binder = new SerializationTypesBinder();
                    l_Object = l_BinaryFormatter.Deserialize(l_DataModelFileStream);
                    l_DataModelFileStream.Close();
                }
                else
                {
                    LibCore.Log.Error("Cannot find file " + a_FullFileName);
                }
            }
            catch (Exception e)
            {
                Log.Error("Exception thrown while Loading " + a_FullFileName, e);
                return;
            }

            string l_Name = ObjectHelper.GetObjectName(l_Object);
            l_Object = TransformObjectFromDefaults(l_Object);
            // This goes through the EditObject setter, so the editor is reset and
            // IntroduceEditObject runs unless the result is the same instance.
            EditObject = l_Object;
        }

        private void m_ImportButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void m_ExportButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Only the button bar is hidden. The combo and its selection handling keep working.
        /// </summary>
        public void HideTopPanel()
        {
            m_ButtonBar.Visible = false; ;
        }
    }
}
