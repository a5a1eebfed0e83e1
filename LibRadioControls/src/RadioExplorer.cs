/*
 * Pairs a RadioBrowser grid in the left panel with a property grid showing one radio. A change of
 * row selection finds the first selected row's radio and displays it with its name in the group
 * caption. An edit made in the property grid refreshes the browser's data source so the grid shows
 * the new value. The layout name is only stored and exposed through its property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LibControls;
using LibRadioEngineering.Interfaces;
using LibCore;
using LibControls.Maps;
using LibGeotools;
using LibGeotools.Geometries;
using LibRadioEngineering;

namespace LibRadioControls
{
  public partial class RadioExplorer : XtraUserControl
  {
    private string m_RadioBrowserLayoutName = string.Empty;
    private RadioBrowser m_RadioBrowser;

    public string RadioBrowserLayoutName { get { return m_RadioBrowserLayoutName; } set { m_RadioBrowserLayoutName = value; } }
    public RadioBrowser RadioBrowser { get { return m_RadioBrowser; } set { m_RadioBrowser = value; } }

    public RadioExplorer()
    {
      InitializeComponent();
      Initialize();
    }

    public RadioExplorer(string a_LayoutName)
    {
      // Stored before InitializeComponent and Initialize run.
      m_RadioBrowserLayoutName = a_LayoutName;     

      InitializeComponent();
      Initialize();
    }

    private void Initialize()
    {
      m_RadioBrowser = new RadioBrowser();
      m_RadioBrowser.SuspendLayout();
      m_RightPanel.Width = 340;
      m_RadioBrowser.Location = new System.Drawing.Point(0, 0);
      m_RadioBrowser.Name = "m_RadioBrowser";
      m_RadioBrowser.Size = new System.Drawing.Size(215, 422);
      m_RadioBrowser.TabIndex = 0;
      m_RadioBrowser.Dock = DockStyle.Fill;
      // This subscription is the only link from the grid's selection to the property grid.
      m_RadioBrowser.SubscribeForEvent_SelectionChanged(OnGridSelectionChanged);
      m_LeftPanel.Controls.Add(m_RadioBrowser);

      m_RadioBrowser.ResumeLayout(false);
    }

    private void ClearGroupLabel()
    {
      m_GroupControl.Text = "Radio";
    }

    private void OnGridSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Events whose sender is not a GridView clear the display instead of throwing.
      GridView l_GV = sender as GridView;
      if (l_GV == null)
      {
        m_RadioPropertyGridControl.SelectedObject = null;
        ClearGroupLabel();
        return;
      }

      IRadio l_Radio = GetHighlightedRadio(l_GV);
      if (l_Radio == null)
      {
        m_RadioPropertyGridControl.SelectedObject = null;
        ClearGroupLabel();
        return;
      }     

      // Try to get the active Radio
      IRadio l_Tmp;
      l_Tmp = GetHighlightedRadio(l_GV);
      if (l_Tmp == null)
      {
        m_RadioPropertyGridControl.SelectedObject = null;
        ClearGroupLabel();
        return;
      }

      // The property grid edits the radio object directly, so changes go to the listed instance.
      m_RadioPropertyGridControl.SelectedObject = l_Tmp;
      m_GroupControl.Text = "Radio:  " + l_Tmp.Name;
    }

    /// <summary>
    /// Returns null for every empty or missing case, so callers only need a null check. Only the
    /// first selected row is used. Its grid handle is turned into a data source index, so sorting
    /// does not misalign it. For example, if the sorted grid shows the third radio first, selecting
    /// it gives index 2 and l_RadioList[2].
    /// </summary>
    public IRadio GetHighlightedRadio(GridView a_GridView)
    {
      if (a_GridView == null)
        return null;

      if ( a_GridView.RowCount == 0)
        return null;

      int[] selectedRows = a_GridView.GetSelectedRows();
      if (selectedRows == null)
        return null;

      if (selectedRows.Length == 0)
        return null;

      List<IRadio> l_RadioList = m_RadioBrowser.IRadioObjectList;
      if (l_RadioList == null)
        return null;

      if (l_RadioList.Count == 0)
        return null;

      int a_RowIndex = a_GridView.GetDataSourceRowIndex(selectedRows[0]);
      // A negative index means the row is not backed by a data source item.
      if (a_RowIndex < 0)
        return null;
      return l_RadioList[a_RowIndex];
    }

    private void m_RadioPropertyGridControl_ParentChanged(object sender, EventArgs e)
    {
      m_RadioBrowser.Update();
    }

    private void m_RadioPropertyGridControl_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      // Without this call the grid keeps showing the old cell values.
      m_RadioBrowser.RadioBrowserGrid.RefreshDataSource();
    }
  }
}
