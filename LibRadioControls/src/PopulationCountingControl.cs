/*
 * Keeps one PopulationGeometryStudy for the control's lifetime and edits it through drag and drop,
 * two list boxes and a row of buttons. Dropped data is unwrapped to a contour, geometry or matrix
 * and added to the study. Every change then goes through RefreshLists, which rebinds both lists to
 * fresh arrays and clears the property grid. The grid edits whichever list item was last selected,
 * and Calculate writes the study's area and population totals to the result label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LibCore;
using LibGeotools.Geometries;
using LibPointCollections.Geo;
using DevExpress.XtraTreeList.Nodes;
using LibPropagation;

namespace LibRadioControls
{
    /// <summary>
    /// Population counter of PopulationCountingForm. Contours, geometries and matrices dropped on
    /// it are collected in a PopulationGeometryStudy; the property grid sets how each one takes
    /// part (geometry operation, matrix comparison), and Calculate shows the resulting area and
    /// population.
    /// </summary>
    public class PopulationCountingControl : UserControl
    {
        /// <summary>
        /// Created once and never replaced; Clear All empties it in place.
        /// </summary>
        private PopulationGeometryStudy m_PopulationGeometryStudy = new PopulationGeometryStudy();

        private ListBox m_GeometriesList;
        private ListBox m_MatricesList;
        /// <summary>
        /// The list last clicked with the mouse, used by Delete and by the selection handler to
        /// tell which list is meant; it is null until a list is clicked.
        /// </summary>
        private ListBox m_ActiveList;
        private PropertyGrid m_PropertyGrid;
        private Label m_ResultLabel;
        private FlowLayoutPanel m_ButtonPanel;

        public PopulationCountingControl()
        {
            InitializeComponent();
            RefreshLists();
        }

        #region Drag and drop

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // The copy cursor is offered only when GetDroppedObject finds something usable; any
            // other drag shows the no-drop cursor.
            e.Effect = (GetDroppedObject(e.Data) != null) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            object l_Object = GetDroppedObject(e.Data);
            // Contours are tested before geometries. A geometry is named from the current count,
            // so with two entries already in PopulationGeometries the new one is "Geometry 3".
            if (l_Object is PropagationContour)
                m_PopulationGeometryStudy.Add((PropagationContour)l_Object);
            else if (l_Object is Geometry)
                m_PopulationGeometryStudy.Add((Geometry)l_Object, "Geometry " + (m_PopulationGeometryStudy.PopulationGeometries.Count + 1));
            else if (l_Object is GeoMatrixF)
                m_PopulationGeometryStudy.AddMatrix((GeoMatrixF)l_Object);
            else
                return;
            // Reached only when something was added; an unusable drop returns above without
            // marking the study modified.
            m_PopulationGeometryStudy.IsModified = true;
            RefreshLists();
        }

        private static object GetDroppedObject(IDataObject a_Data)
        {
            if (a_Data == null)
                return null;
            // Types are tried in this order across all formats, so a contour in any format wins
            // over a geometry found in an earlier format.
            foreach (Type l_Type in new Type[] { typeof(PropagationContour), typeof(Geometry), typeof(GeoMatrixF) })
            {
                foreach (string l_Format in a_Data.GetFormats())
                {
                    object l_Object = a_Data.GetData(l_Format);
                    // A node dragged from the analyzed radios' tree carries its contour or matrix as its tag.
                    TreeListNode l_Node = l_Object as TreeListNode;
                    if (l_Node != null)
                        l_Object = (l_Node.Tag is PropagationMatrix) ? ((PropagationMatrix)l_Node.Tag).Matrix : l_Node.Tag;
                    if (l_Object != null && l_Type.IsInstanceOfType(l_Object))
                        return l_Object;
                }
            }
            return null;
        }

        #endregion

        private void RefreshLists()
        {
            // The grid is cleared because the item it showed may just have been deleted or
            // rebound.
            m_PropertyGrid.SelectedObject = null;
            // Copies: rebound to the same list, Mono keeps the old position past a shortened end.
            m_GeometriesList.DataSource = null;
            m_GeometriesList.DataSource = m_PopulationGeometryStudy.PopulationGeometries.ToArray();
            m_GeometriesList.DisplayMember = "Name";
            m_MatricesList.DataSource = null;
            m_MatricesList.DataSource = m_PopulationGeometryStudy.PopulationMatrices.ToArray();
            m_MatricesList.DisplayMember = "Name";
        }

        private void OnCalculate(object sender, EventArgs e)
        {
            try
            {
                // Results use thousands separators; in an English culture an area of 1234.5 and a
                // population of 98765.4 show as "Area: 1,234.5 km²   Population: 98,765".
                Cursor = Cursors.WaitCursor;
                // Calculate answers true also when there is nothing to count.
                if ((m_PopulationGeometryStudy.IsValidPolygon || m_PopulationGeometryStudy.IsValidMatrix) && m_PopulationGeometryStudy.Calculate())
                    m_ResultLabel.Text = string.Format("Area: {0:#,##0.##} km²   Population: {1:#,##0}", m_PopulationGeometryStudy.ResultantArea, m_PopulationGeometryStudy.ResultantPopulation);
                else
                    m_ResultLabel.Text = "Nothing to count: add a contour, geometry or matrix.";
                // The selected item's figures are new now.
                m_PropertyGrid.Refresh();
            }
            catch (Exception E)
            {
                // An error is logged and shown in the result label rather than in a dialog.
                Log.Error("Error while counting the population", E);
                m_ResultLabel.Text = "Error: " + E.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unless the geometries list was clicked last and has a selection, the selected matrix is
        /// deleted, if there is one.
        /// </summary>
        private void OnDelete(object sender, EventArgs e)
        {
            // The list last clicked: the Delete button itself has the focus by now.
            if (m_ActiveList == m_GeometriesList && m_GeometriesList.SelectedIndex >= 0)
                m_PopulationGeometryStudy.DeleteGeometry(m_GeometriesList.SelectedIndex);
            else if (m_MatricesList.SelectedIndex >= 0)
                m_PopulationGeometryStudy.DeleteMatrix(m_MatricesList.SelectedIndex);
            RefreshLists();
        }

        /// <summary>
        /// Up and Down act only on the geometries list, whichever list was clicked last.
        /// </summary>
        private void OnMoveUp(object sender, EventArgs e)
        {
            if (m_GeometriesList.SelectedIndex >= 0)
                m_PopulationGeometryStudy.MoveGeometryUp(m_GeometriesList.SelectedIndex);
            RefreshLists();
        }

        private void OnMoveDown(object sender, EventArgs e)
        {
            if (m_GeometriesList.SelectedIndex >= 0)
                m_PopulationGeometryStudy.MoveGeometryDown(m_GeometriesList.SelectedIndex);
            RefreshLists();
        }

        private void OnClearAll(object sender, EventArgs e)
        {
            // The study's ClearAll leaves the matrices.
            m_PopulationGeometryStudy.ClearAll();
            m_PopulationGeometryStudy.PopulationMatrices.Clear();
            // The old result no longer fits the emptied study, so it is blanked.
            m_ResultLabel.Text = string.Empty;
            RefreshLists();
        }

        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            // Both Enter and SelectedIndexChanged land here. A selection change on a list that
            // neither has focus nor was last clicked, such as one caused by rebinding in
            // RefreshLists, leaves the grid's object alone.
            ListBox l_List = sender as ListBox;
            if (l_List != null && (l_List.Focused || l_List == m_ActiveList))
                m_PropertyGrid.SelectedObject = l_List.SelectedItem;
        }

        private void OnListMouseDown(object sender, MouseEventArgs e)
        {
            // Records the clicked list, so Delete can still tell which list was meant after focus
            // has moved to the button.
            m_ActiveList = sender as ListBox;
        }

        /// <summary>
        /// Buttons size themselves to their text and flow across the panel in the order they are
        /// added.
        /// </summary>
        private Button AddButton(string a_Text, EventHandler a_Handler)
        {
            Button l_Button = new Button();
            l_Button.Text = a_Text;
            l_Button.AutoSize = true;
            l_Button.Click += a_Handler;
            m_ButtonPanel.Controls.Add(l_Button);
            return l_Button;
        }

        /// <summary>
        /// The lists pass their drag events on to this control's handlers, because a drop over a
        /// child list box goes to that list box and not to the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GeometriesList = new ListBox();
            this.m_MatricesList = new ListBox();
            this.m_PropertyGrid = new PropertyGrid();
            this.m_ResultLabel = new Label();
            this.m_ButtonPanel = new FlowLayoutPanel();
            this.SuspendLayout();

            Label l_GeometriesLabel = new Label();
            l_GeometriesLabel.Text = "Contours and geometries (drop here):";
            l_GeometriesLabel.Dock = DockStyle.Top;
            l_GeometriesLabel.Height = 18;
            this.m_GeometriesList.Dock = DockStyle.Top;
            this.m_GeometriesList.Height = 130;
            this.m_GeometriesList.SelectedIndexChanged += new EventHandler(this.OnSelectedItemChanged);
            this.m_GeometriesList.Enter += new EventHandler(this.OnSelectedItemChanged);
            this.m_GeometriesList.MouseDown += new MouseEventHandler(this.OnListMouseDown);

            Label l_MatricesLabel = new Label();
            l_MatricesLabel.Text = "Matrices (drop here):";
            l_MatricesLabel.Dock = DockStyle.Top;
            l_MatricesLabel.Height = 18;
            this.m_MatricesList.Dock = DockStyle.Top;
            this.m_MatricesList.Height = 80;
            this.m_MatricesList.SelectedIndexChanged += new EventHandler(this.OnSelectedItemChanged);
            this.m_MatricesList.Enter += new EventHandler(this.OnSelectedItemChanged);
            this.m_MatricesList.MouseDown += new MouseEventHandler(this.OnListMouseDown);

            this.m_PropertyGrid.Dock = DockStyle.Fill;
            this.m_PropertyGrid.ToolbarVisible = false;

            this.m_ButtonPanel.Dock = DockStyle.Bottom;
            this.m_ButtonPanel.Height = 34;
            AddButton("Calculate", new EventHandler(this.OnCalculate));
            AddButton("Delete", new EventHandler(this.OnDelete));
            AddButton("Up", new EventHandler(this.OnMoveUp));
            AddButton("Down", new EventHandler(this.OnMoveDown));
            AddButton("Clear All", new EventHandler(this.OnClearAll));

            this.m_ResultLabel.Dock = DockStyle.Bottom;
            this.m_ResultLabel.Height = 22;
            this.m_ResultLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);

            // Docked controls are laid out in reverse order of adding: fill first.
            this.Controls.Add(this.m_PropertyGrid);
            this.Controls.Add(this.m_MatricesList);
            this.Controls.Add(l_MatricesLabel);
            this.Controls.Add(this.m_GeometriesList);
            this.Controls.Add(l_GeometriesLabel);
            this.Controls.Add(this.m_ResultLabel);
            this.Controls.Add(this.m_ButtonPanel);
            this.AllowDrop = true;
            foreach (ListBox l_List in new ListBox[] { this.m_GeometriesList, this.m_MatricesList })
            {
                l_List.AllowDrop = true;
                l_List.DragEnter += delegate(object s, DragEventArgs e) { OnDragEnter(e); };
                l_List.DragDrop += delegate(object s, DragEventArgs e) { OnDragDrop(e); };
            }
            this.Name = "PopulationCountingControl";
            this.Size = new Size(500, 560);
            this.ResumeLayout(false);
        }
    }
}
