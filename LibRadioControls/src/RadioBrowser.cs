/*
 * Shows a list of radio objects in a DevExpress grid and keeps extra per-row values, such as the
 * check mark and the calculation progress, in a HeteroDataStorage keyed by each radio object.
 * Radios enter the list through queries, the add-radio editor, file and Excel loading, drag and
 * drop, duplication and IntroduceExternalData, and most of these paths go through AppendData. The
 * grid's unbound Select and Progress columns read and write their values through
 * OnCustomUnboundColumnData, so the grid and the storage must cover the same objects; removal
 * paths call SynchronizeExtendedRowData for this reason. Toolbar and popup commands act either on
 * highlighted grid rows or on the checked rows in the storage, and the radio action events pass
 * each highlighted radio to outside subscribers. A progress timer refreshes the view while
 * progress values are pushed in, possibly from other threads.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using LibCore;
using LibCore.Helpers;
using LibRadioEngineering.Interfaces;
using LibRadioDatabases;
using LibControls;
using LibControls.Grids;
using LibControls.Maps;
using LibCore.Data;
using DevExpress.Data;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using System.Data;
using DevExpress.XtraGrid.Views.Card;

using LibRadioEngineering;
using LibMapPoint;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using LibSharedHelpers;


#pragma warning disable CS0169, CS0414, CS0649, IDE1006
namespace LibRadioControls
{
    public partial class RadioBrowser : UserControl
    {
    /// <summary>
    /// Extra per-row values keyed by the radio object itself; the grid's Select and Progress
    /// columns read their values from here, not from the radio objects.
    /// </summary>
    [NonSerialized]
    private HeteroDataStorage m_ExtendedRowData = new HeteroDataStorage();


    /// <summary>
    /// Selected means the grid's highlighted rows; All means every radio in the list, checked or
    /// not.
    /// </summary>
    public enum WhichRowsEnum
    {
        None,
        Selected,
        All
    }
    /// <summary>
    /// SetCheckState tests these with ==, so a combined value such as 3 matches no branch and
    /// leaves every affected row unchecked.
    /// </summary>
    public enum CheckStateEnum
    {
        Check = 1,
        UnCheck = 2,
        Invert = 4

    }
    /// <summary>
    /// Relative file name, so bbiLayout_ItemClick writes it to the process's current directory.
    /// </summary>
    private const string RBLayoutXML = "radiobrowser_layout.xml";
    [NonSerialized]
    private string m_LayoutName = "DefaultRadioBrowserLayout.xml";
    /// <summary>
    /// Read by OnCustomDrawRowIndicator; when false the row indicator keeps its default drawing.
    /// </summary>
    private bool m_ShowRowIndex = true;
    private bool m_ShowSelect = true;

    private BandType m_DefaultQueryBand = BandType.BAND_FM;
    public LibCore.Data.Band m_Band = (LibCore.Data.Band)(string)null;
    public bool m_Exclude_Roving = true;
    #region COLUMNS

    #region Column Names
    public const string c_Column_Select = "Select";
    public const string c_Column_Progress = "Progress";
    #endregion

    #endregion

    #region COLUMNS

    /// <summary>
    /// The list bound as the grid's DataSource; the grid's data source row indexes are positions in
    /// this list.
    /// </summary>
    [NonSerialized]
    private List<IRadio> m_ObjectArray;
    [NonSerialized]
    private List<string> m_ListOfSupportedObjectTypes;

    /// <summary>
    /// Layout used to build the grid's columns; the column layout editor reads from and writes back
    /// to it.
    /// </summary>
    [NonSerialized]
    private GridViewLayout m_GridViewLayout;

    // popup menu sharing the same bar manager with m_PopupGridMenu
    [NonSerialized]
    private PopupMenu m_PopupMenu;

    /// <summary>
    /// Re-entrancy guard shared by InitGridColumns and RefreshAfterGridContentChanges so that a
    /// grid event raised during a column rebuild cannot start a second one.
    /// </summary>
    [NonSerialized]
    private bool m_IsInitializing;



    [NonSerialized]
    private int m_ActiveRadioCount = 0;

    private bool m_ShowProgress;
    private bool m_StatusColumn;

    /// <summary>
    /// Mirrors whether m_ProgressUpdateTimer runs; only the InProgress setter starts or stops the
    /// timer in step with it.
    /// </summary>
    private bool m_InProgress;

    /// <summary>
    /// Hit info of the last plain left-button press on a row; drag start, drag enter and the check
    /// editor double-click all read it, and it is cleared on each mouse down and after a drag ends.
    /// </summary>
    private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo m_DownHitInfo = null;
    /// <summary>
    /// Factory used by CreateNewDefaultRadio; when null or throwing, a BaseRadio is made instead.
    /// </summary>
    public CreateNewRadioDelegate CreateNewRadio = null;
    private string m_Country;

    protected RadioBrowserViewType m_RadioBrowserViewType; 

    private PopupMenu m_ContentPopupMenu;
    /// <summary>
    /// Kept between queries so the dialog can be shown again without rebuilding it, until Query
    /// sees a band change.
    /// </summary>
    private RadioQueryForm m_RadioQueryForm;

    #endregion

    #region EVENTS AND PROPERTIES

    /// <summary>
    /// Each of these events is raised once per highlighted row by ActionWithSelectedRadios; with no
    /// subscriber nothing happens.
    /// </summary>
    public event RadioActionDelegate AbortRadioCalculation;
    public event RadioActionDelegate CalculateRadio;
    public event RadioActionDelegate PauseRadio;
    public event RadioActionDelegate ResumeRadio;
    public event RadioActionDelegate MakePriorityRadio;

    public HeteroDataStorage ExtendedRowData
    {
        get { return m_ExtendedRowData; }
        set { m_ExtendedRowData = value; }
    }

    public string Country
    {
        get { return m_Country; }
        set { m_Country = value; }
    }

    public LibCore.Data.Band Band
    {
        get { return m_Band; }
        set { m_Band = value; }
    }

    public BandType DefaultQueryBand
    {
        get { return m_DefaultQueryBand; }
        set { m_DefaultQueryBand = value; }
    }

    public RadioBrowserViewType RadioBrowserViewType
    {
        get { return m_RadioBrowserViewType; }
        set { m_RadioBrowserViewType = value; }
    }

    public bool ShowProgress
    {
        get { return m_ShowProgress; }
        set { m_ShowProgress = value; }
    }

    public bool ShowSelect
    {
        get { return m_ShowSelect; }
        set { m_ShowSelect = value; }
    }

    public DevExpress.XtraGrid.GridControl RadioBrowserGrid
    {
        get { return m_RadioBrowserGrid; }
    }

    public GridView ActiveGridView
    {
        get { return m_MainGridView; }
    }

    public BarManager BarManager
    {
        get { return m_BarManager; }
    }

    public bool ShowStatus
    {
        get { return m_StatusColumn; }
        set { m_StatusColumn = value; }
    }

    public bool StatusBarVisibility
    {
        get { return m_StatusBar.Visible; }
        set { m_StatusBar.Visible = value; }
    }

    public bool MenuBarVisibility
    {
        get { return m_ToolBar.Visible; }
        set { m_ToolBar.Visible = value; }
    }

    /// <summary>
    /// Looks the column up by name, so when ShowSelect was false at column build time the getter
    /// returns false and the setter does nothing.
    /// </summary>
    public bool SelectionColumnVisibility
    {
        get
        {
            GridColumn selectColumn = m_MainGridView.Columns.ColumnByName(c_Column_Select);
            return selectColumn != null && selectColumn.Visible;
        }
        set
        {
            GridColumn selectColumn = m_MainGridView.Columns.ColumnByName(c_Column_Select);
            if (selectColumn != null)
                selectColumn.Visible = value;
        }
    }

    public bool ToolBarVisability
    {
        get { return m_ToolBar.Visible; }
        set { m_ToolBar.Visible = value; }
    }

    /// <summary>
    /// Returns a new list holding the same radio objects, so callers can change the list without
    /// touching the grid's data source; with no radios it returns an empty list, never null.
    /// </summary>
    public List<IRadio> IRadioObjectList
    {
        get
        {
            List<IRadio> retObj = null;
            if (m_ObjectArray == null || m_ObjectArray.Count == 0)
                retObj = new List<IRadio>();
            else
                retObj = new List<IRadio>(m_ObjectArray.ToArray());
            return retObj;
        }
        // When a list already exists the given radios are appended to it rather than replacing it;
        // only the first assignment adopts the given list instance itself.
        set
        {
            if (m_ObjectArray != null)
            {
                m_ObjectArray.AddRange(value);
                return;
            }
            m_ObjectArray = value;
        }
    }

    /// <summary>
    /// Unlike IRadioObjectList, the getter returns the live bound list and creates an empty one on
    /// first use.
    /// </summary>
    public List<IRadio> ObjectArray
    {
        get
        {
            if (m_ObjectArray == null) m_ObjectArray = new List<IRadio>();
            return m_ObjectArray;
        }
        set
        {
            if (m_ObjectArray != null)
            {
                m_ObjectArray.AddRange(value);
                return;
            }
            m_ObjectArray = value;
        }
    }

    /// <summary>
    /// The timer is started or stopped only when the value actually changes, so repeated sets of
    /// true, as SetRadioObjectProgress does per update, cost nothing.
    /// </summary>
    public bool InProgress
    {
        get { return m_InProgress; }
        set
        {
            if (value != m_InProgress)
            {
                if (value)
                    m_ProgressUpdateTimer.Start();
                else
                    m_ProgressUpdateTimer.Stop();
                m_InProgress = value;
            }
        }
    }

    /// <summary>
    /// Counts highlighted grid rows that map to a radio; GetHighlightedRadios returns null for an
    /// empty grid or no selection, which becomes 0 here.
    /// </summary>
    public int GetHighlightedRadioCount
    {
        get
        {
            List<IRadio> highlightedRadios = GetHighlightedRadios();
            if (highlightedRadios != null) return highlightedRadios.Count;
            return 0;
        }
    }

    #endregion

    public RadioBrowser()
    {
        InitializeComponent();
        Initialize();
    }

    /// <summary>
    /// The flags are stored before InitializeComponent and Initialize run, because InitGridColumns
    /// reads ShowSelect and m_ShowProgress to decide which fixed columns to create; the
    /// parameterless constructor builds with the field defaults, Select shown and Progress hidden.
    /// </summary>
    public RadioBrowser(RadioBrowserViewType a_RadioBrowserViewType, bool a_ShowRowIndex, bool a_ShowProgress, bool a_ShowSelect, bool a_StatusColumn)
    {
        m_RadioBrowserViewType = a_RadioBrowserViewType;
        m_ShowRowIndex = a_ShowRowIndex;
        m_ShowProgress = a_ShowProgress;
        m_ShowSelect = a_ShowSelect;
        m_StatusColumn = a_StatusColumn;
        InitializeComponent();
        Initialize();
    }



    /// <summary>
    /// Wires storage, data binding, columns and events in an order the later steps rely on.
    /// </summary>
    private void Initialize()
    {
        // Subscribed before any rows exist so every HeteroData entry the storage creates gets its
        // Select value set to true from the start.
        m_ExtendedRowData.InitializeHeteroDataEvent += new InitializeHeteroDataEventHandler(OnInitializeHeteroDataEvent);

        // The ObjectArray getter creates the empty list on first use, so the grid is bound to the
        // same instance that AppendData later fills.
        m_RadioBrowserGrid.DataSource = ObjectArray;
        m_RadioBrowserGrid.RefreshDataSource();

        // The starting column layout depends on the view type and on m_DefaultQueryBand, which is
        // BAND_FM unless a constructor path changed it before this point.
        GridViewLayout initalGridViewLayout = RadioBrowserViewLayoutManager.Instance.GetDefaultGridView(m_RadioBrowserViewType, m_DefaultQueryBand, false);
        InitGridColumns(initalGridViewLayout);
        m_MainGridView.Layout += new EventHandler(OnGridLayoutChanged);

        DefaultUnits.UnitChangedEvent += OnUnitChanged;


    }


    /// <summary>
    /// Rebuilds every column: the optional fixed Select and Progress columns first, then the
    /// columns of the given layout, which also becomes m_GridViewLayout.
    /// </summary>
    private void InitGridColumns(GridViewLayout a_GridViewLayout)
    {
        // Returns at once while another rebuild is running, so a layout event raised from inside
        // the rebuild does not recurse.
        if (m_IsInitializing) return;

        m_IsInitializing = true;

        this.m_RadioBrowserGrid.SuspendLayout();
        m_RadioBrowserGrid.BeginUpdate();
        this.m_MainGridView.BeginUpdate();

        this.m_MainGridView.Columns.Clear();


        // these two special ones are handled always differently

        GridColumn gridColumn;
        // Select is an unbound Boolean column whose values come from the storage through
        // OnCustomUnboundColumnData; it stays fixed on the left at 32 pixels and can be edited so
        // a click toggles the check.
        if (ShowSelect)
        {
            gridColumn = m_MainGridView.Columns.Add();
            gridColumn.Fixed = FixedStyle.Left;
            gridColumn.Name = c_Column_Select;
            gridColumn.Caption = "√";
            gridColumn.VisibleIndex = 0;
            gridColumn.FieldName = c_Column_Select;
            gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            gridColumn.OptionsColumn.AllowEdit = true;
            gridColumn.Width = 32;
            gridColumn.MinWidth = 32;
            gridColumn.OptionsColumn.FixedWidth = true;
        }
        // Progress is an unbound integer column shown with the progress bar editor and is
        // read-only; SetRadioObjectProgress writes its values into the storage.
        if (m_ShowProgress)
        {
            gridColumn = m_MainGridView.Columns.Add();
            gridColumn.Fixed = FixedStyle.Left;
            gridColumn.Name = c_Column_Progress;
            gridColumn.Caption = "    ˜";
            gridColumn.VisibleIndex = 1;
            gridColumn.FieldName = c_Column_Progress;
            gridColumn.OptionsColumn.AllowEdit = false;
            gridColumn.ColumnEdit = m_ProgressBar;
            gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            gridColumn.Width = 48;
            gridColumn.MinWidth = 48;
            gridColumn.OptionsColumn.FixedWidth = true;
        }

        // Layout columns are appended after the two fixed ones, which keep visible indexes 0 and
        // 1.
        a_GridViewLayout.AppendToGridView(m_MainGridView);
        m_GridViewLayout = a_GridViewLayout;

        this.m_MainGridView.EndUpdate();
        this.m_RadioBrowserGrid.EndUpdate();
        this.m_RadioBrowserGrid.ResumeLayout(true);
        this.m_MainGridView.RefreshData();
        // Pending window messages are handled while the guard is still set, so layout or paint
        // events raised by the rebuild find m_IsInitializing true and do not start another
        // rebuild.
        Application.DoEvents();
        m_IsInitializing = false;
    }


    /// <summary>
    /// Adds a temporary unbound Boolean column and removes it again at once, leaving the column set
    /// as it was; the guard keeps this from running during a column rebuild.
    /// </summary>
    private void RefreshAfterGridContentChanges()
    {
        if (m_IsInitializing) return;
        m_IsInitializing = true;

        GridColumn gridColumn = m_MainGridView.Columns.Add();
        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
        m_MainGridView.Columns.Remove(gridColumn);

        m_IsInitializing = false;

    }

    /// <summary>
    /// Replaces both the list and the row data with the caller's instances, so the grid then shows
    /// and edits the caller's objects directly.
    /// </summary>
    public void IntroduceExternalData(List<IRadio> a_ObjectArray, HeteroDataStorage a_ExtendedRowData)
    {
        m_ObjectArray = a_ObjectArray;
        m_ExtendedRowData = a_ExtendedRowData;

        this.m_RadioBrowserGrid.BeginUpdate();
        m_RadioBrowserGrid.DataSource = m_ObjectArray;
        this.m_RadioBrowserGrid.EndUpdate();

        m_RadioBrowserGrid.Enabled = true;

    }

    #region GRID logic
    /// <summary>
    /// Supplies and stores the values of unbound columns, namely Select, Progress and any other
    /// unbound layout column, by looking up the HeteroData of the row's radio and using the
    /// column's field name as the key.
    /// </summary>
    private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
        // dirty but fast: provide values for the extended row data
        if (e.ListSourceRowIndex < 0 ||
            e.ListSourceRowIndex >= m_ObjectArray.Count)
            return;

        object radioObject = m_ObjectArray[e.ListSourceRowIndex] as object;
        if (radioObject == null) return;
        // The storage is asked for the entry by the radio object; a null entry is logged and the
        // cell is left without a value.
        HeteroData rowData = m_ExtendedRowData.GetHeteroDataObject(radioObject);
        if (rowData == null)
        {
            Log.Error("Cannot obtain a HeteroData object from a HeteroDataRepository");
            return;
        }

        // A get request returns here so it is never also treated as a set; a set stores the edited
        // value, for example a ticked check box becomes true under the Select key.
        if (e.IsGetData)
        {
            e.Value = rowData.GetData(e.Column.FieldName); // must provide a value
            return;
        }
        if (e.IsSetData)
        {
            rowData.SetData(e.Column.FieldName, e.Value);
        }
    }



    /// <summary>
    /// Passes the current list to the storage; every removal path calls this after changing the
    /// list.
    /// </summary>
    private void SynchronizeExtendedRowData()
    {
        m_ExtendedRowData.Synchronyze<IRadio>(ObjectArray);
    }

    /// <summary>
    /// Runs as the storage creates an entry for a radio, so every new row begins checked.
    /// </summary>
    private void OnInitializeHeteroDataEvent(object a_ObjectKey, InitializeHeteroDataEventArgs a_EventArgs)
    {
        if (a_EventArgs.HeteroData == null) return;
        a_EventArgs.HeteroData.SetData(c_Column_Select, true);

    }


    /// <summary>
    /// Adds the radios to the end of the bound list, creating and binding the list when none
    /// exists; a null or empty input changes nothing.
    /// </summary>
    public void AppendData(List<IRadio> a_RadioList, bool a_CheckNewRadios)
    {
        if (a_RadioList == null || a_RadioList.Count == 0) return;

        if (m_ObjectArray == null)
        {
            m_ObjectArray = new List<IRadio>(a_RadioList.Count);
            m_RadioBrowserGrid.DataSource = m_ObjectArray;
        }


        int u = 0;
        foreach (IRadio a_Radio in a_RadioList)
        {
            m_ObjectArray.Add(a_Radio);
            u++;
        }

        // Uses WhichRowsEnum.All, so every radio in the list ends up checked, including those that
        // were present and unchecked before this call.
        if (a_CheckNewRadios) SetCheckState(WhichRowsEnum.All, CheckStateEnum.Check);

        RefreshAfterGridContentChanges();
    }

    /// <summary>
    /// Clears the bound list in place, so the grid stays bound to the same instance, and then
    /// updates the storage; an empty or missing list leaves everything untouched.
    /// </summary>
    public void ClearAll()
    {
        if (m_ObjectArray != null && m_ObjectArray.Count > 0)
        {
            m_ObjectArray.Clear();
            SynchronizeExtendedRowData();
            m_RadioBrowserGrid.RefreshDataSource();
        }
    }


    /// <summary>
    /// Shows the query dialog and appends the chosen radios, checked.
    /// </summary>
    public void Query()
    {
        // Bands are compared through their string form; a band change, for example from FM to AM,
        // makes a new dialog for the current country and band, while the same band reuses the old
        // dialog and its settings.
        if (m_RadioQueryForm == null || (string)m_RadioQueryForm.Band != (string)m_Band)
            m_RadioQueryForm = new RadioQueryForm(m_Country, m_Band);

        DialogResult result = m_RadioQueryForm.ShowDialog();

        if (result == DialogResult.OK && m_RadioQueryForm.QueriedRadios != null)
        {
            AppendData(m_RadioQueryForm.QueriedRadios, true);
            RefreshAfterGridContentChanges();
        }

    }


    #endregion

    #region ACTIVE RADIO

    /// <summary>
    /// Collects the distinct runtime types of the radios in list order; a list holding two FM
    /// radios of one class and one of another yields two types.
    /// </summary>
    private List<Type> DataSourceTypes()
    {
        List<Type> retObj = new List<Type>();
        Type tp;
        foreach (IRadio a_rd in m_ObjectArray)
        {
            tp = a_rd.GetType().UnderlyingSystemType;
            if (!retObj.Contains(tp))
            {
                retObj.Add(tp);
            }
        }
        return retObj;
    }

    /// <summary>
    /// Shows the radio in the shared object inspector, passing the grid's EvenRow background as
    /// both colours, or white when that appearance is missing.
    /// </summary>
    private void SetActiveRadio(IRadio a_ActiveRadio)
    {
        if (a_ActiveRadio == null) return;
        Color activeRadioBackColor = System.Drawing.Color.White;
        Color selectedRadioBackColor = System.Drawing.Color.White;
        DevExpress.Utils.AppearanceObject app = m_RadioBrowserGrid.MainView.Appearance.GetAppearance("EvenRow");
        if (app != null)
        {
            activeRadioBackColor = app.BackColor;
            selectedRadioBackColor = app.BackColor;
        }
        ObjectInspector.Instance.ShowObjectInGenericInspector(a_ActiveRadio, "Active Radio Object", -1, selectedRadioBackColor, activeRadioBackColor, null);
    }

    /// <summary>
    /// Only ClearActiveObject is acted on; the colours read here are not passed on.
    /// </summary>
    private void ClearActiveRadio()
    {
        Color activeRadioBackColor = System.Drawing.Color.White;
        Color selectedRadioBackColor = System.Drawing.Color.White;
        DevExpress.Utils.AppearanceObject app = m_RadioBrowserGrid.DefaultView.Appearance.GetAppearance("EvenRow");
        if (app != null)
        {
            activeRadioBackColor = app.BackColor;
            selectedRadioBackColor = app.BackColor;
        }
        ObjectInspector.Instance.ClearActiveObject();
    }

    /// <summary>
    /// Exceptions from the factory are swallowed, and both a throwing and a missing factory fall
    /// back to a plain BaseRadio.
    /// </summary>
    private IRadio CreateNewDefaultRadio()
    {
        try
        {
            if (CreateNewRadio != null) return CreateNewRadio();
        }
        catch
        {
        }

        return new BaseRadio();
    }
    public IRadio GetActiveRadio()
    {
        return GetFocusedRadio();
    }


    #endregion

    #region GET OBJECT
    /// <summary>
    /// Maps each highlighted row handle to a data source index and takes the radio from a copy of
    /// the list; returns null when the grid is empty or nothing is highlighted.
    /// </summary>
    public List<IRadio> GetHighlightedRadios()
    {
        List<IRadio> objectArray = IRadioObjectList;
        if (objectArray == null) return null;

        GridView gridView = this.ActiveGridView;
        if (gridView == null) return null;
        if (gridView.RowCount == 0) return null;

        // Group rows and other rows without a data source index give a negative index below and
        // are skipped.
        int[] a_HighlightedRowHandles = gridView.GetSelectedRows();

        if (a_HighlightedRowHandles == null || a_HighlightedRowHandles.Length == 0) return null;

        List<IRadio> retObj = new List<IRadio>(a_HighlightedRowHandles.Length);
        IRadio rd;
        int DataSourceIndex;
        foreach (int a_RowHandle in a_HighlightedRowHandles)
        {
            DataSourceIndex = gridView.GetDataSourceRowIndex(a_RowHandle);
            if (DataSourceIndex >= 0)
            {
                rd = objectArray[DataSourceIndex];
                if (rd != null)
                {
                    retObj.Add(rd);
                }
            }
        }
        return retObj;
    }

    /// <summary>
    /// Reads the check marks from the storage rather than the grid, so the result follows the
    /// storage's enumeration order and can include radios the current grid filter hides; returns
    /// null only when the grid shows no rows.
    /// </summary>
    public List<IRadio> GetPermanentlySelectedRadios()
    {
        List<IRadio> objectArray = ObjectArray;
        if (objectArray == null) return null;

        GridView gridView = this.ActiveGridView;
        if (gridView == null) return null;
        if (gridView.RowCount == 0) return null;

        List<IRadio> retObj = new List<IRadio>();
        IRadio rowData;

        bool checkState = false;
        object resultObj;
        // A stored Select value counts as checked when it is true or a positive int, so an int
        // value of 1 counts and 0 does not; any other type counts as unchecked.
        foreach (KeyValuePair<object, HeteroData> kv in m_ExtendedRowData.DataStorageDictionary)
        {
            //extended data

            HeteroData extendedObject = kv.Value;
            checkState = false;
            resultObj = extendedObject.GetData(c_Column_Select);
            if (resultObj != null)
            {
                if (resultObj is bool)
                    checkState = (bool)resultObj;
                else if (resultObj is int)
                    checkState = ((int)resultObj) > 0;
            }
            if (checkState)
            {
                rowData = kv.Key as IRadio;
                retObj.Add(rowData);
            }
        }
        return retObj;
    }



    // IF MARKED true, THEN REMOVE THE MARKED ITEMS
    // IF MARKED false, THEN REMOVE THE NONMARKED ITEVMS
    private void RemoveRecords(bool a_Marked)
    {
        // Removes checked rows when a_Marked is true and unchecked rows when it is false, by
        // collecting matching keys from the storage first and removing them from the list
        // afterwards, since the storage is enumerated while collecting.
        GridView gridView = this.ActiveGridView;
        if (gridView == null) return;
        if (gridView.RowCount == 0) return;
        IRadio FocusedRadio = GetFocusedRadio();
        List<IRadio> retObj = new List<IRadio>();
        IRadio rowData;

        bool checkState = false;
        object resultObj;
        foreach (KeyValuePair<object, HeteroData> kv in m_ExtendedRowData.DataStorageDictionary)
        {
            //extended data
            HeteroData extendedObject = kv.Value;
            checkState = false;
            resultObj = extendedObject.GetData(c_Column_Select);
            if (resultObj != null)
            {
                if (resultObj is bool)
                    checkState = (bool)resultObj;
                else if (resultObj is int)
                    checkState = ((int)resultObj) > 0;
            }
            // A key that is not an IRadio is not collected, so it cannot be removed from the list.
            if (checkState == a_Marked)
            {
                rowData = kv.Key as IRadio;
                if (rowData != null)
                {
                    retObj.Add(rowData);
                }
            }
        }


        m_MainGridView.BeginUpdate();
        {
            // Removals happen under a lock on the list, between BeginUpdate and EndUpdate on the
            // view, so the grid redraws once rather than once per removed radio.
            lock (m_ObjectArray)
            {
                for (int iii = 0; iii < retObj.Count; iii++)
                {
                    m_ObjectArray.Remove(retObj[iii]);
                }
            }
            m_MainGridView.EndUpdate();

            SynchronizeExtendedRowData();

            // Focus returns to the previously focused radio when it survived the removal;
            // otherwise it goes to the first row.
            if (gridView.RowCount > 0)
            {
                int rowHandle = 0;

                // IndexOf gives a list position, which GetRowHandle turns into the row handle
                // under the current sort and filter.
                if (m_ObjectArray.Contains(FocusedRadio))
                {
                    int objAinx = m_ObjectArray.IndexOf(FocusedRadio);
                    if (objAinx >= 0)
                    {
                        rowHandle = gridView.GetRowHandle(objAinx);
                    }
                }
                else
                    rowHandle = m_MainGridView.GetRowHandle(0);

                gridView.SelectRow(rowHandle);
            }
        }
    }

    /// <summary>
    /// Returns null for handles whose row is not an IRadio, such as group rows or invalid handles.
    /// </summary>
    public IRadio GetRadioByRowHandle(int a_RowHandle)
    {
        return m_RadioBrowserGrid.MainView.GetRow(a_RowHandle) as IRadio;
    }


    /// <summary>
    /// Backs GetActiveRadio and RemoveRecords; uses the focused row, not the highlighted ones.
    /// </summary>
    private IRadio GetFocusedRadio()
    {
        GridView gridView = this.ActiveGridView;
        return GetRadioByRowHandle(gridView.FocusedRowHandle);
    }

    #endregion

    #region LAYOUT
    /// <summary>
    /// Restores the column layout from the m_LayoutName file when it exists, otherwise from the
    /// embedded default layout resource; when neither is found the layout stays as built and an
    /// exception entry is logged.
    /// </summary>
    private void LoadGridViewLayout()
    {
        Nop.Line();



        if (FileHelper.IsExisting(m_LayoutName))
        {
            m_MainGridView.RestoreLayoutFromXml(m_LayoutName);
        }
        else
        {
            using (Stream stream = ResourceHelper.OpenResourceAsStream(
                "LibRadioControls.RadioBrowser.RadioBrowserDefaultLayout.xml"))
            {
                if (stream != null)
                {
                    m_MainGridView.RestoreLayoutFromStream(stream);
                    stream.Close();

                }
                else
                    Log.Exception("Cannot load the default RadioBrowser layout");
            }
        }


    }

    private void SaveGridViewLayout()
    {

    }
    #endregion

    #region Load/Save Grid Data


    /// <summary>
    /// Any error while reading gives null instead of an exception, so callers such as AppendData
    /// must cope with a null list, which AppendData ignores.
    /// </summary>
    private List<IRadio> LoadRadiosFromSteam(Stream a_Stream)
    {
        List<IRadio> retObj = null;
        try
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SerializationTypesBinder();
            retObj = formatter.Deserialize(a_Stream) as List<IRadio>;
        }
        catch
        {
        }

        return retObj;
    }

    /// <summary>
    /// Errors are swallowed, so a failed save can leave a partly written stream without any report.
    /// </summary>
    private void SaveRadiosToStream(Stream a_Stream, List<IRadio> a_RadioList)
    {
        try
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(a_Stream, a_RadioList);
        }
        catch
        {
        }
    }


    /// <summary>
    /// Opens the file, reads the radios and appends them checked; any open or read error is logged
    /// with the file name and nothing is added.
    /// </summary>
    private void LoadFromFile(string a_FullFileName)
    {
        try
        {
            using (FileStream fileStream = new FileStream(a_FullFileName, FileMode.Open))
            {
                if (fileStream == null)
                    Log.Error("Cannot open Radio TransmitterFile " + a_FullFileName);

                List<IRadio> listOfRadios = LoadRadiosFromSteam(fileStream);
                AppendData(listOfRadios, true);
            }
        }
        catch (System.Exception ex)
        {
            Log.Error("An Error Occured While Loading " + a_FullFileName);
        }

    }

    /// <summary>
    /// Builds the open dialog filter from the last opened file's extension and remembers the chosen
    /// file in user settings before loading it.
    /// </summary>
    private void LoadFromFile()
    {
        string LastOpenedFile =  AppSettings.Get("RadioBrowser.LastOpenedFullFileName", string.Empty);
        string ext = Path.GetExtension(LastOpenedFile);
        string filter = "Radio Transmitter Data ";
        // With a last file named radios.dat the filter becomes "Radio Transmitter Data
        // (*.dat)|*.dat|(*.rtx)|*.rtx|All files (*.*)|*.*"; with no last file the label text joins
        // the rtx entry instead.
        if (! string.IsNullOrEmpty(ext))
            filter += "(*" + ext + ")|*" + ext + "|";
        filter += "(*.rtx)|*.rtx|All files (*.*)|*.*";
        string FullFileName = FileHelper.SelectFileName_Open(LastOpenedFile, "Select Radio Transmitter File to Load", ext, filter);
        if (!string.IsNullOrEmpty(FullFileName))
        {
            AppSettings.Set(AppSettingsTypeEnum.User, "RadioBrowser.LastOpenedFullFileName", FullFileName);
            LoadFromFile(FullFileName);
        }
    }
    #endregion

    #region Check BOXES
    /// <summary>
    /// Sets the storage's Select value of the chosen radios to checked, unchecked or inverted, then
    /// refreshes the grid so the check boxes redraw.
    /// </summary>
    private void SetCheckState(WhichRowsEnum a_WhichRows, CheckStateEnum a_CheckState)
    {
        DevExpress.XtraGrid.Views.Grid.GridView gridView = m_RadioBrowserGrid.DefaultView as DevExpress.XtraGrid.Views.Grid.GridView;
        if (gridView == null) return;

        List<IRadio> objectArray = IRadioObjectList;
        if (objectArray == null) return;

        int[] a_HighlightedRowHandles = null;
        IRadio radioObject = null;
        List<IRadio> workingList = null;
        // Highlighted rows are mapped to radios through their data source index; negative handles
        // such as group rows are skipped, and no highlighted rows means nothing changes.
        if (a_WhichRows == WhichRowsEnum.Selected)
        {
            a_HighlightedRowHandles = gridView.GetSelectedRows();

            if (a_HighlightedRowHandles != null && a_HighlightedRowHandles.Length > 0)
            {
                workingList = new List<IRadio>(a_HighlightedRowHandles.Length);
                foreach (int a_RowHandle in a_HighlightedRowHandles)
                {
                    if (a_RowHandle >= 0)
                    {
                        int rowDataSourceIndex = gridView.GetDataSourceRowIndex(a_RowHandle);
                        if (rowDataSourceIndex >= 0)
                        {
                            radioObject = objectArray[rowDataSourceIndex];
                            if (radioObject != null)
                            {
                                workingList.Add(radioObject);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // All uses the live bound list, so radios hidden by a filter are affected too.
            workingList = m_ObjectArray;
        }

        if (workingList == null || workingList.Count == 0) return;

        bool checkState = false;
        foreach (IRadio checkUnCheckobj in workingList)
        {
            // Invert reads each radio's current stored value, so two checked rows and one
            // unchecked row become two unchecked and one checked.
            if (a_CheckState == CheckStateEnum.Check)
                checkState = true;
            else if (a_CheckState == CheckStateEnum.UnCheck)
                checkState = false;
            else if (a_CheckState == CheckStateEnum.Invert)
                checkState = !(bool)m_ExtendedRowData.GetData(checkUnCheckobj, c_Column_Select);

            m_ExtendedRowData.SetData(checkUnCheckobj, c_Column_Select, checkState);

        }


        m_RadioBrowserGrid.RefreshDataSource();
        this.Refresh();

    }

    /// <summary>
    /// Writes the value into every storage entry, including entries whose radios a grid filter
    /// hides.
    /// </summary>
    private void SetSelectStatusToAll(bool a_SelectState)
    {
        if (m_ExtendedRowData == null) return;
        foreach (KeyValuePair<object, HeteroData> kv in m_ExtendedRowData.DataStorageDictionary)
        {
            if (kv.Value != null)
            {
                HeteroData m_MyData = kv.Value;
                m_MyData.SetData(c_Column_Select, a_SelectState);
            }

        }
        m_RadioBrowserGrid.RefreshDataSource();
    }






    #endregion


    #region EVENT HANDLERS

    /// <summary>
    /// Shows the radio of the focused row in the object inspector; a negative focus handle, an
    /// index outside the list or a null radio clears the inspector instead.
    /// </summary>
    private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
        if (view != null && view.FocusedRowHandle >= 0)
        {
            int a_ObjectIndex = view.GetDataSourceRowIndex(view.FocusedRowHandle);
            if (a_ObjectIndex >= 0 && a_ObjectIndex < ObjectArray.Count)
            {
                IRadio a_FocusedRadio = ObjectArray[a_ObjectIndex];
                if (a_FocusedRadio != null)
                {
                    SetActiveRadio(a_FocusedRadio);
                    return;
                }

            }
        }
        ClearActiveRadio();
    }

    /// <summary>
    /// Double-clicking the Select check box of a row sets every row to the opposite of that row's
    /// current stored value; for example, double-clicking a checked row unchecks all rows.
    /// </summary>
    private void OnActiveEditorDoubleClick(object sender, EventArgs e)
    {
        MouseEventArgs me = e as MouseEventArgs;
        if (me == null) return;

        DevExpress.XtraGrid.Views.Grid.GridView gridView = this.m_MainGridView;
        if (gridView == null) return;
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = m_DownHitInfo;
        if (hitInfo == null) return;
        CheckEdit chkCtrl = sender as CheckEdit;
        if (chkCtrl != null)
        {
            if (hitInfo.InRowCell && hitInfo.Column != null && hitInfo.Column.Name == c_Column_Select)
            {
                int rowDataSourceIndex = gridView.GetDataSourceRowIndex(hitInfo.RowHandle);
                if (rowDataSourceIndex >= 0)
                {
                    List<IRadio> objectArray = IRadioObjectList;
                    if (objectArray != null)
                    {
                        IRadio rowData = objectArray[rowDataSourceIndex];
                        if (rowData != null)
                        {
                            // The row is taken from m_DownHitInfo, recorded by
                            // viewBrowser_MouseDown, so only a plain left-button press without
                            // modifier keys reaches this point.
                            bool val = (bool)m_ExtendedRowData.GetData(rowData, c_Column_Select);
                            this.SetSelectStatusToAll(!val);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// May be called from worker threads; the value is stored in the radio's Progress entry and the
    /// timer redraws it later.
    /// </summary>
    public void SetRadioObjectProgress(IRadio a_Radio, int value)
    {
        // Invoke blocks the calling thread until the UI thread has run the same method with the
        // same arguments.
        if (m_RadioBrowserGrid.InvokeRequired)
        {
            m_RadioBrowserGrid.Invoke(new SetRadioObjectProgressDelegate(SetRadioObjectProgress), new object[] { a_Radio, value });
        }
        else
        {
            if (a_Radio != null)
            {
                if (!m_RadioBrowserGrid.InvokeRequired)
                {
                    // Radios without a storage entry are ignored, so progress for a radio removed
                    // from the list is dropped.
                    if (!this.m_ExtendedRowData.ContainsKey(a_Radio))
                        return;
                    InProgress = true;
                    m_ExtendedRowData.SetData(a_Radio, c_Column_Progress, value);
                }
            }
        }

    }

    /// <summary>
    /// Refreshes the view on each tick so progress values written into the storage become visible
    /// without a redraw per update.
    /// </summary>
    private void m_ProgressUpdateTimer_Tick(object sender, EventArgs e)
    {
        m_RadioBrowserGrid.MainView.RefreshData();
    }

    /// <summary>
    /// Resets Progress to 0 in every storage entry and refreshes the view once at the end.
    /// </summary>
    public void ClearProgressToAll()
    {
        if (m_ExtendedRowData == null) return;

        foreach (KeyValuePair<object, HeteroData> kv in m_ExtendedRowData.DataStorageDictionary)
        {
            if (kv.Value != null)
            {
                HeteroData m_MyData = kv.Value;
                m_MyData.SetData(c_Column_Progress, 0);
            }

        }
        m_RadioBrowserGrid.MainView.RefreshData();

    }

    /// <summary>
    /// Stops the timer without changing m_InProgress.
    /// </summary>
    public void StopProgressTimer()
    {
        if (m_ProgressUpdateTimer != null)
            m_ProgressUpdateTimer.Stop();

    }
    #endregion



    #region THREAD MANAGEMENT: RADIO PROCESS ACTIONS

    /// <summary>
    /// Calls the given event's handlers once per highlighted row, for a grid or a card view; other
    /// view kinds and a null delegate do nothing.
    /// </summary>
    private void ActionWithSelectedRadios(RadioActionDelegate RadioAction)
    {
        GridView gridView = m_RadioBrowserGrid.DefaultView as GridView;
        CardView cardView = m_RadioBrowserGrid.DefaultView as CardView;
        int[] rowHandles;

        if (gridView != null)
        {
            rowHandles = gridView.GetSelectedRows();
        }
        else if (cardView != null)
        {
            rowHandles = cardView.GetSelectedRows();
        }
        else
        {
            return;
        }

        if ((gridView == null && cardView == null) ||
            RadioAction == null)
        {
            return;
        }
        List<IRadio> objectArray = IRadioObjectList;

        if (RadioAction != null)
        {
            IRadio rowData;
            // Rows are resolved directly by row handle, and rows that are not IRadio, such as
            // group rows, are skipped.
            foreach (int index in rowHandles)
            {
                rowData = null;
                if (gridView != null)
                {
                    rowData = gridView.GetRow(index) as IRadio;
                }
                else
                {
                    rowData = cardView.GetRow(index) as IRadio;
                }

                if (rowData != null)
                {
                    RadioAction(rowData);
                }
            }
        }
    }
    private void bbiAbort_ItemClick(object sender, ItemClickEventArgs e)
    {
        ActionWithSelectedRadios(AbortRadioCalculation);
    }

    private void bbiCalculate_ItemClick(object sender, ItemClickEventArgs e)
    {
        ActionWithSelectedRadios(CalculateRadio);
    }

    private void bbiPause_ItemClick(object sender, ItemClickEventArgs e)
    {
        ActionWithSelectedRadios(PauseRadio);
    }

    private void bbiResume_ItemClick(object sender, ItemClickEventArgs e)
    {
        ActionWithSelectedRadios(ResumeRadio);
    }

    private void bbiMakePriority_ItemClick(object sender, ItemClickEventArgs e)
    {
        ActionWithSelectedRadios(MakePriorityRadio);
    }

    /// <summary>
    /// Adds the five check commands to the given menu and shows it at the cursor; Invert applies to
    /// all rows, while the first two items act only on highlighted rows.
    /// </summary>
    private void SetupAndShowCheckPopupMenu(MouseEventArgs e, PopupMenu a_PopupMenu)
    {
        // CHECK ASSIGNMENT
        BarButtonItem itemCheckSelected = new BarButtonItem();
        itemCheckSelected.Caption = "Check Selected";
        itemCheckSelected.Id = 100;
        itemCheckSelected.Name = "CheckSelected";
        itemCheckSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPopupMenuItemClick_CheckSelected);
        a_PopupMenu.AddItem(itemCheckSelected);

        BarButtonItem itemUncheckSelected = new BarButtonItem();
        itemUncheckSelected.Caption = "Uncheck Selected";
        itemUncheckSelected.Id = 101;
        itemUncheckSelected.Name = "UncheckSelected";
        itemUncheckSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPopupMenuItemClick_UncheckSelected);
        a_PopupMenu.AddItem(itemUncheckSelected);

        BarButtonItem itemIncert = new BarButtonItem();
        itemIncert.Caption = "Invert";
        itemIncert.Id = 102;
        itemIncert.Name = "Invert";
        itemIncert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPopupMenuItemClick_Invert);
        a_PopupMenu.AddItem(itemIncert);

        BarButtonItem itemCheckAll = new BarButtonItem();
        itemCheckAll.Caption = "Check All";
        itemCheckAll.Id = 103;
        itemCheckAll.Name = "CheckAll";
        itemCheckAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPopupMenuItemClick_CheckAll);
        a_PopupMenu.AddItem(itemCheckAll);


        BarButtonItem itemUncheckAll = new BarButtonItem();
        itemUncheckAll.Caption = "Uncheck All";
        itemUncheckAll.Id = 104;
        itemUncheckAll.Name = "UncheckAll";
        itemUncheckAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPopupMenuItemClick_UncheckAll);
        a_PopupMenu.AddItem(itemUncheckAll);


        // MousePosition is in screen coordinates, which ShowPopup expects, unlike the
        // grid-relative position in e.
        a_PopupMenu.ShowPopup(MousePosition);
    }
    /// <summary>
    /// Creates the grid's popup menu once and later only clears its links, so each right-click
    /// rebuilds the items; the menu is shown only for clicks on a Select cell.
    /// </summary>
    private void SetupAndShowPopupMenu(MouseEventArgs e)
    {
        if (m_PopupMenu == null)
        {
            m_PopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            m_PopupMenu.Manager = m_BarManager;
            m_PopupMenu.Name = "m_GridPopupMenu";
        }
        else
        {
            // Removing the old links keeps the menu from listing the check items twice on the next
            // right-click.
            m_PopupMenu.ClearLinks();
        }

        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = m_MainGridView.CalcHitInfo(new Point(e.X, e.Y));
        // Right-clicks outside row cells, such as on headers or empty space, open no menu.
        if (hitInfo.InRowCell && hitInfo.Column.Name == c_Column_Select)
        {
            SetupAndShowCheckPopupMenu(e, m_PopupMenu);
        }
    }

    private void OnPopupMenuItemClick_CheckSelected(object sender, ItemClickEventArgs e)
    {
        SetCheckState(WhichRowsEnum.Selected, CheckStateEnum.Check);
    }
    private void OnPopupMenuItemClick_UncheckSelected(object sender, ItemClickEventArgs e)
    {
        SetCheckState(WhichRowsEnum.Selected, CheckStateEnum.UnCheck);
    }

    private void OnPopupMenuItemClick_Invert(object sender, ItemClickEventArgs e)
    {
        SetCheckState(WhichRowsEnum.All, CheckStateEnum.Invert);
    }

    private void OnPopupMenuItemClick_CheckAll(object sender, ItemClickEventArgs e)
    {
        SetCheckState(WhichRowsEnum.All, CheckStateEnum.Check);
    }

    private void OnPopupMenuItemClick_UncheckAll(object sender, ItemClickEventArgs e)
    {
        SetCheckState(WhichRowsEnum.All, CheckStateEnum.UnCheck);
    }

    // CONTENT POP UP MENU
    //
    private void SetupAndShowContentPopupMenu(MouseEventArgs e, PopupMenu a_PopupMenu)
    {
        // Adds the Duplicate Radio and Center Map On Radio commands and shows the menu at the
        // cursor.
        BarButtonItem itemFindInAM = new BarButtonItem();
        itemFindInAM.Caption = "Duplicate Radio";
        itemFindInAM.Id = 1000;
        itemFindInAM.Name = "DuplicateRadio";
        itemFindInAM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPopupMenuItemClick_DuplicateRadio);
        a_PopupMenu.AddItem(itemFindInAM);


        BarButtonItem itemCenterOnRadio = new BarButtonItem();
        itemCenterOnRadio.Caption = "Center Map On Radio";
        itemCenterOnRadio.Id = 1002;
        itemCenterOnRadio.Name = "CenterOnRadio";
        itemCenterOnRadio.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPopupMenuItemClick_CenterOnRadio);
        a_PopupMenu.AddItem(itemCenterOnRadio);


        a_PopupMenu.ShowPopup(MousePosition);
    }

    /// <summary>
    /// Handles right-clicks on any row cell outside the Select column, so together with
    /// SetupAndShowPopupMenu a single click opens at most one of the two menus.
    /// </summary>
    private void SetupAndShowContentPopupMenu(MouseEventArgs e)
    {
        if (m_ContentPopupMenu == null)
        {
            m_ContentPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            m_ContentPopupMenu.Manager = m_BarManager;
            m_ContentPopupMenu.Name = "m_GridContentPopupMenu";
        }
        else
        {
            m_ContentPopupMenu.ClearLinks();
        }

        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = m_MainGridView.CalcHitInfo(new Point(e.X, e.Y));
        // any cell outside the select column
        if (hitInfo.InRowCell && hitInfo.Column.Name != c_Column_Select)
        {
            SetupAndShowContentPopupMenu(e, m_PopupMenu);
        }
    }

    private void OnPopupMenuItemClick_CenterOnRadio(object sender, ItemClickEventArgs e)
    {
        CenterMapOnRadio();
    }

    /// <summary>
    /// Centres the map found by m_ControlHelpersControl on each highlighted radio in turn, so with
    /// several rows highlighted the last one processed decides the final centre; nothing happens
    /// when no MapControl2D is found.
    /// </summary>
    protected void CenterMapOnRadio()
    {
        GridView gridView = m_RadioBrowserGrid.DefaultView as GridView;
        if (gridView == null) return; 

        List<IRadio> objectArray = IRadioObjectList;
        if (objectArray == null) return;

        int[] a_HighlightedRowHandles = null;
        IRadio radioObject = null;
        
        a_HighlightedRowHandles = gridView.GetSelectedRows();

        if (a_HighlightedRowHandles != null && a_HighlightedRowHandles.Length > 0)
        {
            List<IRadio> workingList = new List<IRadio>(a_HighlightedRowHandles.Length);
            foreach (int a_RowHandle in a_HighlightedRowHandles)
            {
                if (a_RowHandle >= 0)
                {
                    int rowDataSourceIndex = gridView.GetDataSourceRowIndex(a_RowHandle);
                    if (rowDataSourceIndex >= 0)
                    {
                        radioObject = objectArray[rowDataSourceIndex];
                        if (radioObject != null)
                        {
                            MapControl2D map = m_ControlHelpersControl.FindControlEx(typeof(LibControls.Maps.MapControl2D)) as LibControls.Maps.MapControl2D;
                            if (map != null)
                            {
                                map.SetMapCenter(radioObject.LocationLatLon);

                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Clones only the first highlighted radio, appends the copy and checks every row.
    /// </summary>
    private void OnPopupMenuItemClick_DuplicateRadio(object sender, ItemClickEventArgs e)
    {
        GridView gridView = m_RadioBrowserGrid.DefaultView as GridView;
        if (gridView == null) return;

        List<IRadio> objectArray = IRadioObjectList;
        if (objectArray == null) return;

        int[] a_HighlightedRowHandles = null;
        IRadio radioObject = null;
        List<IRadio> workingList = null;

        a_HighlightedRowHandles = gridView.GetSelectedRows();

        if (a_HighlightedRowHandles != null && a_HighlightedRowHandles.Length > 0)
        {
            workingList = new List<IRadio>(a_HighlightedRowHandles.Length);
            foreach (int a_RowHandle in a_HighlightedRowHandles)
            {
                if (a_RowHandle >= 0)
                {
                    int rowDataSourceIndex = gridView.GetDataSourceRowIndex(a_RowHandle);
                    if (rowDataSourceIndex >= 0)
                    {
                        radioObject = objectArray[rowDataSourceIndex];
                        if (radioObject != null)
                        {
                            workingList.Add(radioObject);
                        }
                    }
                }
            }
        }

        // duplicate the first selected radio
        if (workingList != null && workingList.Count > 0)
        {
            IRadio a_Radio = workingList[0];
            if (a_Radio != null)
            {
                IRadio a_NewRadio = a_Radio.Clone() as IRadio;
                if (a_NewRadio != null)
                {
                    // The copy's name gets a trailing asterisk so the two rows can be told apart,
                    // for example Tower A becomes Tower A*.
                    a_NewRadio.Name = a_NewRadio.Name + "*";

                    List<IRadio> a_NewIRadioList = new List<IRadio>();
                    a_NewIRadioList.Add(a_NewRadio);
                    AppendData(a_NewIRadioList, true);
                }
            }
        }

    }


    /// <summary>
    /// Records where a plain left-button press hit a row so MouseMove can start a drag from there.
    /// </summary>
    private void viewBrowser_MouseDown(object sender, MouseEventArgs e)
    {
        GridView gridView = sender as GridView;
        if (gridView == null) return;
        m_DownHitInfo = null;
        GridHitInfo hitInfo = gridView.CalcHitInfo(new Point(e.X, e.Y));
        // With Ctrl, Shift or Alt held the hit info stays cleared, so these clicks extend the
        // selection without starting a drag.
        if (ModifierKeys != 0)
            return;
        if (e.Button == MouseButtons.Left && hitInfo.InRow)
            m_DownHitInfo = hitInfo;
    }

    /// <summary>
    /// Starts a drag of the highlighted rows once the pointer leaves the system drag rectangle
    /// around the press point.
    /// </summary>
    private void viewBrowser_MouseMove(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && m_DownHitInfo != null && m_DownHitInfo.InRowCell)
        {
            Rectangle dragRect;
            Point tmppoint = m_DownHitInfo.HitPoint;
            // The rectangle is centred on the press point: with a 4 by 4 drag size and a press at
            // (100, 50) it spans (98, 48) to (102, 52), and moving past it starts the drag.
            dragRect = new Rectangle(new Point(tmppoint.X - SystemInformation.DragSize.Width / 2,
            m_DownHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
                m_RadioBrowserGrid.DoDragDrop(GetDragData(), DragDropEffects.All);
                m_DownHitInfo = null;
            }
        }
    }

    /// <summary>
    /// Packs the objects of the highlighted rows; a highlighted row that is not an IRadio adds a
    /// null entry.
    /// </summary>
    private object GetDragData()
    {
        List<IRadio> retObj = new List<IRadio>();
        foreach (int a_Row in m_MainGridView.GetSelectedRows())
            retObj.Add(m_MainGridView.GetRow(a_Row) as IRadio);
        return retObj;
    }

    /// <summary>
    /// Accepts a dropped List of IRadio and appends a deep copy made by writing the list to memory
    /// and reading it back, so the dropped rows do not share objects with the drag source.
    /// </summary>
    private void browserGrid_DragDrop(object sender, DragEventArgs e)
    {
        List<IRadio> dragData = e.Data.GetData(typeof(List<IRadio>)) as List<IRadio>;
        if (dragData == null || dragData.Count == 0) return;

        // Create Deep Clone, equals clone arrays
        MemoryStream stream = new MemoryStream(10000);
        // When serialization or deserialization fails the copy is null, and AppendData then adds
        // nothing.
        SaveRadiosToStream(stream, dragData);
        stream.Position = 0;

        // Load data from drag data
        List<IRadio> retObj = LoadRadiosFromSteam(stream);
        AppendData(retObj, true);

    }

    /// <summary>
    /// A drag started from this grid keeps m_DownHitInfo set until DoDragDrop returns, so the
    /// effect stays none and the grid does not accept a drop of its own rows.
    /// </summary>
    private void browserGrid_DragEnter(object sender, DragEventArgs e)
    {
        if (m_DownHitInfo == null)
            e.Effect = DragDropEffects.Copy;
    }

    #region EVENTS


    /// <summary>
    /// Subscribes an external event to the SelectionChanged internal event. This
    /// subscription lasts for the duration of this instance and must be done every time
    /// this instance is initialized
    /// </summary>
    /// <param name="a_EventHandler"></param>
    public void SubscribeForEvent_SelectionChanged(SelectionChangedEventHandler a_EventHandler)
    {
        m_MainGridView.SelectionChanged += a_EventHandler;
    }

    /// <summary>
    /// The subscription adds a handler to the main view's RowCountChanged event and is not removed
    /// by this code.
    /// </summary>
    public void SubscribeForEvent_RowCountChanged(EventHandler a_EventHandler)
    {
        m_MainGridView.RowCountChanged += a_EventHandler;
    }

    /// <summary>
    /// Does nothing when no row has focus.
    /// </summary>
    public void FireEvent_SelectionChanged()
    {
        int focusedRowHandle = m_MainGridView.FocusedRowHandle;
        if (focusedRowHandle < 0) return;
        // Inverting the focused row's selection twice leaves the selection as it was but makes the
        // view raise SelectionChanged for that row.
        m_MainGridView.InvertRowSelection(focusedRowHandle);
        m_MainGridView.InvertRowSelection(focusedRowHandle); // to make sure that selection is raised

    }

    public void SubscribeForEvent_Leave(EventHandler a_EventHandler)
    {
        m_RadioBrowserGrid.Leave += a_EventHandler;
    }

    #endregion

    /// <summary>
    /// Clears the selection from the last row down, highlights the last row, focuses the grid and
    /// raises SelectionChanged.
    /// </summary>
    private void OnGridLayoutChanged(object sender, EventArgs e)
    {
        int prerowCount = m_MainGridView.RowCount;
        for (int i = m_MainGridView.RowCount - 1; i >= 0; i--)
        {
            m_MainGridView.UnselectRow(i);
        }
        if (m_MainGridView.RowCount > 0)
        {
            // With five rows the handle 4, the last row, ends up highlighted.
            m_MainGridView.SelectRow(prerowCount - 1);
        }
        m_MainGridView.Focus();
        FireEvent_SelectionChanged();

    }

    private void bbiLoadResults_ItemClick(object sender, ItemClickEventArgs e)
    {
        LoadFromFile();
    }

    /// <summary>
    /// Exports the grid as the view shows it, with its visible columns, sort and filter, to the
    /// chosen HTML file.
    /// </summary>
    private void bbiExportToHTML_ItemClick(object sender, ItemClickEventArgs e)
    {
        SaveFileDialog sfd = new SaveFileDialog();
        sfd.Filter = "HTML (*.html)|*.html|All files (*.*)|*.*";
        DialogResult result = sfd.ShowDialog();
        if (result == DialogResult.OK)
        {
            string fullFileName = sfd.FileName;
            m_RadioBrowserGrid.ExportToHtml(fullFileName);
        }
    }

    private void bbiExportToExcel_ItemClick(object sender, ItemClickEventArgs e)
    {
        SaveFileDialog sfd = new SaveFileDialog();
        sfd.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";
        DialogResult result = sfd.ShowDialog();
        if (result == DialogResult.OK)
        {
            string fullFileName = sfd.FileName;
            m_RadioBrowserGrid.ExportToXls(fullFileName);
        }
    }


    /// <summary>
    /// Saves every radio in the list, not only checked or visible ones, by deleting any existing
    /// file and creating a new one; errors are shown in a message box.
    /// </summary>
    private void bbiSaveResults_ItemClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "RadioBrowser Query Data (*.rtx)|*.rtx|All files (*.*)|*.*";
            DialogResult result = saveFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                string saveFile = saveFileDialog.FileName;
                // The old file is removed first because FileMode.CreateNew fails when the file
                // already exists.
                if (File.Exists(saveFile)) File.Delete(saveFile);

                using (FileStream stream = new FileStream(saveFile, FileMode.CreateNew))
                {
                    SaveRadiosToStream(stream, m_ObjectArray);
                }
            }
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(this, "An Error Occured While Saving:\n" + ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    private void bbiClear_ItemClick(object sender, ItemClickEventArgs e)
    {
        ClearAll();
    }

    /// <summary>
    /// Deletes the highlighted rows from the bound list through the view, updates the storage,
    /// highlights the row now at the old focused handle and raises SelectionChanged.
    /// </summary>
    private void bbiRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
        GridView gridView = this.ActiveGridView;
        if (gridView == null) return;
        int prevFocusedRowHandle = gridView.FocusedRowHandle;


        // The view removes the rows from the data source, so the radios leave m_ObjectArray as
        // well as the display.
        m_MainGridView.DeleteSelectedRows();


        SynchronizeExtendedRowData();

        if (m_MainGridView.RowCount > 0)
        {
            // The handle is reused as is; after deleting row 3 of six, the row that moved up into
            // position 3 becomes highlighted.
            m_MainGridView.SelectRow(prevFocusedRowHandle);
        }
        m_RadioBrowserGrid.RefreshDataSource();
        m_MainGridView.Focus();

        this.FireEvent_SelectionChanged();
    }

    /// <summary>
    /// Stores the current column layout to the relative file named in RBLayoutXML.
    /// </summary>
    private void bbiLayout_ItemClick(object sender, ItemClickEventArgs e)
    {
        m_MainGridView.SaveLayoutToXml(RBLayoutXML);
    }

    /// <summary>
    /// Both menu routines run on each right-click; each hit-tests the click itself and opens its
    /// menu only for its own kind of cell.
    /// </summary>
    private void browserGrid_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            SetupAndShowPopupMenu(e);
            SetupAndShowContentPopupMenu(e);
        }
    }

    private void bbiQuery_ItemClick(object sender, ItemClickEventArgs e)
    {
        Query();
    }

    /// <summary>
    /// Opens the radio editor at the cursor, appends the new radio checked, then highlights the
    /// last row and raises SelectionChanged; failures are logged instead of thrown.
    /// </summary>
    private void bbiAddRadio_ItemClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            IRadio newRadio = CreateNewRadioControl.CreateNewRadioViaEditor(MousePosition, m_Country, m_Band);
            if (newRadio != null)
            {
                List<IRadio> newRadios = new List<IRadio>(1);
                newRadios.Add(newRadio);
                AppendData(newRadios, true);

                // The last row is usually the new radio, unless a sort or filter places it
                // elsewhere.
                int prerowCount = m_MainGridView.RowCount;

                for (int i = m_MainGridView.RowCount - 1; i >= 0; i--)
                {
                    m_MainGridView.UnselectRow(i);
                }
                if (m_MainGridView.RowCount > 0)
                {
                    m_MainGridView.SelectRow(prerowCount - 1);
                }

                m_MainGridView.Focus();
                FireEvent_SelectionChanged();
            }
            else Log.Error("Error while creating Radio");
        }
        catch (Exception ex)
        {
            Log.Error("Error while creating Radio", ex);
        }
    }

    /// <summary>
    /// The two counts differ when a filter is active: RowCount counts rows the view shows, while
    /// the list count includes hidden radios.
    /// </summary>
    private void viewBrowser_RowCountChanged(object sender, EventArgs e)
    {
        bbiVisible.Caption = string.Format("{0} Total Visible Records", m_MainGridView.RowCount);
        bbiTotal.Caption = string.Format("{0} Total Records", m_ObjectArray.Count);
    }

    /// <summary>
    /// Makes sure, that row header dynamically adjusts to the data in the cell
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
    {
        if (m_ShowRowIndex && e.Info.IsRowIndicator)
        {
            string s = (e.RowHandle + 1).ToString();
            // Indicator width is 11 pixels per digit plus two digits' worth of margin: row handle
            // 99 shows "100", giving (3 + 2) * 11 = 55.
            int w = (s.Length + 2) * 11;
            // Width grows as soon as the text needs more and shrinks only when it would be over 11
            // pixels narrower; at width 55, a need of 44 keeps 55 but 33 shrinks it.
            if (w < m_MainGridView.IndicatorWidth - 11 || w > m_MainGridView.IndicatorWidth)
            {
                m_MainGridView.IndicatorWidth = w;
                m_MainGridView.RefreshData();
            }

            int rowHandle = (e.RowHandle + 1);
            e.Info.DisplayText = rowHandle.ToString();
            e.Info.ImageIndex = -1;
        }
    }



    private void browserGrid_Enter(object sender, EventArgs e)
    {
        FireEvent_SelectionChanged();
    }

    /// <summary>
    /// Attaches the double-click handler to each editor the view shows, so a double-click on the
    /// Select check box reaches OnActiveEditorDoubleClick.
    /// </summary>
    private void OnShownEditor(object sender, EventArgs e)
    {
        GridView currView = sender as GridView;
        if (currView == null) return;
        currView.ActiveEditor.DoubleClick += new EventHandler(OnActiveEditorDoubleClick);
    }

    /// <summary>
    /// Leaving the grid empties the object inspector.
    /// </summary>
    private void m_RadioBrowserGrid_Leave(object sender, EventArgs e)
    {
        ClearActiveRadio();
    }
    #endregion

    private void m_MenuItem_ClearALL_ItemClick(object sender, ItemClickEventArgs e)
    {
        SetCheckState(WhichRowsEnum.All, CheckStateEnum.UnCheck);
    }

    private void m_MenuItem_CheckAll_ItemClick(object sender, ItemClickEventArgs e)
    {
        SetCheckState(WhichRowsEnum.All, CheckStateEnum.Check);
    }

    /// <summary>
    /// Opens the column layout editor for the current view category and applies the edited layout
    /// to the grid when confirmed.
    /// </summary>
    private void m_GridColumnLayoutButton_ItemClick(object sender, ItemClickEventArgs e)
    {
        m_ListOfSupportedObjectTypes = new List<string>();
        m_ListOfSupportedObjectTypes.Add("LibRadioDatabases.ULS_Radio");
        string a_Band = RadioBrowserViewLayoutManager.Instance.GetCategoryName(m_RadioBrowserViewType, m_DefaultQueryBand);
        string title = "Radio Browser Column Layout";

        // The layout is first updated from the grid so column changes the user made in the grid,
        // such as moves or resizes, are present in the editor.
        m_GridViewLayout.SynchronyzeLayoutWithGridView(m_MainGridView);
        GridColumnLayoutEditorForm layoutEditor = new GridColumnLayoutEditorForm(
            m_ListOfSupportedObjectTypes, a_Band, title, m_GridViewLayout);
        layoutEditor.Location = new System.Drawing.Point(MousePosition.X, MousePosition.Y + 10);
        DialogResult result = layoutEditor.ShowDialog();
        if (result == System.Windows.Forms.DialogResult.OK)
        {
            m_GridViewLayout.SynchronyzeGridViewWithLayout(m_MainGridView);
            RefreshAfterGridContentChanges();
        }
    }



    #region DEVEXPRESS SECTION: HELPERS

    /// <summary>
    /// Keeps only the highlighted rows: every other row is deleted and the kept rows are left
    /// unhighlighted, then the previously focused handle is highlighted again.
    /// </summary>
    private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
    {
        GridView focusedView = this.ActiveGridView;
        if (focusedView == null) return;
        int focusedRowHandle = focusedView.FocusedRowHandle;
        // Walking from the last row to the first keeps the handles not yet visited valid, since
        // each deletion shifts only the rows after it.
        for (int i = focusedView.RowCount - 1; i >= 0; i--)
        {
            bool toKeep = focusedView.IsRowSelected(i);
            if (!toKeep)
            {
                focusedView.DeleteRow(i);
            }
            else
            {
                focusedView.UnselectRow(i);
            }
        }
        SynchronizeExtendedRowData();

        if (m_MainGridView.RowCount > 0)
        {
            m_MainGridView.SelectRow(focusedRowHandle);
        }


    }

    #endregion

    private void m_RadioBrowserGrid_Click(object sender, EventArgs e)
    {

    }

    private void m_MenuItem_Print_ItemClick(object sender, ItemClickEventArgs e)
    {
        PrintRadioList();
    }

    /// <summary>
    /// Builds a landscape report in code with one header cell and one data cell per described grid
    /// column, binds it to the grid's data source and opens a preview window.
    /// </summary>
    private void PrintRadioList()
    {
        PageHeaderBand pageHeaderBand1 = new PageHeaderBand();
        DetailBand detailBand1 = new DetailBand();
        BottomMarginBand bottomMarginBand1 = new BottomMarginBand();
        XRPanel xrPanel1 = new XRPanel();
        XRLabel xrLabel1 = new XRLabel();
        XRTable xrTable1 = new XRTable();
        XRTableRow dataTableRow = new XRTableRow();
        XRTable xrTable2 = new XRTable();
        XRTableRow xrTableRow2 = new XRTableRow();
        XtraReport Report = new XtraReport();

        ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();

        // Report
        Report.Landscape = true;

        // pageHeaderBand
        pageHeaderBand1.Controls.AddRange(new XRControl[] { xrTable2 });
        pageHeaderBand1.Height = 31;
        pageHeaderBand1.Name = "PageHeader";

        // pageHeaderBand
        pageHeaderBand1.Controls.AddRange(new XRControl[] { xrTable2 });

        // detailBand
        detailBand1.Controls.AddRange(new XRControl[] { xrTable1 });
        detailBand1.Height = 22;
        detailBand1.Name = "Detail";
        // 
        // xrTable1
        // 
        xrTable1.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
        xrTable1.Dock = DevExpress.XtraReports.UI.XRDockStyle.Fill;
        xrTable1.Location = new System.Drawing.Point(0, 0);
        xrTable1.Name = "Table";
        xrTable1.ParentStyleUsing.UseBorders = false;
        xrTable1.Rows.AddRange(new XRTableRow[] {
            dataTableRow});
        // Both tables take 80 percent of the report's page width while each cell takes three times
        // its grid column width, so the cells can add up to more or less than the table.
        xrTable1.Size = new System.Drawing.Size((int)(Report.PageWidth * 0.8), 22);
        xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // 
        // dataTableRow
        // 
        dataTableRow.Name = "DataTableRow";
        dataTableRow.Size = new System.Drawing.Size(650, 22);
        dataTableRow.CanGrow = false;

        xrTable2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
        xrTable2.BorderColor = System.Drawing.Color.Navy;
        xrTable2.Borders = ((BorderSide)((((BorderSide.Left
                    | BorderSide.Top)
                    | BorderSide.Right)
                    | BorderSide.Bottom)));
        xrTable2.Dock = DevExpress.XtraReports.UI.XRDockStyle.Fill;
        xrTable2.Location = new System.Drawing.Point(0, 0);
        xrTable2.Name = "xrTable2";
        xrTable2.ParentStyleUsing.UseBackColor = false;
        xrTable2.ParentStyleUsing.UseBorders = false;
        xrTable2.Rows.AddRange(new XRTableRow[] {
            xrTableRow2});
        xrTable2.Size = new System.Drawing.Size((int)(Report.PageWidth * 0.8), 31);
        xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // 
        // xrTableRow2
        // 
        xrTableRow2.Name = "xrTableRow2";
        xrTableRow2.Size = new System.Drawing.Size(650, 31);

        // Only columns whose Tag holds a GridColumnDescriptor are printed; InitGridColumns gives
        // the Select and Progress columns no Tag.
        foreach (GridColumn gridColumn in m_MainGridView.Columns)
        {
            GridColumnDescriptor descriptor = gridColumn.Tag as GridColumnDescriptor;
            if (descriptor != null)
            {
                // A grid column 80 pixels wide becomes a 240 unit wide report cell.
                int width = gridColumn.Width * 3;

                XRTableCell xrTableCell1 = new XRTableCell();
                xrTableCell1.BorderColor = System.Drawing.Color.Navy;
                xrTableCell1.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
                xrTableCell1.ForeColor = System.Drawing.Color.Navy;
                xrTableCell1.Location = new System.Drawing.Point(0, 0);
                xrTableCell1.Multiline = true;
                xrTableCell1.Name = descriptor.ColumnName;
                xrTableCell1.ParentStyleUsing.UseBackColor = false;
                xrTableCell1.ParentStyleUsing.UseBorderColor = false;
                xrTableCell1.ParentStyleUsing.UseBorders = false;
                xrTableCell1.ParentStyleUsing.UseFont = false;
                xrTableCell1.ParentStyleUsing.UseForeColor = false;
                xrTableCell1.Size = new System.Drawing.Size(width, 31);
                xrTableCell1.Text = descriptor.ColumnAbbreviation;
                xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

                xrTableRow2.Cells.Add(xrTableCell1);

                // DETAIL
                XRTableCell xrTableCell2 = new XRTableCell();
                xrTableCell2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
                xrTableCell2.Font = new System.Drawing.Font("Tahoma", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
                xrTableCell2.Location = new System.Drawing.Point(0, 0);
                xrTableCell2.Name = descriptor.ColumnName;
                xrTableCell2.ParentStyleUsing.UseBackColor = false;
                xrTableCell2.ParentStyleUsing.UseBorderColor = false;
                xrTableCell2.ParentStyleUsing.UseFont = false;
                xrTableCell2.Size = new System.Drawing.Size(width, 22);
                xrTableCell2.Text = descriptor.ColumnName;
                xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

                dataTableRow.Cells.Add(xrTableCell2);
                // Each data cell's text is bound to the column's field name in the grid's data
                // source, so the detail band repeats once per radio in the bound list.
                xrTableCell2.DataBindings.Add("Text", m_RadioBrowserGrid.DataSource, gridColumn.FieldName);
            }
        }

        // bottomMarginBand
        xrPanel1.BackColor = System.Drawing.Color.White;
        xrPanel1.Controls.AddRange(new XRControl[] { xrLabel1 });
        xrPanel1.Location = new System.Drawing.Point(0, 0);
        xrPanel1.Name = "BottomMarginPanel";
        xrPanel1.ParentStyleUsing.UseBackColor = false;
        xrPanel1.Size = new System.Drawing.Size(650, 46);
        bottomMarginBand1.Controls.AddRange(new XRControl[] { xrPanel1 });
        bottomMarginBand1.Height = 75;
        bottomMarginBand1.Name = "BottomMargin";

        Report.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                detailBand1,
                pageHeaderBand1,
                bottomMarginBand1});

        ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();

        // The report reads the bound list directly, so it ignores the grid's current sort and
        // filter.
        Report.DataSource = m_RadioBrowserGrid.DataSource;

        PrintingSystem ps = Report.PrintingSystem;
        ps.PageSettings.Landscape = true;
        Report.CreateDocument();
        // The preview is shown without blocking, so the grid stays usable while the report is
        // open.
        ps.PreviewFormEx.Show();
        ps.PreviewFormEx.Activate();
    }

    private void m_btnRemoveAllRadios_ItemClick(object sender, ItemClickEventArgs e)
    {
        ClearAll();
    }

    /// <summary>
    /// Works like Query but creates the dialog only once, keeping the band it was made with even
    /// after m_Band changes.
    /// </summary>
    private void m_btnTest_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (m_RadioQueryForm == null)
            m_RadioQueryForm = new RadioQueryForm(m_Country, m_Band);

        DialogResult result = m_RadioQueryForm.ShowDialog();

        if (result == DialogResult.OK && m_RadioQueryForm.QueriedRadios != null)
        {
            AppendData(m_RadioQueryForm.QueriedRadios, true);
            RefreshAfterGridContentChanges();
        }
    }


    /// <summary>
    /// Double-clicking a focused data row shows or hides the shared object inspector window.
    /// </summary>
    private void OnDoubleClick(object sender, EventArgs e)
    {
        if (m_MainGridView.FocusedRowHandle >= 0)
        {
            ObjectInspectorForm.Instance.ToggleVisibility();
        }
    }

    private void OnPopupMenuCopy(object sender, ItemClickEventArgs e)
    {
    }


    private void OnPopupMenuPaste(object sender, ItemClickEventArgs e)
    {
    }


    /// <summary>
    /// Exports every radio in the list to an Excel sheet named Sheet1, removing any existing file
    /// first.
    /// </summary>
    private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
    {
        SaveFileDialog sfd = new SaveFileDialog();
        sfd.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";
        DialogResult result = sfd.ShowDialog();
        if (result == DialogResult.OK)
        {
            string fullFileName = sfd.FileName;
            if (!string.IsNullOrEmpty(fullFileName))
            {
                File.Delete(fullFileName);
                LibRadioDatabases.ExcelImportExport.Export(m_ObjectArray, fullFileName, "Sheet1");
            }
        }
    }

    /// <summary>
    /// Imports radios from an Excel file and appends them checked; a null result from the import
    /// adds nothing.
    /// </summary>
    private void OnImportFromExcel(object sender, ItemClickEventArgs e)
    {
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";
        DialogResult result = ofd.ShowDialog();
        if (result == DialogResult.OK)
        {
            string fullFileName = ofd.FileName;
            if (!string.IsNullOrEmpty(fullFileName))
            {
                // Every imported row is built as a CDBS_Radio, whatever kind of radio the file was
                // written from.
                List<IRadio> listOfRadios = LibRadioDatabases.ExcelImportExport.Import(fullFileName, typeof(LibRadioDatabases.CDBS_Radio));
                if (listOfRadios != null)
                {
                    AppendData(listOfRadios, true);

                }
            }
        }
    }


    /// <summary>
    /// On entering the control the selection moves to the last row, as in OnGridLayoutChanged, so
    /// listeners receive a current selection.
    /// </summary>
    private void OnEnter(object sender, EventArgs e)
    {
        int prerowCount = m_MainGridView.RowCount;
        for (int i = m_MainGridView.RowCount - 1; i >= 0; i--)
        {
            m_MainGridView.UnselectRow(i);
        }
        if (m_MainGridView.RowCount > 0)
        {
            m_MainGridView.SelectRow(prerowCount - 1);
        }
        m_MainGridView.Focus();
        FireEvent_SelectionChanged();
    }

    /// <summary>
    /// Redraws the grid when the default units change so unit-dependent values are shown again in
    /// the new units.
    /// </summary>
    private void OnUnitChanged(object sender, EventArgs args)
    {
        m_MainGridView.RefreshData();
    }
}
}
#pragma warning restore CS0169, CS0414, CS0649, IDE1006
