/*
 * Edits a LibCore.ColorTable as rows of a tree list and lists, in a combo box, the visible layers
 * of a MapControl2D that carry a color table. Assigning EditObject stores the table and binds it
 * as the tree list's data source. The add and remove toolbar buttons change levels on that same
 * table by the focused node's Id and then refresh the list. Load and save go through file dialogs
 * and a serialization helper, and loading ends by reassigning EditObject so the list is bound
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using LibControls.Maps;

namespace LibControls.Editors
{
    public partial class ColorTableEditor : UserControl, IObjectEditor
    {
        private LibCore.ColorTable m_ColorTable;
        private MapControl2D _MapControl2D;

        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent has created
        /// cboLayer before LoadColorsFromMapControl fills it.
        /// </summary>
        public ColorTableEditor(MapControl2D mapControl2D)
            : this()
        {
            _MapControl2D = mapControl2D;
            LoadColorsFromMapControl();
        }

        /// <summary>
        /// Maps each layer name shown in cboLayer to its layer object; cleared and rebuilt on every
        /// load.
        /// </summary>
        private Dictionary<string, Object> l_LayerList = new Dictionary<string, Object>();


        public ColorTableEditor()
        {
            InitializeComponent();
        }

        public MapControl2D MapControl2D
        {
            get
            {
                return _MapControl2D;
            }
            // Replacing the control re-reads its layers at once.
            set
            {
                _MapControl2D = value;
                LoadColorsFromMapControl();
            }
        }

        /// <summary>
        /// Does nothing without a map control; otherwise rebuilds the combo box and dictionary from
        /// scratch.
        /// </summary>
        public void LoadColorsFromMapControl()
        {

            // Zero doubles as "no composite layer found", so a composite layer at index 0 is
            // handled like the no-composite case.
            int l_index_composite = 0;

            if ((_MapControl2D == null))
                return;

            cboLayer.Properties.Items.Clear();
            l_LayerList.Clear();

            int l_layerindex;

            foreach (LibPluginInterfaces.Layer.ILayerPlugin coordinate_layer in _MapControl2D.MainLayer)
            {
                if (coordinate_layer.Visible == true)
                {
                    if (coordinate_layer.Count > 0 && System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                    if (coordinate_layer.ColorTable != null && !l_LayerList.ContainsKey(coordinate_layer.Name))
                    {

                        l_layerindex = cboLayer.Properties.Items.Add(coordinate_layer.Name);
                        if (coordinate_layer.Name.StartsWith("Composite"))
                        {
                            l_index_composite = l_layerindex;
                        }

                        // A layer whose name is already listed is skipped, so each name is added
                        // to the combo box and the dictionary once.
                        l_LayerList.Add(coordinate_layer.Name, coordinate_layer);
                    }
                }

            }

            // Shown even when no layer qualified, in which case it stays empty with nothing
            // selected.
            this.cboLayer.Visible = true;

            if (cboLayer.Properties.Items.Count > 0)
            {
                // Example: layers "A" then "Composite1" give index 1, which is selected and the
                // combo box locked read-only; with "Composite1" first, index 0 is selected but the
                // combo box stays editable.
                if (l_index_composite > 0)
                {
                    cboLayer.SelectedIndex = l_index_composite;
                    cboLayer.Properties.ReadOnly = true;
                    return;
                }
                else cboLayer.SelectedIndex = 0;
            }  
        }
        
        #region IObjectEditor Members

        public object EditObject
        {
            get { return m_ColorTable; }
            set 
            { 
                // A value that is not a ColorTable becomes null, and binding is then skipped, so
                // the tree list keeps its previous data source.
                m_ColorTable = value as LibCore.ColorTable;
                BindTreeListDataSource();
            }
        }

        #endregion

        private void colorTreeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
        
        }

        private void cboLayer_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts from the focused row's first-column text, taking the part before the first space
        /// as a float. Example: "30 ..." gives 30, so the new level starts at 20; with no focused
        /// row it starts at 10 and drops to 0. A value already at 0 or below is kept as is.
        /// float.Parse throws if that text is not a number.
        /// </summary>
        private void bbiAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            float l_min1 = 10;
            Color l_color_default = Color.White;
            int l_id = 0;
            TreeListNode l_selectedNode = colorTreeList.FocusedNode;

            if (l_selectedNode != null)
            {

                string[] split = l_selectedNode.GetValue(0).ToString().Split(new Char[] { ' ' });
                l_min1 = float.Parse((String)split.GetValue(0));

                l_color_default = (Color)l_selectedNode.GetValue(1);
                l_id = (int)l_selectedNode.Id;

            }

            if (l_min1 > 0)
            {
                l_min1 -= 10;
            }

            LibCore.ColorLevel l_ColorLevel = new LibCore.ColorLevel(l_min1, RandomRGBColor(), true);
            if (m_ColorTable == null)
                return;
            // The focused node's Id, or 0 without one, tells AddLevel where the new level goes.
            m_ColorTable.AddLevel(l_ColorLevel, l_id);
            
            colorTreeList.RefreshDataSource();
            RefreshMapControl();

        }

        /// <summary>
        /// Removes the level whose index equals the focused node's Id; ignored when nothing is
        /// focused or no table is bound.
        /// </summary>
        private void bbiDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode l_selectedNode = colorTreeList.FocusedNode;

            if (l_selectedNode == null || m_ColorTable == null)
                return;
           
            m_ColorTable.DeleteLevel((int)l_selectedNode.Id);
            
            colorTreeList.RefreshDataSource();
            RefreshMapControl();

        }

        private void bbiLoad_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LoadColorPalleteFromFile();
        }

        /// <summary>
        /// The dialog starts from the last saved path setting and falls back to the *.ctf filter
        /// when that path has no extension; a cancelled dialog returns an empty name and nothing is
        /// written.
        /// </summary>
        private void bbiSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string lastFilename = LibCore.AppSettings.Get("ColorTableEditor.LastSavedFullFileName", string.Empty);
            string fileExtensions = System.IO.Path.GetExtension(lastFilename);
            if (string.IsNullOrEmpty(fileExtensions)) fileExtensions = "*.ctf";
            string allowFileTypes = "(Color Table Files *.ctf)|*.ctf|(All Files *.*)|*.*";
            string fileName = LibCore.Helpers.FileHelper.SelectFileName_Save(lastFilename, "Save Color Table Files As...", fileExtensions, allowFileTypes);
            if (!string.IsNullOrEmpty(fileName))
            {
                LibCore.Helpers.SerializationHelper.SaveToFile(fileName, this.EditObject);
            }
        }

        private void bbiDefault_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }
     

        #region private methods

        private void RefreshMapControl()
        {
            // do nothing for now
        }


        /// <summary>
        /// Random.Next excludes its upper bound, so each component falls in 0 to 254.
        /// </summary>
        public static Color RandomRGBColor()
        {
            Random l = new Random();
            return Color.FromArgb(l.Next(0, 255), l.Next(0, 255), l.Next(0, 255));
        }

        /// <summary>
        /// Setting the data source between BeginUnboundLoad and EndUnboundLoad rebuilds the nodes
        /// in one pass before scrolling to the first one.
        /// </summary>
        private void BindTreeListDataSource()
        {
            if (m_ColorTable != null)
            {
                colorTreeList.BeginUnboundLoad();
                colorTreeList.DataSource = m_ColorTable;
                colorTreeList.EndUnboundLoad();

                if (colorTreeList.Nodes.Count > 0)
                {
                    colorTreeList.MakeNodeVisible(colorTreeList.Nodes[0]);
                }
            }
        }

        private void LoadColorPalleteFromFile()
        {
            string lastFilename = LibCore.AppSettings.Get("ColorTableEditor.LastOpenedFullFileName", string.Empty);
            string fileExtensions = System.IO.Path.GetExtension(lastFilename);
            if (string.IsNullOrEmpty(fileExtensions)) fileExtensions = "*.ctf";
            string allowFileTypes = "(Color Table Files *.ctf)|*.ctf|(All Files *.*)|*.*";
            string fileName = LibCore.Helpers.FileHelper.SelectFileName_Open(lastFilename, "Open Color Table File", fileExtensions, allowFileTypes);

            if (!string.IsNullOrEmpty(fileName))
            {
                // Only files with a .ctf extension, compared case-insensitively, are deserialized;
                // other files leave the current table as it is.
                if (string.Compare(System.IO.Path.GetExtension(fileName), ".ctf", true) == 0)
                {
                    LibCore.ColorTable l_previousColorTable = m_ColorTable;
                    m_ColorTable = LibCore.Helpers.SerializationHelper.LoadFromFile(fileName) as LibCore.ColorTable;

                    // A file that does not deserialize to a ColorTable leaves the previous table
                    // in place.
                    if (m_ColorTable == null)
                    {
                        m_ColorTable = l_previousColorTable;
                    }
                }
                // Runs for any chosen file, so the list is rebound even when nothing new was
                // loaded.
                EditObject = m_ColorTable;
            }
        }

        #endregion
    }


}
