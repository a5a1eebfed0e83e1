/*
 * Shows a settings dialog over the main settings tree. Top-level categories picked by a fixed name
 * table go into a tree list, with their nested keys added recursively. Focusing a node first
 * writes the values from the previously shown editors back to their keys, then rebuilds the layout
 * with one editor per setting. OK writes the visible page and closes. Cancel only closes, but
 * values from pages left earlier have already been passed to StoreSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LibCore;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Drawing;

namespace SolraLia
{
    public partial class SimpleSettings : DevExpress.XtraEditors.XtraForm
    {
        private XMLSettings.SettingsKey m_mainKey = LibCore.AppSettings.MainSettings;
        /// <summary>
        /// Static, so it is shared by every dialog instance and built once. It maps a subkey name
        /// to its tree caption, and only subkeys named here appear at the top level.
        /// </summary>
        private static Dictionary<string, string> m_ShowSelectedCategories = null;
        private Dictionary<string, object> m_EditValues = new Dictionary<string, object>();

        public SimpleSettings()
        {
            InitializeComponent();

            PopulatePropertyPagesTreeList();
        }

        private void PopulatePropertyPagesTreeList()
        {
            // The table is filled lazily, on the first population, and then reused by later
            // dialogs.
            if (m_ShowSelectedCategories == null)
            {
                m_ShowSelectedCategories = new Dictionary<string, string>();
                m_ShowSelectedCategories.Add("QueryEditor", "Query Editor");
                m_ShowSelectedCategories.Add("DataRepository_RasterEngine", "Raster Data");
                m_ShowSelectedCategories.Add("VectorData", "Vector Data");
                m_ShowSelectedCategories.Add("AntennaData", "Antenna Data");
                m_ShowSelectedCategories.Add("MapPointSettings", "RoadMap Region (1=US 2=EUROPE) - Application Restart Required");
                m_ShowSelectedCategories.Add("GatewayServiceAddress", "RC Gateway Address/Service");
            }

            pageTreeList.BeginUnboundLoad();
            pageTreeList.BeginInit();

            // Node order follows GetSubKeyNames, not the table, and keys absent from the table are
            // skipped together with their children.
            string[] keynames = m_mainKey.GetSubKeyNames();
            foreach (string keyname in keynames)
            {
                if (m_ShowSelectedCategories.ContainsKey(keyname) == true)
                {
                    string d = m_ShowSelectedCategories[keyname];
                    TreeListNode pageNode = pageTreeList.AppendNode(new object[] { d }, null);
                    // FocusedNodeChanged reads this tag back to find which key's settings to show.
                    pageNode.Tag = m_mainKey[keyname];  // assign the XMLCategory as the tag

                    if (m_mainKey[keyname].SubKeyCount > 0)
                        PopulateSubTree(pageNode, m_mainKey[keyname]);
                }
            }

            pageTreeList.EndInit();
            pageTreeList.EndUnboundLoad();

            // Clearing the focus first makes the assignment to the first node a real change, so
            // FocusedNodeChanged fires and builds its page even if that node was already focused.
            pageTreeList.FocusedNode = null;
            pageTreeList.FocusedNode = pageTreeList.Nodes[0];
        }

        /// <summary>
        /// Adds every subkey below the parent depth-first, with no filtering, and captions nested
        /// nodes with their raw key names rather than table captions.
        /// </summary>
        private void PopulateSubTree(TreeListNode ParentNode, XMLSettings.SettingsKey ParentKey)
        {
            // populate subtrees with nodes
            string[] keynames = ParentKey.GetSubKeyNames();
            foreach (string keyname in keynames)
            {
                TreeListNode pageNode = pageTreeList.AppendNode(new object[] { keyname }, ParentNode);
                pageNode.Tag = ParentKey[keyname];  // assign the XMLCategory as the tag

                if (ParentKey[keyname].SubKeyCount > 0)
                    PopulateSubTree(pageNode, ParentKey[keyname]);
            }
        }

        private void ClearControls()
        {
            // The items are copied into a list first because removing them while enumerating
            // m_LayoutControl.Items would change the collection being walked.
            List<BaseLayoutItem> layoutItems = new List<BaseLayoutItem>();
            foreach (BaseLayoutItem layoutItem in m_LayoutControl.Items)
                layoutItems.Add(layoutItem);
            foreach (BaseLayoutItem baseItem in layoutItems)
            {
                // Only control items are removed and their editors disposed; other layout items
                // such as groups stay, and the Root.Clear call that follows handles them.
                LayoutControlItem item = baseItem as LayoutControlItem;
                if (item != null)
                {
                    item.Parent.Remove(baseItem);
                    Control control = item.Control;
                    item.Control = null;    // Necessary for us to be able to dispose the control

                    item.Parent = null;
                    control.Dispose();
                    control = null;
                }
            }
        }

        private void pageTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null)
                return;

            TreeListNode currentNode = e.Node;
            XMLSettings.SettingsKey settingsKey = currentNode.Tag as XMLSettings.SettingsKey;

            if (settingsKey == null)
                return;

            // Must run before ClearControls, which disposes the editors whose values it reads. On
            // the first focus the layout is still empty, so nothing is saved.
            SaveCurrentProperties();

            m_LayoutControl.BeginInit();

            ClearControls();

            m_LayoutControl.Root.Clear();

            m_LayoutControl.Root.Text = e.Node.GetDisplayText(0);

            // A value that parses as Int32, for example "42", gets the numeric editor holding the
            // int 42. "4.2" or an empty string gets the plain editor holding the string. The tag
            // and name set on each editor are what SaveCurrentProperties uses to write the value
            // back.
            string[] settingnames = settingsKey.GetSettingNames();
            foreach (string settingname in settingnames)
            {
                string value = settingsKey.GetSetting(settingname);

                int nVal = 0;

                if (Int32.TryParse(value, out nVal) == true)
                {
                    LayoutControlItem itemSpin = m_LayoutControl.Root.AddItem();
                    itemSpin.Name = settingname;
                    TextEdit propertyEditSpin = riIntegerEditor.CreateEditor() as TextEdit;
                    propertyEditSpin.EditValue = nVal;
                    itemSpin.Control = propertyEditSpin;
                    itemSpin.Control.Tag = settingsKey;   // assign the XMLCategory as the tag of the control
                    itemSpin.Control.Name = settingname;
                    itemSpin.Text = settingname + ":";

                }
                else
                {
                    LayoutControlItem item = m_LayoutControl.Root.AddItem();
                    item.Name = settingname;
                    TextEdit propertyEdit = riSimpleEdit.CreateEditor() as TextEdit;
                    propertyEdit.EditValue = value;
                    item.Control = propertyEdit;
                    item.Control.Tag = settingsKey;   // assign the XMLCategory as the tag of the control
                    item.Control.Name = settingname;
                    item.Text = settingname + ":";
                }
            }

            m_LayoutControl.EndInit();
            m_LayoutControl.BestFit();
        }

        private void SaveCurrentProperties()
        {
            foreach (BaseLayoutItem baseItem in m_LayoutControl.Items)
            {
                LayoutControlItem item = baseItem as LayoutControlItem;

                if (item != null)
                {
                    TextEdit edit = item.Control as TextEdit;
                    // Each editor carries its own key and setting name, so pages from different
                    // keys never mix.
                    XMLSettings.SettingsKey settingsKey = edit.Tag as XMLSettings.SettingsKey;
                    string keyname = edit.Name;

                    // Only string and Int32 edit values are written back; an editor holding any
                    // other type is skipped.
                    if (edit.EditValue is string)
                        settingsKey.StoreSetting(keyname, (string)edit.EditValue);
                    else if (edit.EditValue is Int32)
                        settingsKey.StoreSetting(keyname, (Int32)edit.EditValue);

                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Saves the page still on screen, since only focus changes have saved the earlier
            // pages.
            SaveCurrentProperties();
            LoadNewPropertiesIntoSettings();

            this.Close();
        }

        private void LoadNewPropertiesIntoSettings()
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
