/*
 * Hosts a grid of IRadio objects in which the user can check, remove, duplicate, load, save,
 * export and print radios, and passes calculation commands for highlighted rows to subscribers
 * through events. The list m_ObjectArray is the grid's data source, while a HeteroDataStorage
 * keyed by each radio object holds the values of the unbound Select and Progress columns. Rows
 * arrive through AppendData, and each removal path then calls SynchronizeExtendedRowData so the
 * storage follows the list. Construction runs InitializeComponent before Initialize, which binds
 * the list and builds the columns. Progress may be reported from other threads; it is marshalled
 * to the grid's thread and a timer repaints it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using LibMapPoint;
using LibGeotools;
using LibRadioEngineering;
using LibRasterEngine;
using LibRadioDatabases;
using LibControls;
using LibRadioEngineering.Interfaces;
using LibCore;
using LibCore.Helpers;
using LibControls.Grids;
using LibSharedHelpers;
using LibCore.Data;

namespace LibRadioControls
{
    /// <summary>
    /// Description of RadioWorkspace.
    /// </summary>
    public class RadioWorkspace : UserControl
    {
        /// <summary>
        /// File that the Save Column Layout command writes the grid layout to; as a bare relative
        /// name it resolves against the process's current working directory at the moment of
        /// saving.
        /// </summary>
        private const string RBLayoutXML = "radiobrowser_layout.xml";

        /// <summary>
        /// Serves three roles at once: the Name of the check column, its FieldName, and the key
        /// under which each row's check value is kept in its HeteroData. OnCustomUnboundColumnData
        /// passes the column's FieldName straight to the storage, so changing this string on one
        /// side only breaks the link between the column and the stored values.
        /// </summary>
        public const string c_Column_Select = "Select";
        /// <summary>
        /// Plays the same three roles as c_Column_Select for the progress column;
        /// SetRadioObjectProgress and ClearProgressToAll write integer values under this key, and
        /// the progress bar editor draws them.
        /// </summary>
        public const string c_Column_Progress = "Progress";

        /// <summary>
        /// Side storage for per-row values that the radio objects do not carry themselves, keyed by
        /// the radio object reference. The grid reads and writes it through the unbound-column
        /// event, and the check and progress operations write to it directly.
        /// </summary>
        [NonSerialized]
        HeteroDataStorage m_ExtendedRowData = new HeteroDataStorage();
        /// <summary>
        /// Layout file looked up by LoadGridViewLayout before it falls back to the layout embedded
        /// in the assembly.
        /// </summary>
        [NonSerialized]
        string m_LayoutName = "DefaultRadioBrowserLayout.xml";
        
        bool m_ShowRowIndex = true;
        bool m_ShowSelect = true;

        /// <summary>
        /// Band handed to the layout manager together with the view type, both when Initialize
        /// picks the default column layout and when the column editor asks for its category name.
        /// </summary>
        BandType m_DefaultQueryBand = BandType.BAND_FM;

        /// <summary>
        /// Row scope for SetCheckState. Only Selected is tested there; any other value, None
        /// included, takes the whole bound list.
        /// </summary>
        public enum WhichRowsEnum 
        {
            None = 0,
            Selected,
            All  
        }
        /// <summary>
        /// Action for SetCheckState. Although the values are distinct bits, SetCheckState compares
        /// them with equality, so a combined value such as Check | Invert matches none of its
        /// branches and writes false to every targeted row.
        /// </summary>
        public enum CheckStateEnum 
        {
            Check = 1,
            UnCheck = 2,
            Invert = 4
        }

        /// <summary>
        /// Each of these events is raised once per highlighted radio by the matching context-menu
        /// command through ActionWithSelectedRadios; when nobody subscribes, the command does
        /// nothing.
        /// </summary>
        public event RadioActionDelegate AbortRadioCalculation;
        public event RadioActionDelegate CalculateRadio;
        public event RadioActionDelegate PauseRadio;
        public event RadioActionDelegate ResumeRadio;
        public event RadioActionDelegate MakePriorityRadio;

        /// <summary>
        /// Backing field for Instance, filled on first access through the default constructor;
        /// instances created directly with a constructor are separate objects and are never stored
        /// here.
        /// </summary>
        static RadioWorkspace m_RadioWorkspace;
        public static RadioWorkspace Instance
        {
            get
            {
                if (m_RadioWorkspace == null)
                {
                    m_RadioWorkspace = new RadioWorkspace();
                }
                return m_RadioWorkspace;
            }
        }

        public HeteroDataStorage ExtendedRowData
        {
            get { return m_ExtendedRowData; }
            set { m_ExtendedRowData = value; }
        }

        public BandType DefaultQueryBand
        {
            get { return m_DefaultQueryBand; }
            set { m_DefaultQueryBand = value; }
        }

        /// <summary>
        /// Only stores the value; the columns are built from it in Initialize during construction,
        /// so assigning it later does not rebuild them.
        /// </summary>
        public RadioBrowserViewType RadioBrowserViewType
        {
            get { return m_RadioBrowserViewType; }
            set { m_RadioBrowserViewType = value; }
        }
        
        /// <summary>
        /// Read by InitGridColumns, which runs from Initialize during construction, so a change
        /// made afterwards only takes effect if the columns are rebuilt.
        /// </summary>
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

        public GridControl RadioBrowserGrid
        {
            get { return m_RadioBrowserGrid; }
        }

        /// <summary>
        /// Returns the GridView associated with the current control.
        /// </summary>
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

        /// <summary>
        /// Looks the check column up by name; when the column does not exist the getter reports
        /// false and the setter does nothing.
        /// </summary>
        public bool SelectionColumnVisibility
        {
            get 
            {
                GridColumn oGridColumn = m_MainGridView.Columns.ColumnByName(RadioWorkspace.c_Column_Select);
                return oGridColumn != null && oGridColumn.Visible;
            }
            set 
            {
                GridColumn oGridColumn = m_MainGridView.Columns.ColumnByName(RadioWorkspace.c_Column_Select);
                if (oGridColumn != null)
                {
                    oGridColumn.Visible = value;
                }
            }
        }

        public bool ToolBarVisability
        {
            get { return m_ToolBar.Visible; }
            set { m_ToolBar.Visible = value; }
        }

        /// <summary>
        /// The getter hands out a new list copied from the bound one, so adding to or removing from
        /// it changes nothing in the grid; a missing or empty list yields an empty list, never
        /// null. The setter appends instead of replacing whenever a list already exists: with 3
        /// radios bound, assigning a list of 2 leaves 5 rows.
        /// </summary>
        public List<IRadio> IRadioObjectList
        {
            get
            {
                List<IRadio> oORadioList = null;
                if (m_ObjectArray == null || m_ObjectArray.Count == 0)
                {
                    oORadioList = new List<IRadio>();
                }
                else
                {
                    oORadioList = new List<IRadio>(m_ObjectArray.ToArray());
                }
                return oORadioList;
            }
            set
            {
                if (m_ObjectArray != null)
                {
                    m_ObjectArray.AddRange(value);
                }
                else
                {
                    m_ObjectArray = value;
                }
            }
        }

        /// <summary>
        /// Unlike IRadioObjectList, the getter returns the bound list itself and creates an empty
        /// one on first use; changes made through it reach the grid only after a data source
        /// refresh. The setter appends to an existing list in the same way as IRadioObjectList.
        /// </summary>
        public List<IRadio> ObjectArray 
        {
            get
            {
                if (m_ObjectArray == null)
                {
                    m_ObjectArray = new List<IRadio>();
                }
                return m_ObjectArray;
            }
            set
            {
                if (m_ObjectArray != null)
                {
                    m_ObjectArray.AddRange(value);
                }
                else
                {
                    m_ObjectArray = value;
                }
            }
        }


        /// <summary>
        /// The grid's data source and the owner of row order; the list-source row indices that the
        /// grid and the lookups in this class use are positions in this list.
        /// </summary>
        [NonSerialized]
        List<IRadio> m_ObjectArray;
        [NonSerialized]
        List<string> m_ListOfSupportedObjectTypes;

        /// <summary>
        /// Layout most recently applied by InitGridColumns; the column editor command first
        /// refreshes it from the grid, then edits it and writes it back.
        /// </summary>
        [NonSerialized]
        GridViewLayout m_GridViewLayout;

        [NonSerialized]
        PopupMenu m_PopupMenu;
        /// <summary>
        /// Re-entry guard shared by InitGridColumns and RefreshAfterGridContentChanges. While it is
        /// set, both return at once, which matters because InitGridColumns pumps the message loop
        /// with Application.DoEvents before clearing it.
        /// </summary>
        [NonSerialized]
        bool m_IsInitializing = false;

        bool m_ShowProgress;
        bool m_StatusColumn;
        bool m_InProgress;
        
        /// <summary>
        /// Hit information captured on an unmodified left press inside a row. It is the drag origin
        /// for MouseMove and the target row for the check-column double-click, and while it is
        /// non-null DragEnter knows that the drag began in this grid.
        /// </summary>
        GridHitInfo m_DownHitInfo;

        /// <summary>
        /// Optional factory that CreateNewDefaultRadio tries before it falls back to a BaseRadio.
        /// </summary>
        public CreateNewRadioDelegate CreateNewRadio;

        string m_Country;

        protected RadioBrowserViewType m_RadioBrowserViewType;

        /// <summary>
        /// Only a real change of value has an effect: true starts the timer that refreshes the grid
        /// every 500 ms, false stops it. Setting the same value twice neither restarts nor stops
        /// anything.
        /// </summary>
        public bool InProgress
        {
            get { return m_InProgress; }
            set 
            {
                if (value != m_InProgress)
                {
                    if (value == true)
                    {
                        m_ProgressUpdateTimer.Start();
                    }
                    else
                    {
                        m_ProgressUpdateTimer.Stop();
                    }
                    m_InProgress = value;
                }
            }
        }

        private PopupMenu m_ContentPopupMenu;

        /// <summary>
        /// Band passed to the query form and to the radio creation editor; Query compares it with
        /// the form's band through their string conversions.
        /// </summary>
        public LibCore.Data.Band m_Band = (LibCore.Data.Band)(string)null;
        public bool m_Exclude_Roving = true;
        /// <summary>
        /// Query form kept between calls so its state survives reopening. Query replaces it when
        /// the bands no longer match, while the other query commands reuse it as it is.
        /// </summary>
        RadioQueryForm m_RadioQueryForm = null;

        /// <summary>
        /// Leaves the view type and column flags at their field defaults: select column and row
        /// numbers shown, progress column not. InitializeComponent has to run first because
        /// Initialize binds and lays out grid objects that it creates.
        /// </summary>
        public RadioWorkspace() 
        {
            InitializeComponent();
            Initialize();
        }
        
        /// <summary>
        /// The flags are stored before InitializeComponent and Initialize run, because
        /// InitGridColumns, called from Initialize, reads ShowSelect and m_ShowProgress to decide
        /// which fixed columns to add.
        /// </summary>
        public RadioWorkspace(RadioBrowserViewType a_RadioBrowserViewType, bool a_ShowRowIndex, bool a_ShowProgress, bool a_ShowSelect, bool a_StatusColumn, bool a_Visible)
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
        /// The storage's initialize event is hooked first, so every HeteroData created from here on
        /// starts with Select set to true. The list, created empty through ObjectArray, is then
        /// bound and the columns are built from the default layout for the view type and band. The
        /// Layout handler is attached last, so it is not yet attached during this column setup.
        /// </summary>
        private void Initialize()
        {
            m_ExtendedRowData.InitializeHeteroDataEvent += new InitializeHeteroDataEventHandler(OnInitializeHeteroDataEvent);

            m_RadioBrowserGrid.DataSource = ObjectArray;
            m_RadioBrowserGrid.RefreshDataSource();
           
            GridViewLayout oGridViewLayout = RadioBrowserViewLayoutManager.Instance.GetDefaultGridView(m_RadioBrowserViewType, m_DefaultQueryBand, false);
            InitGridColumns(oGridViewLayout);
            
            // GridView event subscription
            m_MainGridView.Layout += new EventHandler(OnGridLayoutChanged);
        }

        /// <summary>
        /// Rebuilds the column set from scratch: the optional Select and Progress columns come
        /// first, fixed to the left at visible indices 0 and 1, and then the layout appends its own
        /// columns. Both fixed columns are unbound, so their values come through
        /// OnCustomUnboundColumnData rather than from radio properties.
        /// </summary>
        private void InitGridColumns(GridViewLayout a_GridViewLayout)
        {
            if (m_IsInitializing == true)
            {
                return;
            }

            m_IsInitializing = true;

            // Begin calls nest grid layout, grid update and view update; the matching End calls
            // below run in reverse order, so the view is finished before the grid resumes
            // painting.
            m_RadioBrowserGrid.SuspendLayout();
            m_RadioBrowserGrid.BeginUpdate();
            m_MainGridView.BeginUpdate();

            m_MainGridView.Columns.Clear();

            GridColumn oGridColumn;
            if (this.ShowSelect == true)
            {
                oGridColumn = m_MainGridView.Columns.Add();
                oGridColumn.Fixed = FixedStyle.Left;
                oGridColumn.Name = c_Column_Select;
                oGridColumn.Caption = "√";
                oGridColumn.VisibleIndex = 0;
                oGridColumn.FieldName = c_Column_Select;
                // A Boolean unbound type makes the view ask OnCustomUnboundColumnData for every
                // row's value and send edits back through the same handler.
                oGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
                oGridColumn.OptionsColumn.AllowEdit = true;
                oGridColumn.Width = 32;
                oGridColumn.MinWidth = 32;
                oGridColumn.OptionsColumn.FixedWidth = true;
            }

            if (m_ShowProgress == true)
            {
                oGridColumn = m_MainGridView.Columns.Add();
                oGridColumn.Fixed = FixedStyle.Left;
                oGridColumn.Name = c_Column_Progress;
                oGridColumn.Caption = "    ˜";
                oGridColumn.VisibleIndex = 1;
                oGridColumn.FieldName = c_Column_Progress;
                oGridColumn.OptionsColumn.AllowEdit = false;
                // The progress bar editor draws the integer stored under c_Column_Progress;
                // editing is switched off because only code writes these values.
                oGridColumn.ColumnEdit = m_ProgressBar;
                oGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                oGridColumn.Width = 48;
                oGridColumn.MinWidth = 48;
                oGridColumn.OptionsColumn.FixedWidth = true;
            }

            // The layout adds its columns after the fixed ones, and the layout object is kept so
            // the column editor can synchronize with it later.
            a_GridViewLayout.AppendToGridView(m_MainGridView);
            m_GridViewLayout = a_GridViewLayout;

            m_MainGridView.EndUpdate();
            m_RadioBrowserGrid.EndUpdate();
            m_RadioBrowserGrid.ResumeLayout(true);
            m_MainGridView.RefreshData();

            // Pumps pending window messages so the rebuilt columns paint before the method
            // returns; the guard is still set at this point, so any message that leads back into
            // InitGridColumns or RefreshAfterGridContentChanges returns at once.
            Application.DoEvents();

            m_IsInitializing = false;
        } // private void InitGridColumns()

        /// <summary>
        /// Forces an update of the shown content but deferring the initialization of data sources
        /// </summary>
        private void RefreshAfterGridContentChanges()
        {
            if (m_IsInitializing == true)
            {
                return;
            }
            m_IsInitializing = true;
            // Adding a throwaway Boolean unbound column and removing it again leaves the column
            // set as it was; the two changes to the column collection are what is relied on to
            // make the view pick up rows that were added to the plain list.
            GridColumn oGridColumn = m_MainGridView.Columns.Add();
            oGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            m_MainGridView.Columns.Remove(oGridColumn);

            m_IsInitializing = false;

        } // private void RefreshAfterGridContentChanges()

        /// <summary>
        /// Swaps in the caller's list and storage by reference, so later changes on either side are
        /// shared. The handler that checks new rows was attached by Initialize to the previous
        /// storage object, not to the one passed in here.
        /// </summary>
        public void IntroduceExternalData(List<IRadio> a_ObjectArray, HeteroDataStorage a_ExtendedRowData)
        {
            m_ObjectArray = a_ObjectArray;
            m_ExtendedRowData = a_ExtendedRowData;

            m_RadioBrowserGrid.BeginUpdate();
            m_RadioBrowserGrid.DataSource = m_ObjectArray;
            m_RadioBrowserGrid.EndUpdate();

            m_RadioBrowserGrid.Enabled = true;
        }

        /// <summary>
        /// Called by the view for each cell of an unbound column. e.ListSourceRowIndex is a
        /// position in m_ObjectArray, independent of sorting; the radio at that position is the
        /// storage key and the column's FieldName (Select or Progress) names the value.
        /// Out-of-range indices and null entries return without touching the cell.
        /// </summary>
        private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.ListSourceRowIndex < 0 || e.ListSourceRowIndex >= m_ObjectArray.Count)
            {
                return;
            }

            object oKey = m_ObjectArray[e.ListSourceRowIndex];
            if (oKey == null)
            {
                return;
            }
            
            // The storage is looked up by the radio object reference; when it yields no HeteroData
            // the problem is logged and the cell keeps no value.
            HeteroData oHeteroData = m_ExtendedRowData.GetHeteroDataObject(oKey);
            if (oHeteroData == null)
            {
                LibCore.Log.Error("Cannot obtain a HeteroData object from a HeteroDataRepository");
                return;
            }
            
            // A read copies the stored value into the cell; a write, such as the user ticking the
            // check box, stores the edited value back under the same key, so the grid itself holds
            // no check state.
            if (e.IsGetData)
            {
                e.Value = oHeteroData.GetData(e.Column.FieldName);
            }
            else if(e.IsSetData)
            {
                oHeteroData.SetData(e.Column.FieldName, e.Value);
            }
        } // private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)

        /// <summary>
        /// Called after each removal so the storage can be matched against the current list;
        /// ObjectArray supplies the list and creates an empty one if none exists.
        /// </summary>
        private void SynchronizeExtendedRowData()
        {
            m_ExtendedRowData.Synchronyze<IRadio>(ObjectArray);
        }

        /// <summary>
        /// Runs when the storage creates a HeteroData for a radio; writing true here makes every
        /// radio that newly enters the workspace start checked.
        /// </summary>
        private void OnInitializeHeteroDataEvent(object a_ObjectKey, InitializeHeteroDataEventArgs a_EventArgs)
        {
            if (a_EventArgs.HeteroData == null)
            {
                return;
            }
            a_EventArgs.HeteroData.SetData(c_Column_Select, true);
        }

        /// <summary>
        /// Null or empty input is a no-op, and the list is created and bound on first use. With
        /// a_CheckNewRadios set, SetCheckState is asked to check the whole list, not only the new
        /// radios: appending 2 radios to 5 of which 3 were unchecked leaves all 7 checked. The
        /// final refresh is what makes the new rows appear.
        /// </summary>
        public void AppendData(List<IRadio> a_RadioList, bool a_CheckNewRadios)
        {
            if (a_RadioList == null || a_RadioList.Count == 0)
            {
                return;
            }

            if (m_ObjectArray == null)
            {
                m_ObjectArray = new List<IRadio>(a_RadioList.Count);
                m_RadioBrowserGrid.DataSource = m_ObjectArray;
            }

            int iAppendendObjectCount = 0;
            foreach (IRadio oRadio in a_RadioList)
            {
                m_ObjectArray.Add(oRadio);
                ++iAppendendObjectCount;
            }

            if (a_CheckNewRadios == true)
            {
                SetCheckState(RadioWorkspace.WhichRowsEnum.All, RadioWorkspace.CheckStateEnum.Check);
            }

            RefreshAfterGridContentChanges();
        }// public void AppendData(List<IRadio> a_RadioList)

        /// <summary>
        /// Only a non-empty list is touched. It is cleared in place rather than replaced, so the
        /// grid stays bound to the same object and anyone holding ObjectArray sees it empty.
        /// </summary>
        public void ClearAll()
        {
            if (m_ObjectArray != null && m_ObjectArray.Count > 0)
            {
                m_ObjectArray.Clear();
                SynchronizeExtendedRowData();
                m_RadioBrowserGrid.RefreshDataSource();
            }
        }// public void ClearAll()

        /// <summary>
        /// The cached query form is replaced only when none exists or its band differs from m_Band,
        /// both compared as strings, so switching bands discards the previous query state. Radios
        /// from an OK result are appended with every row checked; cancelling, or a null result
        /// list, changes nothing.
        /// </summary>
        public void Query()
        {
            if (m_RadioQueryForm == null || (string)m_RadioQueryForm.Band != (string)m_Band)
            {
                m_RadioQueryForm = new RadioQueryForm(m_Country, m_Band);
            }
            DialogResult eDialogResult = m_RadioQueryForm.ShowDialog();
            if (eDialogResult == DialogResult.OK && m_RadioQueryForm.QueriedRadios != null)
            {
                AppendData(m_RadioQueryForm.QueriedRadios, true);
                RefreshAfterGridContentChanges();
            }
        }// public void Query()

        /// <summary>
        /// Collects the distinct runtime types of the listed radios in first-seen order: radios of
        /// types A, B, A give [A, B]. It walks m_ObjectArray directly, so the list has to exist.
        /// </summary>
        List<Type> DataSourceTypes()
        {
            List<Type> oList = new List<Type>();
            Type oType;
            foreach (IRadio oRadio in m_ObjectArray)
            {
                oType = oRadio.GetType().UnderlyingSystemType;
                if (oList.Contains(oType) == false)
                {
                    oList.Add(oType);
                }
            }
            return oList;
        }// List<Type> DataSourceTypes()

        /// <summary>
        /// Shows the radio in the shared object inspector. Both the odd and the even row colors are
        /// taken from the grid's EvenRow background, with white when no such appearance is found,
        /// so the inspector's rows match the grid's even rows.
        /// </summary>
        private void SetActiveRadio(IRadio a_ActiveRadio)
        {
            if (a_ActiveRadio == null)
            {
                return;
            }
                        
            System.Drawing.Color oRowOddColor = System.Drawing.Color.White;
            System.Drawing.Color oRowEvenColor = System.Drawing.Color.White;
            DevExpress.Utils.AppearanceObject oAppearanceObject = m_RadioBrowserGrid.MainView.Appearance.GetAppearance("EvenRow");
            if (oAppearanceObject != null)
            {
                oRowOddColor = oAppearanceObject.BackColor;
                oRowEvenColor = oAppearanceObject.BackColor;
            }

            ObjectInspector.Instance.ShowObjectInGenericInspector(a_ActiveRadio, "Active Radio Object", -1, oRowOddColor, oRowEvenColor, null);
        }

        /// <summary>
        /// Clears the shared inspector; used when the grid loses focus or when no data row is
        /// focused.
        /// </summary>
        private void ClearActiveRadio()
        {
            System.Drawing.Color oRowOddColor = System.Drawing.Color.White;
            System.Drawing.Color oRowEvenColor = System.Drawing.Color.White;
            DevExpress.Utils.AppearanceObject oAppearanceObject = m_RadioBrowserGrid.DefaultView.Appearance.GetAppearance("EvenRow");
            if (oAppearanceObject != null)
            {
                oRowOddColor = oAppearanceObject.BackColor;
                oRowEvenColor = oAppearanceObject.BackColor;
            }

            ObjectInspector.Instance.ClearActiveObject();
        }

        /// <summary>
        /// The user-supplied factory is tried first. If it throws, the exception is swallowed and a
        /// BaseRadio is returned instead, while a factory that returns null makes this method
        /// return null.
        /// </summary>
        private IRadio CreateNewDefaultRadio()
        {
            // Create a new radio controlled by the instance of a user via delegate
            try
            {
                if (CreateNewRadio != null)
                {
                    return CreateNewRadio();
                }
            }
            catch
            {
            }

            // Here we create default radio if there is no user defined delegate
            return new BaseRadio();
        } // private IRadio CreateNewDefaultRadio()


        public IRadio GetActiveRadio()
        {
            return GetFocusedRadio();
        }

        /// <summary>
        /// Returns the radios in the grid's highlighted rows, not the checked ones, in the order
        /// the view reports them. It returns null, not an empty list, when there are no rows or
        /// nothing is highlighted. Each row handle is mapped to a data-source index before indexing
        /// the copy from IRadioObjectList; group rows map to a negative index and are skipped.
        /// </summary>
        public List<IRadio> GetHighlightedRadios()
        {
            List<IRadio> oORadioList = IRadioObjectList;
            if (oORadioList == null)
            {
                return null;
            }

            GridView oGridView = ActiveGridView;
            if (oGridView == null)
            {
                return null;
            }

            if (oGridView.RowCount == 0)
            {
                return null;
            }

            int[] oSelectedRowArray = oGridView.GetSelectedRows();
            if (oSelectedRowArray == null || oSelectedRowArray.Length == 0)
            {
                return null;
            }

            List<IRadio> oORadioResultList = new List<IRadio>(oSelectedRowArray.Length);
            IRadio oORadio;
            int iDataSourceRowIndex;
            foreach (int iRowHandle in oSelectedRowArray)
            {
                iDataSourceRowIndex = oGridView.GetDataSourceRowIndex(iRowHandle);
                if (iDataSourceRowIndex >= 0)
                {
                    oORadio = oORadioList[iDataSourceRowIndex];
                    if (oORadio != null)
                    {
                        oORadioResultList.Add(oORadio);
                    }
                }
            }
            return oORadioResultList;
        } // public List<IRadio> GetHighlightedRadios()

        /// <summary>
        /// Get a list of the permanently selected radios.
        /// </summary>
        /// <returns></returns>
        public List<IRadio> GetPermanentlySelectedRadios()
        {
            // Reads the check state from the storage rather than from the list, so the result
            // follows the storage's enumeration order, which need not match the grid. A stored
            // bool counts as it is, a stored int counts when above zero (1 checked, 0 not), and
            // anything else, a missing value included, counts as unchecked. Returns null when the
            // view has no rows.
            List<IRadio> oORadioList = ObjectArray;
            if (oORadioList == null)
            {
                return null;
            }

            GridView oGridView = ActiveGridView;
            if (oGridView == null)
            {
                return null;
            }

            if (oGridView.RowCount == 0)
            {
                return null;
            }

            // Build a list of the desired radios.
            List<IRadio> oORadioResultList = new List<IRadio>();
            IRadio oORadio;
            HeteroData oHeteroData;
            bool bRowMarked = false;
            object oOValue;
			foreach (System.Collections.Generic.KeyValuePair<object, HeteroData> oORadioToHeteroDataKeyValuePair in ExtendedRowData.DataStorageDictionary)
            {
                oHeteroData = oORadioToHeteroDataKeyValuePair.Value;
                bRowMarked = false;
                oOValue = oHeteroData.GetData(RadioWorkspace.c_Column_Select);
                if (oOValue != null)
                {
                    if (oOValue is bool)
                    {
                        bRowMarked = (bool)oOValue;
                    }
                    else if (oOValue is int)
                    {
						bRowMarked = (int)oOValue > 0; // Developer note, this assumes there is no circumstance when -1 is a valid answer.
                    }
                }

                if (bRowMarked)
                {
					oORadio = oORadioToHeteroDataKeyValuePair.Key as IRadio;
                    oORadioResultList.Add(oORadio);
                }
            }
            return oORadioResultList;
        } // public List<IRadio> GetPermanentlySelectedRadios()


        /// <summary>
        /// Removes either every checked row (a_Marked true) or every unchecked row (false), reading
        /// the Select value the same bool-or-int way as GetPermanentlySelectedRadios. Candidates
        /// are gathered from the storage first and then removed from the list in one batch between
        /// BeginUpdate and EndUpdate, so the view redraws once.
        /// </summary>
        private void RemoveRecords(bool a_Marked)
        {
            GridView oGridView = ActiveGridView;
            if (oGridView == null)
            {
                return ;
            }

            if (oGridView.RowCount == 0)
            {
                return ;
            }

            IRadio oLastSelectedRadio = GetFocusedRadio();

            // Build a list of the desired radios to remove.
            List<IRadio> oORadioList = new List<IRadio>();
            IRadio oORadio;
            HeteroData oHeteroData;
            bool bRowMarked = false;
            object oOValue;
            foreach (System.Collections.Generic.KeyValuePair<object, HeteroData> oORadioToHeteroDataKeyValuePair in ExtendedRowData.DataStorageDictionary)
            {
                oHeteroData = oORadioToHeteroDataKeyValuePair.Value;
                bRowMarked = false;
                oOValue = oHeteroData.GetData(RadioWorkspace.c_Column_Select);
                if (oOValue != null)
                {
                    if (oOValue is bool)
                    {
                        bRowMarked = (bool)oOValue;
                    }
                    else if (oOValue is int)
                    {
                        bRowMarked = (int)oOValue > 0; // Developer note, this assumes there is no circumstance when -1 is a valid answer.
                    }
                }
                if (bRowMarked == a_Marked)
                {
                    oORadio = oORadioToHeteroDataKeyValuePair.Key as IRadio;
                    if (oORadio != null)
                    {
                        oORadioList.Add(oORadio);
                    }
                }
            }

            m_MainGridView.BeginUpdate();

            // The lock is taken on the list object itself, so it only keeps out other code that
            // also locks m_ObjectArray.
            lock(m_ObjectArray)
            {
                for (int i = 0; i < oORadioList.Count; i++)
                {
                    m_ObjectArray.Remove(oORadioList[i]);
                }
            }

            m_MainGridView.EndUpdate();

            SynchronizeExtendedRowData();

            // After removal, the previously focused radio is selected again at its new position if
            // it survived, otherwise the first row is selected. For example, if the focused radio
            // sat at index 4 and two earlier rows were removed, it is now at index 2 and that
            // row's handle is selected.
            if (m_MainGridView.RowCount > 0)
            {
                int iLastShownRowHandle = 0;
                if(m_ObjectArray.Contains(oLastSelectedRadio) == true)
                {
                    int iLastSelectedRadioIndex = m_ObjectArray.IndexOf(oLastSelectedRadio);
                    if (iLastSelectedRadioIndex >= 0)
                    {
                        iLastShownRowHandle = oGridView.GetRowHandle(iLastSelectedRadioIndex);
                    }
                }
                else
                {
                    iLastShownRowHandle = m_MainGridView.GetRowHandle(0);
                }

                oGridView.SelectRow(iLastShownRowHandle);
            }
        } 

        /// <summary>
        /// GetRow returns the object bound to the handle; the as cast yields null for anything that
        /// is not an IRadio.
        /// </summary>
        public IRadio GetRadioByRowHandle(int a_RowHandle)
        {
            return m_RadioBrowserGrid.MainView.GetRow(a_RowHandle) as IRadio;
        } 

        /// <summary>
        /// Uses the active view's focused handle, which may belong to a group row or to no row;
        /// callers get whatever GetRadioByRowHandle returns for it.
        /// </summary>
        private IRadio GetFocusedRadio()
        {
            return GetRadioByRowHandle(ActiveGridView.FocusedRowHandle);
        }

        /// <summary>
        /// Prefers a layout file named m_LayoutName; otherwise it restores the layout embedded in
        /// the assembly, and when that resource is missing too it only logs the problem.
        /// </summary>
        private void LoadGridViewLayout()
        {
            Nop.Line();

            if (FileHelper.IsExisting(m_LayoutName) == true)
            {
                m_MainGridView.RestoreLayoutFromXml(m_LayoutName);
            }
            else
            {
                // Load embedded predefined resourced layout
                using (System.IO.Stream oEmbeddedResourceStream = ResourceHelper.OpenResourceAsStream("LibRadioControls.RadioBrowser.RadioBrowserDefaultLayout.xml"))
                {
                    if (oEmbeddedResourceStream != null)
                    {
                        m_MainGridView.RestoreLayoutFromStream(oEmbeddedResourceStream);
                        oEmbeddedResourceStream.Close();
                    }
                    else
                    {
                        Log.Exception("Cannot load the default RadioBrowser layout");
                    }
                }
            }
        }// private void LoadGridViewLayout()

        private void SaveGridViewLayout()
        {
        }// private void SaveGridViewLayout()

        /// <summary>
        /// Deserializes a List&lt;IRadio&gt;, with a custom binder resolving the types. Any
        /// failure, or a stream holding some other type, yields null, which AppendData then
        /// ignores.
        /// </summary>
        private List<IRadio> LoadRadiosFromSteam(Stream a_Stream)
        {
            List<IRadio> oTransmitterList = null;
            try
            {
                BinaryFormatter oBinaryFormatter = new BinaryFormatter();
                oBinaryFormatter.Binder = new SerializationTypesBinder();
                oTransmitterList = oBinaryFormatter.Deserialize(a_Stream) as List<IRadio>;
            }
            catch
            {
            }
            return oTransmitterList;
        }

        /// <summary>
        /// Any exception raised by the formatter is caught here and not passed on, so callers such
        /// as the save command never see it.
        /// </summary>
        private void SaveRadiosToStream(Stream a_Stream, List<IRadio> a_RadioList)
        {
            try
            {
                BinaryFormatter oBinaryFormatter = new BinaryFormatter();
                oBinaryFormatter.Serialize(a_Stream, a_RadioList);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads a saved radio list and appends it with every row checked. Errors opening the file
        /// or appending are logged and the grid stays as it was; a deserialization failure ends as
        /// a null list, which AppendData skips.
        /// </summary>
        private void LoadFromFile(string a_FullFileName)
        {
            try
            {
                using (FileStream oFileStream = new FileStream(a_FullFileName, FileMode.Open))
                {
                    if (oFileStream == null)
                    {
                        Log.Error("Cannot open Radio TransmitterFile " + a_FullFileName);
                    }

                    List<IRadio> oOutputObjectArray = LoadRadiosFromSteam(oFileStream);

                    AppendData(oOutputObjectArray, true);
                }
            }
            catch (Exception)
            {
                Log.Error("An Error Occured While Loading " + a_FullFileName);
            }
        } // private void LoadFromFile(string a_FullFileName)

        private void LoadFromFile()
        {
            // Builds the dialog filter from the last opened file: with ".dat" as the remembered
            // extension the filter is "Radio Transmitter Data (*.dat)|*.dat|(*.rtx)|*.rtx|All
            // files (*.*)|*.*"; with no remembered file it is "Radio Transmitter Data
            // (*.rtx)|*.rtx|All files (*.*)|*.*".
            string strOpenedRadios = AppSettings.Get("RadioBrowser.LastOpenedFullFileName", string.Empty);
            string strOpenedRadiosExtension = Path.GetExtension(strOpenedRadios);
            string strDescription = "Radio Transmitter Data ";
            if (!string.IsNullOrEmpty(strOpenedRadiosExtension))
            {
                strDescription += "(*" + strOpenedRadiosExtension + ")|*" + strOpenedRadiosExtension + "|";
            }
            strDescription += "(*.rtx)|*.rtx|All files (*.*)|*.*";
            string strFileName = FileHelper.SelectFileName_Open(strOpenedRadios, "Select Radio Transmitter File to Load", strOpenedRadiosExtension, strDescription);
            if (!string.IsNullOrEmpty(strFileName))
            {
                // The chosen path is stored per user only once a file has been picked, and before
                // loading starts, so it is remembered even when the load then fails.
                AppSettings.Set(AppSettingsTypeEnum.User, "RadioBrowser.LastOpenedFullFileName", strFileName);
                LoadFromFile(strFileName);
            }
        }// private void LoadFromFile()

        /// <summary>
        /// Works on the grid's default view cast to GridView and returns at once for any other view
        /// type. For Selected, each highlighted row handle is mapped to a list index; negative
        /// handles (group rows) and negative indices are skipped.
        /// </summary>
        private void SetCheckState(WhichRowsEnum a_WhichRows, CheckStateEnum a_CheckState)
        {
            GridView oGridView = m_RadioBrowserGrid.DefaultView as GridView;
            if (oGridView == null)
            {
                return ;
            }

            List<IRadio> oORadioList = IRadioObjectList;
            if (oORadioList == null)
            {
                return ;
            }

            int [] oSelectedRowHandleArray = null;
            IRadio oORadio = null;
            List<IRadio> oRadioForMarkingList = null;
            if (a_WhichRows == RadioWorkspace.WhichRowsEnum.Selected)
            {
                oSelectedRowHandleArray = oGridView.GetSelectedRows();
                if (oSelectedRowHandleArray != null && oSelectedRowHandleArray.Length > 0)
                {
                    oRadioForMarkingList = new List<IRadio>(oSelectedRowHandleArray.Length);
                    int iDataSourceRowIndex;
                    foreach (int iRowHandle in oSelectedRowHandleArray)
                    {
                        if (iRowHandle >= 0)
                        {
                            iDataSourceRowIndex = oGridView.GetDataSourceRowIndex(iRowHandle);
                            if (iDataSourceRowIndex >= 0)
                            {
                                oORadio = oORadioList[iDataSourceRowIndex];
                                if (oORadio != null)
                                {
                                    oRadioForMarkingList.Add(oORadio);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Every scope other than Selected uses the bound list itself, so the loop below
                // walks the live rows.
                oRadioForMarkingList = m_ObjectArray;
            }

            if (oRadioForMarkingList == null || oRadioForMarkingList.Count == 0)
            {
                return ;
            }

            bool bToggleState = false;
            foreach (IRadio oORadio1 in oRadioForMarkingList)
            {
                if (a_CheckState == CheckStateEnum.Check)
                {
                    bToggleState = true;
                }
                else if (a_CheckState == CheckStateEnum.UnCheck)
                {
                    bToggleState = false;
                }
                else if (a_CheckState == CheckStateEnum.Invert)
                {
                    // Invert reads the current value and casts it to bool before negating it, so
                    // it expects the stored Select value to be a bool, which is how this method
                    // and OnInitializeHeteroDataEvent write it.
                    bToggleState = !(bool)m_ExtendedRowData.GetData(oORadio1, RadioWorkspace.c_Column_Select);
                }
                m_ExtendedRowData.SetData(oORadio1, RadioWorkspace.c_Column_Select, bToggleState);
            }
                     
            // Storage changes stay invisible until this refresh makes the grid re-read its cells;
            // the control refresh then repaints.
            m_RadioBrowserGrid.RefreshDataSource();

			this.Refresh();
        } // private void SetCheckState(WhichRowsEnum a_WhichRows, CheckStateEnum a_CheckState)

        /// <summary>
        /// Writes one check value into every storage entry that has a HeteroData, then refreshes;
        /// the check-column double-click uses it.
        /// </summary>
        private void SetSelectStatusToAll(bool a_SelectState)
        {
            if (m_ExtendedRowData == null)
            {
                return;
            }

            HeteroData oHeteroData; 
			foreach (System.Collections.Generic.KeyValuePair<object, HeteroData> oRadioHeteroDataKeyValuePair in m_ExtendedRowData.DataStorageDictionary)
            {
                if (oRadioHeteroDataKeyValuePair.Value != null)
                {
                    oHeteroData = oRadioHeteroDataKeyValuePair.Value;
                    oHeteroData.SetData(RadioWorkspace.c_Column_Select, a_SelectState);
                }
            }
            m_RadioBrowserGrid.RefreshDataSource();
        }

        /// <summary>
        /// Shows the focused row's radio in the object inspector; anything else (no focus, a group
        /// row, an index outside the list or a null entry) clears the inspector.
        /// FireEvent_SelectionChanged makes this run twice.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GridView oGridView = sender as GridView;
            if (oGridView != null && oGridView.FocusedRowHandle >= 0)
            {
                int iDataSourceRowIndex = oGridView.GetDataSourceRowIndex(oGridView.FocusedRowHandle);
                if (iDataSourceRowIndex >= 0 && iDataSourceRowIndex < ObjectArray.Count)
                {
                    IRadio oActiveRadio = ObjectArray[iDataSourceRowIndex];
                    if (oActiveRadio != null)
                    {
                        SetActiveRadio(oActiveRadio);
                        return;
                    }
                }
            }
            ClearActiveRadio();
        }

        /// <summary>
        /// Double-clicking the check box in the Select column sets every row to the opposite of the
        /// clicked row's current value, so double-clicking a checked row unchecks all rows. The row
        /// comes from m_DownHitInfo rather than from the click point, so this only works after an
        /// unmodified left press captured in viewBrowser_MouseDown.
        /// </summary>
        private void OnActiveEditorDoubleClick(object sender, EventArgs e)
        {
            MouseEventArgs oMouseEventArgs = e as MouseEventArgs;
            if (oMouseEventArgs == null)
            {
                return;
            }

            GridView oGridView = m_MainGridView;
            if (oGridView == null)
            {
                return;
            }

            // This is the row about which we are about to show pop-up menu
            GridHitInfo oGridHitInfo = m_DownHitInfo;
            if (oGridHitInfo == null)
            {
                return;
            }

            CheckEdit oCheckEdit = sender as CheckEdit;
            if (oCheckEdit != null && oGridHitInfo.InRowCell && oGridHitInfo.Column != null && oGridHitInfo.Column.Name == RadioWorkspace.c_Column_Select)
            {
                int iDataSourceRowIndex = oGridView.GetDataSourceRowIndex(oGridHitInfo.RowHandle);
                if(iDataSourceRowIndex >= 0)
                {
                    List<IRadio> oORadioList = IRadioObjectList;
                    if (oORadioList != null)
                    {
                        IRadio oORadio = oORadioList[iDataSourceRowIndex];
                        if (oORadio != null)
                        {
                            bool bState = (bool)m_ExtendedRowData.GetData(oORadio, RadioWorkspace.c_Column_Select);
                            SetSelectStatusToAll(!bState);
                        }
                    }
                }
            }
        }// private void OnActiveEditorDoubleClick(object sender, EventArgs e)


        /// <summary>
        /// This method has been added for cross thread UI access of the column 'Progress' in the browser/macro grids (will be added into the bbw
        /// grid, too for general compatibility)
        /// Subclasses with custom behaviour may overiden or extend this behaviour.
        /// </summary>
        /// <param name="a_Radio"></param>
        /// <param name="value"></param>
        public void SetRadioObjectProgress(IRadio a_Radio, int value)
        {
            // Invoke blocks the calling thread until the grid's thread has run this same method,
            // which then takes the else branch.
            if (m_RadioBrowserGrid.InvokeRequired)
            {
                SetRadioObjectProgressDelegate degr = new SetRadioObjectProgressDelegate(SetRadioObjectProgress);
                m_RadioBrowserGrid.Invoke(degr, a_Radio, value);
            }
            else
            {
                if (a_Radio != null && !m_RadioBrowserGrid.InvokeRequired)
                {
                    // Radios without a storage entry are skipped. The first accepted report sets
                    // InProgress, which starts the 500 ms refresh timer, so a stored value shows
                    // up at the next tick rather than at once.
                    if (!m_ExtendedRowData.ContainsKey(a_Radio))
                        return;

                    InProgress = true;
                    m_ExtendedRowData.SetData(a_Radio, c_Column_Progress, value);
                }
            }
        }

        /// <summary>
        /// Re-reads all cell values so that progress written by SetRadioObjectProgress becomes
        /// visible; it fires every 500 ms while the timer runs.
        /// </summary>
        private void m_ProgressUpdateTimer_Tick(object sender, EventArgs e)
        {
            m_RadioBrowserGrid.MainView.RefreshData();
        }

        /// <summary>
        /// Resets every stored progress value to 0 and refreshes at once; InProgress and the timer
        /// are left as they are.
        /// </summary>
        public void ClearProgressToAll()
        {
            if (m_ExtendedRowData == null)
            {
                return;
            }

            HeteroData oHeteroData;
			foreach (System.Collections.Generic.KeyValuePair<object, HeteroData> oRadioHeteroDataKeyValuePair in m_ExtendedRowData.DataStorageDictionary)
            {
                if (oRadioHeteroDataKeyValuePair.Value != null)
                {
                    oHeteroData = oRadioHeteroDataKeyValuePair.Value;
                    oHeteroData.SetData(RadioWorkspace.c_Column_Progress, (int)(0));
                }
            }
            m_RadioBrowserGrid.MainView.RefreshData();
        } // public void ClearProgressToAll()

        /// <summary>
        /// Stops the timer directly, without changing the InProgress value.
        /// </summary>
        public void StopProgressTimer()
        {
            if (m_ProgressUpdateTimer != null)
            {
                m_ProgressUpdateTimer.Stop();
            }
        }// public void StopProgressTimer()

        /// <summary>
        /// Runs a command delegate on each highlighted radio of the grid's default view, which may
        /// be a GridView or a CardView; any other view type, or a null delegate such as an event
        /// nobody subscribed to, ends without action. Row objects come straight from the view by
        /// handle, so no data-source index mapping is needed here.
        /// </summary>
        private void ActionWithSelectedRadios(RadioActionDelegate RadioAction)
        {
            GridView oGridView = m_RadioBrowserGrid.DefaultView as GridView;
            CardView oCardView = m_RadioBrowserGrid.DefaultView as CardView;
            int[] oRowHandleArray;

            if (oGridView != null)
            {
                oRowHandleArray = oGridView.GetSelectedRows();
            }
            else if (oCardView != null)
            {
                oRowHandleArray = oCardView.GetSelectedRows();
            }
            else
            {
                return;
            }

            if (oGridView == null && oCardView == null || RadioAction == null)
            {
                return;
            }

            List<IRadio> oRadioList = IRadioObjectList;
            if (RadioAction != null)
            {
                IRadio oOSelectedRadio;
                foreach (int iRowHandle in oRowHandleArray)
                {
                    oOSelectedRadio = null;
                    if (oGridView != null)
                    {
                        oOSelectedRadio = oGridView.GetRow(iRowHandle) as IRadio;
                    }
                    else
                    {
                        oOSelectedRadio = oCardView.GetRow(iRowHandle) as IRadio;
                    }
                    if (oOSelectedRadio != null)
                    {
                        RadioAction(oOSelectedRadio);
                    }
                }
            }
        }// private void ActionWithSelectedRadios(RadioActionDelegate RadioAction)

        /// <summary>
        /// These five handlers each pass one of the public events to ActionWithSelectedRadios,
        /// which invokes it once per highlighted radio.
        /// </summary>
        private void bbiAbort_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActionWithSelectedRadios(AbortRadioCalculation);
        }

        private void bbiCalculate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActionWithSelectedRadios(CalculateRadio);
        }

        private void bbiPause_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActionWithSelectedRadios(PauseRadio);
        }

        private void bbiResume_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActionWithSelectedRadios(ResumeRadio);
        }

        private void bbiMakePriority_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActionWithSelectedRadios(MakePriorityRadio);
        }

        /// <summary>
        /// Builds five fresh menu items with ids 100 to 104 each time the menu is shown; the caller
        /// has already cleared the previous links. Check Selected and Uncheck Selected act on
        /// highlighted rows, while Invert, Check All and Uncheck All act on the whole list. The
        /// menu opens at the current screen mouse position.
        /// </summary>
        private void SetupAndShowCheckPopupMenu(MouseEventArgs e, PopupMenu a_PopupMenu)
        {
            // Create Mark-Radios menu item
            BarButtonItem oBarButtonItemMarkSelected = new BarButtonItem();
            oBarButtonItemMarkSelected.Caption = "Check Selected";
            oBarButtonItemMarkSelected.Id = 100;
            oBarButtonItemMarkSelected.Name = "CheckSelected";
            oBarButtonItemMarkSelected.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CheckSelected);
            a_PopupMenu.AddItem(oBarButtonItemMarkSelected);

            // Create Unmark-Radios menu item
            BarButtonItem oBarButtonItemUnmarkSelected = new BarButtonItem();
            oBarButtonItemUnmarkSelected.Caption = "Uncheck Selected";
            oBarButtonItemUnmarkSelected.Id = 101;
            oBarButtonItemUnmarkSelected.Name = "UncheckSelected";
            oBarButtonItemUnmarkSelected.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_UncheckSelected);
            a_PopupMenu.AddItem(oBarButtonItemUnmarkSelected);

            // Create Invert-Status menu item
            BarButtonItem oBarButtonItemInvert = new BarButtonItem();
            oBarButtonItemInvert.Caption = "Invert";
            oBarButtonItemInvert.Id = 102;
            oBarButtonItemInvert.Name = "Invert";
            oBarButtonItemInvert.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_Invert);
            a_PopupMenu.AddItem(oBarButtonItemInvert);

            // Create Mark-All-Radios menu item
            BarButtonItem oBarButtonItemMarkAll = new BarButtonItem();
            oBarButtonItemMarkAll.Caption = "Check All";
            oBarButtonItemMarkAll.Id = 103;
            oBarButtonItemMarkAll.Name = "CheckAll";
            oBarButtonItemMarkAll.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CheckAll);
            a_PopupMenu.AddItem(oBarButtonItemMarkAll);

            // Create Unmark-All-Radios menu item
            BarButtonItem oBarButtonItemUnmarkAll = new BarButtonItem();
            oBarButtonItemUnmarkAll.Caption = "Uncheck All";
            oBarButtonItemUnmarkAll.Id = 104;
            oBarButtonItemUnmarkAll.Name = "UncheckAll";
            oBarButtonItemUnmarkAll.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_UncheckAll);
            a_PopupMenu.AddItem(oBarButtonItemUnmarkAll);

            a_PopupMenu.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Creates the check menu on first use and clears its old links on later uses; it is shown
        /// only when the right click lands in a cell of the Select column.
        /// </summary>
        private void SetupAndShowPopupMenu(MouseEventArgs e)
        {
            if (m_PopupMenu == null)
            {
                m_PopupMenu = new PopupMenu(components);
                m_PopupMenu.Manager = m_BarManager;
                m_PopupMenu.Name = "m_GridPopupMenu";
            }
            else
            {
                m_PopupMenu.ClearLinks();
            }

            // Obtain the row under the mouse cursor ("target" row)
            GridHitInfo oGridHitInfo = m_MainGridView.CalcHitInfo(new Point(e.X, e.Y));
            if (oGridHitInfo.InRowCell && oGridHitInfo.Column.Name == RadioWorkspace.c_Column_Select)
            {
                SetupAndShowCheckPopupMenu(e, m_PopupMenu);
            }
        }

        private void OnPopupMenuItemClick_CheckSelected(object sender, ItemClickEventArgs e)
        {
            SetCheckState(RadioWorkspace.WhichRowsEnum.Selected, RadioWorkspace.CheckStateEnum.Check);
        }

        private void OnPopupMenuItemClick_UncheckSelected(object sender, ItemClickEventArgs e)
        {
            SetCheckState(RadioWorkspace.WhichRowsEnum.Selected, RadioWorkspace.CheckStateEnum.UnCheck);
        }
 
        private void OnPopupMenuItemClick_Invert(object sender, ItemClickEventArgs e)
        {
            SetCheckState(RadioWorkspace.WhichRowsEnum.All, RadioWorkspace.CheckStateEnum.Invert);
        }

        private void OnPopupMenuItemClick_CheckAll(object sender, ItemClickEventArgs e)
        {
            SetCheckState(RadioWorkspace.WhichRowsEnum.All, RadioWorkspace.CheckStateEnum.Check);
        }

        private void OnPopupMenuItemClick_UncheckAll(object sender, ItemClickEventArgs e)
        {
            SetCheckState(RadioWorkspace.WhichRowsEnum.All, RadioWorkspace.CheckStateEnum.UnCheck);
        }

        private void SetupAndShowContentPopupMenu(MouseEventArgs e, PopupMenu a_PopupMenu)
        {
            // Create Duplicate menu item
            BarButtonItem oBarButtonItemDuplicate = new BarButtonItem();
            oBarButtonItemDuplicate.Caption = "Duplicate Radio";
            oBarButtonItemDuplicate.Id = 1000;
            oBarButtonItemDuplicate.Name = "DuplicateRadio";
            oBarButtonItemDuplicate.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_DuplicateRadio);
            a_PopupMenu.AddItem(oBarButtonItemDuplicate);

            a_PopupMenu.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Counterpart of SetupAndShowPopupMenu for cells outside the Select column, offering the
        /// Duplicate Radio item.
        /// </summary>
        private void SetupAndShowContentPopupMenu(MouseEventArgs e)
        {
            if (m_ContentPopupMenu == null)
            {
                m_ContentPopupMenu = new PopupMenu(components);
                m_ContentPopupMenu.Manager = m_BarManager;
                m_ContentPopupMenu.Name = "m_GridContentPopupMenu";
            }
            else
            {
                m_ContentPopupMenu.ClearLinks();
            }

            // Obtain the row under the mouse cursor ("target" row)
            GridHitInfo oGridHitInfo = m_MainGridView.CalcHitInfo(new Point(e.X, e.Y));
            if (oGridHitInfo.InRowCell && oGridHitInfo.Column.Name != RadioWorkspace.c_Column_Select)
            {
                SetupAndShowContentPopupMenu(e, m_PopupMenu);
            }
        }

        /// <summary>
        /// Clones only the first highlighted radio, even when several rows are highlighted, adds
        /// "*" to the copy's name ("Alpha" becomes "Alpha*") and appends it with every row checked.
        /// A clone that is not an IRadio is dropped.
        /// </summary>
        private void OnPopupMenuItemClick_DuplicateRadio(object sender, ItemClickEventArgs e)
        {
            GridView oGridView = m_RadioBrowserGrid.DefaultView as GridView;
            if (oGridView == null)
            {
                return;
            }

            List<IRadio> oORadioList = IRadioObjectList;
            if (oORadioList == null)
            {
                return;
            }

            int[] oSelectedRowHandleArray = null;
            IRadio oORadio = null;
            List<IRadio> oRadioForCloningList = null;
            oSelectedRowHandleArray = oGridView.GetSelectedRows();
            if (oSelectedRowHandleArray != null && oSelectedRowHandleArray.Length > 0)
            {
                oRadioForCloningList = new List<IRadio>(oSelectedRowHandleArray.Length);
                int iDataSourceRowIndex;
                foreach (int iRowHandle in oSelectedRowHandleArray)
                {
                    if (iRowHandle >= 0)
                    {
                        iDataSourceRowIndex = oGridView.GetDataSourceRowIndex(iRowHandle);
                        if (iDataSourceRowIndex >= 0)
                        {
                            oORadio = oORadioList[iDataSourceRowIndex];
                            if (oORadio != null)
                            {
                                oRadioForCloningList.Add(oORadio);
                            }
                        }
                    }
                }
            }
            
            if (oRadioForCloningList != null && oRadioForCloningList.Count > 0)
            {
                IRadio oFirstSelectedRadio = oRadioForCloningList[0];
                if (oFirstSelectedRadio != null)
                {
                    IRadio oDuplicatedRadio = oFirstSelectedRadio.Clone() as IRadio;
                    if (oDuplicatedRadio != null)
                    {
                        oDuplicatedRadio.Name = oDuplicatedRadio.Name+"*";

                        List<IRadio> oRadioList = new List<IRadio>();
                        oRadioList.Add(oDuplicatedRadio);
                            
                        AppendData(oRadioList, true);
                    }
                }
            }
        }
        /// <summary>
        /// The stored hit is reset first so an earlier press never carries over into a new gesture.
        /// Presses made with Shift, Ctrl or Alt held leave it null, so they never start a drag or
        /// the check-column double-click action.
        /// </summary>
        private void viewBrowser_MouseDown(object sender, MouseEventArgs e)
        {
            GridView oGridView = sender as GridView;
            if (oGridView == null)
            {
                return;
            }
            m_DownHitInfo = null;
            GridHitInfo oGridHitInfo = oGridView.CalcHitInfo(new Point(e.X, e.Y));
            
            // If I was clicking the mouse when holding Shift or Ctrl key, then
            // I do not want to initiate any drag and drop operation
            if (Control.ModifierKeys != Keys.None)
            {
                return;
            }

            if (e.Button == MouseButtons.Left && (oGridHitInfo.InRow == true))
            {
                m_DownHitInfo = oGridHitInfo;
            }
        }

        /// <summary>
        /// A drag starts only once the pointer leaves a rectangle of the system drag size centred
        /// on the press point: with a 4 by 4 drag size and a press at (100, 50) the rectangle
        /// covers x 98 to 101 and y 48 to 51, so moving to (103, 50) starts the drag. DoDragDrop
        /// blocks until the drop ends, and m_DownHitInfo is cleared only afterwards.
        /// </summary>
        private void viewBrowser_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_DownHitInfo != null && m_DownHitInfo.InRowCell)
            {
                Rectangle oCursorRectangle = new Rectangle(new Point(m_DownHitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2, m_DownHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                if (!oCursorRectangle.Contains(new Point(e.X, e.Y)))
                {
                    m_RadioBrowserGrid.DoDragDrop(GetDragData(), DragDropEffects.All);
                    m_DownHitInfo = null;
                }
            }
        } // private void viewBrowser_MouseMove(object sender, MouseEventArgs e)

        /// <summary>
        /// Packs the highlighted rows' objects into a List&lt;IRadio&gt;, the type that
        /// browserGrid_DragDrop asks the drag data for.
        /// </summary>
        private object GetDragData()
        {
            List<IRadio> oRadioList = new List<IRadio>();
            int[] aSelection = m_MainGridView.GetSelectedRows();
            foreach (int iRowIndex in aSelection)
            {
                oRadioList.Add(m_MainGridView.GetRow(iRowIndex) as IRadio);
            }

            return oRadioList;
        } // private object GetDragData()

        /// <summary>
        /// The dropped radios go through a binary serialize and deserialize round trip in memory,
        /// so the workspace receives copies rather than the source grid's objects. The 10000 is
        /// only the stream's starting capacity, and Position is reset to 0 so reading starts from
        /// the beginning.
        /// </summary>
        private void browserGrid_DragDrop(object sender, DragEventArgs e)
        {
            List<IRadio> oRadioList = e.Data.GetData(typeof(List<IRadio>)) as List<IRadio>;
            if (oRadioList == null || oRadioList.Count == 0)
            {
                return;
            }

            MemoryStream oMemoryStream = new MemoryStream(10000);
            SaveRadiosToStream(oMemoryStream, oRadioList);
            oMemoryStream.Position = 0;
            List<IRadio> oTransmitterList = LoadRadiosFromSteam(oMemoryStream);
            AppendData(oTransmitterList, true);
        } // private void browserGrid_DragDrop(object sender, DragEventArgs e)

        /// <summary>
        /// Copy is offered only while m_DownHitInfo is null, meaning the drag did not begin in this
        /// grid; during a drag started here the effect is not set, so the grid does not accept its
        /// own rows.
        /// </summary>
        private void browserGrid_DragEnter(object sender, DragEventArgs e)
        {
            if (m_DownHitInfo == null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        } // private void browserGrid_DragEnter(object sender, DragEventArgs e)

        /// <summary>
        /// This is necessary since when you wish to have a custom column layout persistent, it appears that you must subscribe to the 
        /// gridView's Layout event and synchonyze useful settings. It cannot be guaranteed that the RadioBrowserviewType is set before
        /// hand so it is best to allow the number of columns to increase and then decrease when in response to the desired type being
        /// set upon theis control.
        /// Re: When using column sorting, never use both the Layout event and GridView.RefreshData, Developer express support supplied 
        /// this method for supplying the correct row selection, and at least as I have tried to implement a view specific RefreshData,
        /// it appears to cause the program to not function as well upon column sort.
        /// </summary>
		/// <param name="a_EventHandler"></param>
        public void SubscribeForEvent_SelectionChanged(DevExpress.Data.SelectionChangedEventHandler a_EventHandler)
        {
            m_MainGridView.SelectionChanged += a_EventHandler;
        }
        public void SubscribeForEvent_RowCountChanged(System.EventHandler a_EventHandler)
        {
            m_MainGridView.RowCountChanged += a_EventHandler;
        }
        /// <summary>
        /// Inverting the focused row's selection twice leaves it as it was but raises
        /// SelectionChanged twice, notifying OnSelectionChanged and any subscribers: a selected
        /// focused row goes unselected and then selected again. Nothing happens when no data row is
        /// focused.
        /// </summary>
        public void FireEvent_SelectionChanged()
        {
            int iRow = m_MainGridView.FocusedRowHandle;
            if (iRow < 0) { return; }
            m_MainGridView.InvertRowSelection(iRow);
            m_MainGridView.InvertRowSelection(iRow);
        }

        public void SubscribeForEvent_Leave(System.EventHandler a_EventHandler)
        {
            m_RadioBrowserGrid.Leave += a_EventHandler;
        }

        /// <summary>
        /// After a layout change, such as a column sort, every row is unselected, the last row is
        /// selected, the grid takes focus and selection listeners are notified. Row counts are used
        /// as handles: with 3 rows the loop unselects handles 2, 1 and 0, then handle 2 is
        /// selected.
        /// </summary>
        private void OnGridLayoutChanged(object sender, EventArgs e)
        {
            int iRowCount = m_MainGridView.RowCount;
            for (int iRow = m_MainGridView.RowCount - 1; iRow >= 0; iRow--)
            {
                m_MainGridView.UnselectRow(iRow);
            }
            if (m_MainGridView.RowCount > 0)
            {
                m_MainGridView.SelectRow(iRowCount-1);
            }
            m_MainGridView.Focus();

            FireEvent_SelectionChanged();
        } // private void OnGridLayoutChanged(object sender, EventArgs e)

        private void bbiLoadResults_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LoadFromFile();
        }

        /// <summary>
        /// Exports what the grid view shows, in its current column layout, to an HTML file; the
        /// list-based Excel export is barButtonItem12_ItemClick.
        /// </summary>
        private void bbiExportToHTML_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Export to HTML
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "HTML (*.html)|*.html|All files (*.*)|*.*";

            DialogResult dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;
                m_RadioBrowserGrid.ExportToHtml(fileName);
            }
        }// private void bbiExportToHTML_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        /// <summary>
        /// Like the HTML export, this writes the grid view as displayed, here to an xls file.
        /// </summary>
        private void bbiExportToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Export to XLS
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";

            DialogResult dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;
                m_RadioBrowserGrid.ExportToXls(fileName);
            }
        }// private void bbiExportToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        /// <summary>
        /// An existing file is deleted first so that FileMode.CreateNew can succeed. File-system
        /// errors reach the message box, but errors inside SaveRadiosToStream are caught there and
        /// do not.
        /// </summary>
        private void bbiSaveResults_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                SaveFileDialog oSaveFileDialog = new SaveFileDialog();
                oSaveFileDialog.Filter = "RadioBrowser Query Data (*.rtx)|*.rtx|All files (*.*)|*.*";

                DialogResult eDialogResult = oSaveFileDialog.ShowDialog();
                if (eDialogResult == DialogResult.OK)
                {
                    string strFileName = oSaveFileDialog.FileName;

                    if (System.IO.File.Exists(strFileName) == true)
                    {
                        System.IO.File.Delete(strFileName);
                    }

                    using (FileStream oFileStream = new FileStream(strFileName, FileMode.CreateNew))
                    {
                        SaveRadiosToStream(oFileStream, m_ObjectArray);
                    }
                }
            }
            catch (Exception ex1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "An Error Occured While Saving:\n" + ex1.Message, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void bbiClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearAll();
        }

        /// <summary>
        /// DeleteSelectedRows removes the highlighted rows from the bound list through the view,
        /// after which the storage is synchronized. The focused handle from before the deletion is
        /// selected again, so the selection lands on whichever row now holds that position.
        /// </summary>
        private void bbiRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridView oGridView = ActiveGridView;
            if (oGridView == null)
            {
                return;
            }

            int iLastShownRowHandle = oGridView.FocusedRowHandle;
            m_MainGridView.DeleteSelectedRows();

            SynchronizeExtendedRowData(); 

            if (m_MainGridView.RowCount > 0)
            {
                oGridView.SelectRow(iLastShownRowHandle);
            }
            m_RadioBrowserGrid.RefreshDataSource();
            m_MainGridView.Focus();

            FireEvent_SelectionChanged();
        }

        private void bbiLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_MainGridView.SaveLayoutToXml(RBLayoutXML);
        }

        /// <summary>
        /// Right clicks go to both menu builders; each tests the column under the pointer, the
        /// Select column for one and any other column for the other, so one click shows at most one
        /// of the two menus.
        /// </summary>
        private void browserGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.Button == MouseButtons.Right)
                {
                    SetupAndShowPopupMenu(e);
                    SetupAndShowContentPopupMenu(e);
                }
            }
        }

        private void bbiQuery_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Query();
        }

        /// <summary>
        /// Creates a radio through the editor and appends it with every row checked, then selects
        /// only the last row, which is where the new row appears while the view is unsorted, and
        /// notifies selection listeners. A null result or an exception is logged and leaves the
        /// grid unchanged.
        /// </summary>
        private void bbiAddRadio_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                LibRadioEngineering.Interfaces.IRadio oIRadio = CreateNewRadioControl.CreateNewRadioViaEditor(Control.MousePosition, m_Country, m_Band);
                if (oIRadio != null)
                {
                    List<LibRadioEngineering.Interfaces.IRadio> oRadioList = new List<LibRadioEngineering.Interfaces.IRadio>(1);
                    oRadioList.Add(oIRadio);

                    AppendData(oRadioList, true);

                    int iLastShownRowHandle = m_MainGridView.RowCount;
                    for (int iRow = m_MainGridView.RowCount - 1; iRow >= 0; iRow--)
                    {
                        m_MainGridView.UnselectRow(iRow);
                    }
                    if (m_MainGridView.RowCount > 0)
                    {
                        m_MainGridView.SelectRow(iLastShownRowHandle - 1);
                    }
                    m_MainGridView.Focus();

                    FireEvent_SelectionChanged();
                }
                else
                {
                    Log.Error("Error while creating Radio");
                }
            }
            catch (Exception ex1)
            {
                Log.Error("Error while creating Radio", ex1);
            }
        }

        /// <summary>
        /// The status bar shows the count after filtering next to the full list count: with 10
        /// radios and a filter matching 4, it reads "4 Total Visible Records" and "10 Total
        /// Records".
        /// </summary>
        private void viewBrowser_RowCountChanged(object sender, EventArgs e)
        {
            this.bbiVisible.Caption = String.Format("{0} Total Visible Records", m_MainGridView.RowCount);
            this.bbiTotal.Caption = String.Format("{0} Total Records", m_ObjectArray.Count);
        }

        /// <summary>
        /// Numbers rows from 1 and sizes the indicator at 11 pixels per character plus two
        /// characters of margin. Handle 99 shows "100" and needs (3 + 2) * 11 = 55; with the
        /// starting width of 72 that is below 72 - 11 = 61, so the width becomes 55 and the data is
        /// refreshed. A width up to 11 pixels above the need is left alone.
        /// </summary>
        private void OnCustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (m_ShowRowIndex == true)
            {
                // Row indicator number
                if (e.Info.IsRowIndicator)
                {
                    string sRowIndex = (e.RowHandle+1).ToString();
                    int iRowIndicatorWidth = (sRowIndex.Length + 2) * 11;
                    if (iRowIndicatorWidth < m_MainGridView.IndicatorWidth - 11 || iRowIndicatorWidth > m_MainGridView.IndicatorWidth)
                    {
                        m_MainGridView.IndicatorWidth = iRowIndicatorWidth;
                        m_MainGridView.RefreshData();
                    }
                    int iRowHandle = e.RowHandle + 1;
                    e.Info.DisplayText = iRowHandle.ToString();
                    e.Info.ImageIndex = -1; 
                }
            }
        }

        private void browserGrid_Enter(object sender, EventArgs e)
        {
            FireEvent_SelectionChanged();
        }

        /// <summary>
        /// Attaches the double-click handler to each editor as it is shown, so that the check box
        /// editor in the Select column can react in OnActiveEditorDoubleClick.
        /// </summary>
        private void OnShownEditor(object sender, EventArgs e)
        {
            GridView oGridView = sender as GridView;
            if (oGridView == null)
            {
                return;
            }
            oGridView.ActiveEditor.DoubleClick += new EventHandler(OnActiveEditorDoubleClick);
        }

        private void m_RadioBrowserGrid_Leave(object sender, EventArgs e)
        {
            ClearActiveRadio();
        }

        private void m_MenuItem_ClearALL_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetCheckState(RadioWorkspace.WhichRowsEnum.All, RadioWorkspace.CheckStateEnum.UnCheck);
        }

        private void m_MenuItem_CheckAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetCheckState(RadioWorkspace.WhichRowsEnum.All, RadioWorkspace.CheckStateEnum.Check);
        }
    
        /// <summary>
        /// The layout object is first synchronized from the grid so the editor starts from the
        /// columns now on screen. On OK the edited layout is pushed back into the grid and the view
        /// refreshed, while Cancel leaves the grid untouched. The supported type list is rebuilt on
        /// each call with a single entry.
        /// </summary>
        private void m_GridColumnLayoutButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_ListOfSupportedObjectTypes = new List<string>();
            m_ListOfSupportedObjectTypes.Add("LibRadioDatabases.ULS_Radio");
            
            string strTitleBarText = RadioBrowserViewLayoutManager.Instance.GetCategoryName(m_RadioBrowserViewType, m_DefaultQueryBand);
            
            string strFormTitle = "Radio Workspace Column Layout";
            
            // Update Layout
            m_GridViewLayout.SynchronyzeLayoutWithGridView(m_MainGridView);
            
              
            GridColumnLayoutEditorForm oGridColumnLayoutEditorForm = new GridColumnLayoutEditorForm(m_ListOfSupportedObjectTypes, strTitleBarText, strFormTitle, m_GridViewLayout);
            oGridColumnLayoutEditorForm.Location = new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y + 10);
            DialogResult eDialogResult =  oGridColumnLayoutEditorForm.ShowDialog();
            if (eDialogResult == DialogResult.OK)
            {
                m_GridViewLayout.SynchronyzeGridViewWithLayout(m_MainGridView);
                RefreshAfterGridContentChanges();
            }
        }

        /// <summary>
        /// Keeps only the highlighted rows. The loop walks handles from last to first so each
        /// deletion leaves the handles still to be visited unchanged: with 5 rows and rows 1 and 3
        /// highlighted, it deletes 4, unselects 3, deletes 2, unselects 1 and deletes 0, leaving
        /// the two kept rows unselected before the old focused handle is selected.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridView oGridView = ActiveGridView;
            if (oGridView == null)
            {
                return;
            }
                        
            int iLastShownRowHandle = oGridView.FocusedRowHandle;

            for (int iRowIndex = m_MainGridView.RowCount -1; iRowIndex >= 0; iRowIndex--)
            {
                bool bIsRowSelected = m_MainGridView.IsRowSelected(iRowIndex);
                if (bIsRowSelected == false)
                {
                    m_MainGridView.DeleteRow(iRowIndex);
                }
                else
                {
                    m_MainGridView.UnselectRow(iRowIndex);
                }                
            }

            SynchronizeExtendedRowData(); 
            
            if (m_MainGridView.RowCount > 0)
            {
                m_MainGridView.SelectRow(iLastShownRowHandle);
            }
        }

        private void m_RadioBrowserGrid_Click(object sender, EventArgs e)
        {

        }

        private void m_MenuItem_Print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintRadioList();
        }// private void m_MenuItem_Print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        
        #region Extended
        /// <summary>
        /// Builds a landscape report at run time, with a header row holding each column's
        /// abbreviation and a detail row bound to the grid's data source. Only columns whose Tag
        /// holds a GridColumnDescriptor are printed, so the Select and Progress columns, which
        /// InitGridColumns gives no Tag, are left out.
        /// </summary>
        private void PrintRadioList()
        {
            DevExpress.XtraReports.UI.PageHeaderBand topMarginBand1 = new DevExpress.XtraReports.UI.PageHeaderBand();
            DevExpress.XtraReports.UI.DetailBand detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            DevExpress.XtraReports.UI.XRPanel xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            DevExpress.XtraReports.UI.XRLabel xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRTable xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            DevExpress.XtraReports.UI.XRTableRow xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();

            DevExpress.XtraReports.UI.XRTable m_ReportHeaderTable = new DevExpress.XtraReports.UI.XRTable();
            DevExpress.XtraReports.UI.XRTableRow m_ReportHeaderTableRow = new DevExpress.XtraReports.UI.XRTableRow();

            DevExpress.XtraReports.UI.XtraReport oXtraReport = new DevExpress.XtraReports.UI.XtraReport();

            ((System.ComponentModel.ISupportInitialize)(m_ReportHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();

            //
            // report settings
            //
            oXtraReport.Landscape = true;

            //************* report header - table
            
            topMarginBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            topMarginBand1.Height = 31;
            topMarginBand1.Name = "PageHeader";

            //
            // topMarginBand1
            //
            
            topMarginBand1.Controls.Add(m_ReportHeaderTable);

            //
            // detailBand1
            //
            detailBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            detailBand1.Height = 22;
            detailBand1.Name = "Detail";

            //************* data table header
            //
            // report data row
            //
            xrTable1.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) | DevExpress.XtraPrinting.BorderSide.Bottom)));
            xrTable1.Dock = DevExpress.XtraReports.UI.XRDockStyle.Top;
            xrTable1.Location = new System.Drawing.Point(0, 0);
            xrTable1.Name = "Table";
            xrTable1.ParentStyleUsing.UseBorders = false;
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            xrTableRow1});
            // The table is four fifths of the page width wide: a page width of 1100 gives 880.
            xrTable1.Size = new System.Drawing.Size((int)(oXtraReport.PageWidth * (4.0f / 5.0f)), 22);
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            //
            // xrTableRow1
            //
            xrTableRow1.Name = "DataTableRow";
            xrTableRow1.Size = new System.Drawing.Size(650, 22);
            xrTableRow1.CanGrow = false;
 
            m_ReportHeaderTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            m_ReportHeaderTable.BorderColor = System.Drawing.Color.Navy;
            m_ReportHeaderTable.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            m_ReportHeaderTable.Dock = DevExpress.XtraReports.UI.XRDockStyle.Top;
            m_ReportHeaderTable.Location = new System.Drawing.Point(0, 0);
            m_ReportHeaderTable.Name = "HeaderTable";
            m_ReportHeaderTable.ParentStyleUsing.UseBackColor = false;
            m_ReportHeaderTable.ParentStyleUsing.UseBorders = false;
            m_ReportHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            m_ReportHeaderTableRow});
            m_ReportHeaderTable.Size = new System.Drawing.Size((int)(oXtraReport.PageWidth * (4.0f / 5.0f)), 31);
            m_ReportHeaderTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            //
            // m_ReportHeaderTableRow
            //
            m_ReportHeaderTableRow.Name = "HeaderTableRow";
            m_ReportHeaderTableRow.Size = new System.Drawing.Size(650, 31);

            foreach (GridColumn oGridColumn in m_MainGridView.Columns)
            {
                GridColumnDescriptor oGridColumnDescriptor = oGridColumn.Tag as GridColumnDescriptor;
                if (oGridColumnDescriptor == null)
                {
                    continue;
                }
 
                // A printed cell is three times as wide as its column on screen, so a 75-pixel
                // column becomes a 225-wide cell in both the header and the detail row.
                int iColumnDefaultWidth = oGridColumn.Width * 3;
 
 
                DevExpress.XtraReports.UI.XRTableCell oXRTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
                DevExpress.XtraReports.UI.XRTableCell oXRTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();

                // 
                // oXRTableCell1
                // 
                oXRTableCell1.BorderColor = System.Drawing.Color.Navy;
                oXRTableCell1.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
                oXRTableCell1.ForeColor = System.Drawing.Color.Navy;
                oXRTableCell1.Location = new System.Drawing.Point(0, 0);
                oXRTableCell1.Multiline = true;
                oXRTableCell1.Name = oGridColumnDescriptor.ColumnName;
                oXRTableCell1.ParentStyleUsing.UseBackColor = false;
                oXRTableCell1.ParentStyleUsing.UseBorderColor = false;
                oXRTableCell1.ParentStyleUsing.UseBorders = false;
                oXRTableCell1.ParentStyleUsing.UseFont = false;
                oXRTableCell1.ParentStyleUsing.UseForeColor = false;
                oXRTableCell1.Size = new System.Drawing.Size(iColumnDefaultWidth, 31);
                oXRTableCell1.Text = oGridColumnDescriptor.ColumnAbbreviation;
                oXRTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

                //
                // oXRTableCell2
                //
                oXRTableCell2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
                oXRTableCell2.Font = new System.Drawing.Font("Tahoma", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
                oXRTableCell2.Location = new System.Drawing.Point(0, 0);
                oXRTableCell2.Name = oGridColumnDescriptor.ColumnName;
                oXRTableCell2.ParentStyleUsing.UseBackColor = false;
                oXRTableCell2.ParentStyleUsing.UseBorderColor = false;
                oXRTableCell2.ParentStyleUsing.UseFont = false;
                oXRTableCell2.Size = new System.Drawing.Size(iColumnDefaultWidth, 22);
                oXRTableCell2.Text = oGridColumnDescriptor.ColumnName;
                oXRTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

                m_ReportHeaderTableRow.Cells.Add(oXRTableCell1);
                xrTableRow1.Cells.Add(oXRTableCell2);

                // Each detail cell binds its text to the grid column's FieldName on the grid's
                // data source, so the report reads the radio properties directly rather than the
                // text the grid displays.
                oXRTableCell2.DataBindings.Add("Text", m_RadioBrowserGrid.DataSource, oGridColumn.FieldName);
            }
 
            //
            // xrPanel1
            //
            xrPanel1.BackColor = System.Drawing.Color.White;
            xrPanel1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
                                                                                      xrLabel1});
            xrPanel1.Location = new System.Drawing.Point(0, 0);
            xrPanel1.Name = "BottomMarginPanel";
            xrPanel1.ParentStyleUsing.UseBackColor = false;
            xrPanel1.Size = new System.Drawing.Size(650, 46);
            //
            // bottomMarginBand1
            //
            bottomMarginBand1.Controls.Add(xrPanel1);
            bottomMarginBand1.Height = 75;
            bottomMarginBand1.Name = "BottomMargin";


            oXtraReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            detailBand1,
            topMarginBand1,
            bottomMarginBand1});
            
            ((System.ComponentModel.ISupportInitialize)(m_ReportHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();

            // Uses the same data source as the grid; CreateDocument lays out the pages before the
            // preview form is shown and brought to the front.
            oXtraReport.DataSource = m_RadioBrowserGrid.DataSource;
            DevExpress.XtraPrinting.PrintingSystem oPrintingSystem = oXtraReport.PrintingSystem;
            oPrintingSystem.PageSettings.Landscape = true;
            oXtraReport.CreateDocument();
            oPrintingSystem.PreviewFormEx.Show();
            oPrintingSystem.PreviewFormEx.Activate();
        } // private void PrintRadioList()

        #endregion Extended

        private void m_btnRemoveAllRadios_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearAll();
        }

        /// <summary>
        /// Same flow as Query, except that the cached query form is reused whatever its band.
        /// </summary>
        private void m_btnTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_RadioQueryForm == null)
            {
                m_RadioQueryForm = new RadioQueryForm(m_Country, m_Band);
            }
            DialogResult eDialogResult = m_RadioQueryForm.ShowDialog();
            if (eDialogResult == DialogResult.OK && m_RadioQueryForm.QueriedRadios != null)
            {
                AppendData(m_RadioQueryForm.QueriedRadios, true);
                RefreshAfterGridContentChanges();
            }
        }

        /// <summary>
        /// Only a data row (a non-negative focused handle) toggles the inspector window;
        /// double-clicking with no row focused or on a group row does nothing.
        /// </summary>
        private void OnDoubleClick(object sender, EventArgs e)
        {
            if(m_MainGridView.FocusedRowHandle >=0)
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
        /// Exports the whole radio list, not only the rows visible in the grid, to a sheet named
        /// Sheet1 through ExcelImportExport.
        /// </summary>
        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Export to XLS
            SaveFileDialog oSaveFileDialog = new SaveFileDialog();
            oSaveFileDialog.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";

            DialogResult oDialogResult = oSaveFileDialog.ShowDialog();
            if (oDialogResult == DialogResult.OK)
            {
                string sFileName = oSaveFileDialog.FileName;
                if (!String.IsNullOrEmpty(sFileName))
                {
                    ExcelImportExport.Export(m_ObjectArray, sFileName, "Sheet1");
                }
            }
        }//private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)

        /// <summary>
        /// Imported rows are created as CDBS_Radio objects and appended with every row checked; a
        /// null result leaves the grid unchanged.
        /// </summary>
        private void OnImportFromExcel(object sender, ItemClickEventArgs e)
        {
            // Import from XLS
            OpenFileDialog oOpenFileDialog = new OpenFileDialog();
            oOpenFileDialog.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";

            DialogResult oDialogResult = oOpenFileDialog.ShowDialog();
            if (oDialogResult == DialogResult.OK)
            {
                string sFileName = oOpenFileDialog.FileName;
                if (!String.IsNullOrEmpty(sFileName))
                {
                    List<IRadio> oRadioList = ExcelImportExport.Import(sFileName, typeof(CDBS_Radio));
                    if (oRadioList != null)
                    {
                        AppendData(oRadioList, true);
                    }
                }
            }
        }//private void OnImportFromExcel(object sender, ItemClickEventArgs e)

        /// <summary>
        /// Selects only the last row on entry, since RowCount - 1 is the last handle, then focuses
        /// the grid and notifies selection listeners.
        /// </summary>
        private void OnEnter(object sender, EventArgs e)
        {
            int iLastShownRowHandle = m_MainGridView.RowCount;
            for (int iRow = m_MainGridView.RowCount - 1; iRow >= 0; iRow--)
            {
                m_MainGridView.UnselectRow(iRow);
            }
            if (m_MainGridView.RowCount > 0)
            {
                m_MainGridView.SelectRow(iLastShownRowHandle - 1);
            }
            m_MainGridView.Focus();

            FireEvent_SelectionChanged();
        }

        /// <summary>
        /// Hides the parent container rather than this control itself.
        /// </summary>
        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            Parent.Hide();
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
        }

        /// <summary>
        /// Handler of the toolbar Query button; like the other query commands except Query, it
        /// reuses the cached form without checking its band.
        /// </summary>
        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_RadioQueryForm == null)
            {
                m_RadioQueryForm = new RadioQueryForm(m_Country, m_Band);
            }
            DialogResult eDialogResult = m_RadioQueryForm.ShowDialog();
            if (eDialogResult == DialogResult.OK && m_RadioQueryForm.QueriedRadios != null)
            {
                AppendData(m_RadioQueryForm.QueriedRadios, true);
                RefreshAfterGridContentChanges();
            }
        }

        /// <summary>
        /// Same sequence as bbiAddRadio_ItemClick, for the toolbar Create button.
        /// </summary>
        private void m_Create_ButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                LibRadioEngineering.Interfaces.IRadio oIRadio = CreateNewRadioControl.CreateNewRadioViaEditor(Control.MousePosition, m_Country, m_Band);
                if (oIRadio != null)
                {
                    List<LibRadioEngineering.Interfaces.IRadio> oRadioList = new List<LibRadioEngineering.Interfaces.IRadio>(1);
                    oRadioList.Add(oIRadio);

                    AppendData(oRadioList, true);

                    int iLastShownRowHandle = m_MainGridView.RowCount;
                    for (int iRow = m_MainGridView.RowCount - 1; iRow >= 0; iRow--)
                    {
                        m_MainGridView.UnselectRow(iRow);
                    }
                    if (m_MainGridView.RowCount > 0)
                    {
                        m_MainGridView.SelectRow(iLastShownRowHandle - 1);
                    }
                    m_MainGridView.Focus();

                    FireEvent_SelectionChanged();
                }
                else
                {
                    Log.Error("Error while creating Radio");
                }
            }
            catch (Exception ex1)
            {
                Log.Error("Error while creating Radio", ex1);
            }
        }

        /// <summary>
        /// Centres a 680 by 500 rectangle within this control's size, clamped to at least 10 on
        /// each axis: for a 667 by 410 control, (667 - 680) / 2 = -6 and (410 - 500) / 2 = -45, and
        /// both become 10. The new browser takes this workspace's country and band and is hosted in
        /// a holding form owned by the main form.
        /// </summary>
        private void m_OpenRadioBrowserMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            int iWidth = 680;
            int iHeight = 500;
            int iScreenX = (this.Width - iWidth) / 2;
            if (iScreenX < 10)
            {
                iScreenX = 10;
            }
            int iScreenY = (this.Height - iHeight) / 2;
            if (iScreenY < 10)
            {
                iScreenY = 10;
            }
            Rectangle oFormDimensions = new Rectangle(iScreenX, iScreenY, iWidth, iHeight);

            RadioBrowser oRadioBrowser = new RadioBrowser();
            oRadioBrowser.Country = m_Country;
            oRadioBrowser.Band = m_Band;
            oRadioBrowser.m_Exclude_Roving = false;

            ControlHoldingForm oControlHoldingForm = new ControlHoldingForm();
            oControlHoldingForm.Owner = MainFormReference.MainForm;
            oControlHoldingForm.IntroduceControl(oRadioBrowser, "Radio Browser", "Radio Browser", oFormDimensions, true);
            
        }// private void m_OpenRadioBrowserMenuItem_ItemClick(object sender, ItemClickEventArgs e)

        private void m_OpenRadioQuery_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_RadioQueryForm == null)
            {
                m_RadioQueryForm = new RadioQueryForm(m_Country, m_Band);
            }
            DialogResult eDialogResult = m_RadioQueryForm.ShowDialog();
            if (eDialogResult == DialogResult.OK && m_RadioQueryForm.QueriedRadios != null)
            {
                AppendData(m_RadioQueryForm.QueriedRadios, true);
                RefreshAfterGridContentChanges();
            }
        }

#region Component Designer generated code
        
        /// <summary>
        /// Container passed to the popup menus, bar manager, image list, timer and printing system,
        /// so that Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GridControl m_RadioBrowserGrid;
        private GridView m_MainGridView;
        private PopupMenu m_PopupGridMenu;
        private BarManager m_BarManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarButtonItem bbiQuery;
        private DevExpress.XtraBars.BarButtonItem bbiQueryButton;
        private DevExpress.XtraBars.BarButtonItem bbiAddRadio;
        private DevExpress.XtraBars.Bar m_ToolBar;
        private DevExpress.XtraBars.BarButtonItem bbiLoadResults;
        private DevExpress.XtraBars.BarButtonItem bbiSaveResults;
        private DevExpress.XtraBars.BarButtonItem bbiRemove;
        private DevExpress.XtraBars.BarButtonItem bbiLayout;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem bbiExportToHTML;
        private DevExpress.XtraBars.BarButtonItem bbiExportToExcel;
        private DevExpress.XtraBars.Bar m_StatusBar;
        private DevExpress.XtraBars.BarStaticItem bbiVisible;
        private DevExpress.XtraBars.BarStaticItem bbiTotal;
        private System.Windows.Forms.ImageList m_ImageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_ProgressBar;
        private DevExpress.XtraBars.BarButtonItem bbiCalculate;
        private DevExpress.XtraBars.BarButtonItem bbiAbort;
        private DevExpress.XtraBars.BarButtonItem bbiPause;
        private DevExpress.XtraBars.BarButtonItem bbiResume;
        private DevExpress.XtraBars.BarButtonItem bbiMakePriority;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_CheckEdit;
        private DevExpress.XtraBars.BarButtonItem bbiCauseAndRecieve;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit m_RadioColor;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraGrid.Blending.XtraGridBlending m_GridBlending;
        /// <summary>
        /// Ticks every 500 ms; it is started and stopped only through InProgress and
        /// StopProgressTimer.
        /// </summary>
        private System.Windows.Forms.Timer m_ProgressUpdateTimer;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_ClearMarked;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_ClearNonMarked;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_CheckAll;
        private DevExpress.XtraBars.BarButtonItem m_GridColumnLayoutButton;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_Print;
        private DevExpress.XtraPrinting.PrintingSystem m_PrintingSystem;
        private DevExpress.XtraBars.BarButtonItem m_btnRemoveAllRadios;
        private DevExpress.XtraBars.BarButtonItem m_btnTest;
        private BarButtonItem m_pmenuCopy;
        private BarButtonItem m_pmenuPaste;
        private BarSubItem barSubItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem m_MenuButton_ImportFromExcel;
        private BarButtonItem barButtonItem6;
        private BarSubItem barSubItem7;
        private BarButtonItem barButtonItem12;
        private BarButtonItem barButtonItem11;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem9;
        private BarButtonItem m_Query_ButtonItem;
        private BarButtonItem m_Create_ButtonItem;
        private BarSubItem barSubItem8;
        private BarButtonItem m_OpenRadioBrowserMenuItem;
        private BarButtonItem m_OpenRadioQuery;
        private BarSubItem m_OpenRadioQueryMenuItem;

        /// <summary>
        /// Disposing the container releases the components registered with it; the child controls
        /// in Controls are released by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Creates the grid, its editors, bars and menus, and wires their events. Settings the rest
        /// of the class relies on: AutoPopulateColumns is off, so only InitGridColumns and the
        /// layout create columns; MultiSelect is on, so GetSelectedRows can return several rows;
        /// editors open on mouse down; the grid accepts drops for the drag-and-drop handlers; and
        /// the progress timer runs at 500 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadioWorkspace));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.m_RadioBrowserGrid = new DevExpress.XtraGrid.GridControl();
            this.m_MainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_ProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.m_CheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_RadioColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.m_PopupGridMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiCalculate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAbort = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPause = new DevExpress.XtraBars.BarButtonItem();
            this.bbiResume = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMakePriority = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCauseAndRecieve = new DevExpress.XtraBars.BarButtonItem();
            this.m_pmenuCopy = new DevExpress.XtraBars.BarButtonItem();
            this.m_pmenuPaste = new DevExpress.XtraBars.BarButtonItem();
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_ToolBar = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiLoadResults = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveResults = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.bbiExportToHTML = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButton_ImportFromExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLayout = new DevExpress.XtraBars.BarButtonItem();
            this.m_Create_ButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.bbiRemove = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnRemoveAllRadios = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.m_Query_ButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.m_GridColumnLayoutButton = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.m_OpenRadioBrowserMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.m_OpenRadioQuery = new DevExpress.XtraBars.BarButtonItem();
            this.m_StatusBar = new DevExpress.XtraBars.Bar();
            this.bbiVisible = new DevExpress.XtraBars.BarStaticItem();
            this.bbiTotal = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.bbiQuery = new DevExpress.XtraBars.BarButtonItem();
            this.bbiQueryButton = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddRadio = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_ClearMarked = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_ClearNonMarked = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_CheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnTest = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.m_OpenRadioQueryMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.m_GridBlending = new DevExpress.XtraGrid.Blending.XtraGridBlending();
            this.m_ProgressUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_PrintingSystem = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PopupGridMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PrintingSystem)).BeginInit();
            this.SuspendLayout();
            // 
            // m_RadioBrowserGrid
            // 
            this.m_RadioBrowserGrid.AccessibleDescription = "";
            this.m_RadioBrowserGrid.AllowDrop = true;
            this.m_RadioBrowserGrid.BackgroundImage = global::LibRadioControls.Properties.Resources.Blank2x2;
            this.m_RadioBrowserGrid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_RadioBrowserGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.m_RadioBrowserGrid.EmbeddedNavigator.Name = "";
            this.m_RadioBrowserGrid.Location = new System.Drawing.Point(0, 60);
            this.m_RadioBrowserGrid.MainView = this.m_MainGridView;
            this.m_RadioBrowserGrid.Name = "m_RadioBrowserGrid";
            this.m_RadioBrowserGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_ProgressBar,
            this.m_CheckEdit,
            this.m_RadioColor});
            this.m_RadioBrowserGrid.Size = new System.Drawing.Size(667, 327);
            this.m_RadioBrowserGrid.TabIndex = 0;
            this.m_RadioBrowserGrid.TabStop = false;
            this.m_RadioBrowserGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_MainGridView});
            this.m_RadioBrowserGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.browserGrid_DragDrop);
            this.m_RadioBrowserGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.browserGrid_DragEnter);
            this.m_RadioBrowserGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseMove);
            this.m_RadioBrowserGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseDown);
            this.m_RadioBrowserGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.browserGrid_MouseClick);
            this.m_RadioBrowserGrid.Enter += new System.EventHandler(this.browserGrid_Enter);
            this.m_RadioBrowserGrid.Leave += new System.EventHandler(this.m_RadioBrowserGrid_Leave);
            // 
            // m_MainGridView
            // 
            this.m_MainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.m_MainGridView.GridControl = this.m_RadioBrowserGrid;
            this.m_MainGridView.IndicatorWidth = 72;
            this.m_MainGridView.Name = "m_MainGridView";
            this.m_MainGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.m_MainGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.m_MainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_MainGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.m_MainGridView.OptionsNavigation.EnterMoveNextColumn = true;
            this.m_MainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_MainGridView.OptionsSelection.MultiSelect = true;
            this.m_MainGridView.OptionsView.ColumnAutoWidth = false;
            this.m_MainGridView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.m_MainGridView.OptionsView.ShowGroupPanel = false;
            this.m_MainGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.m_MainGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnCustomUnboundColumnData);
            this.m_MainGridView.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            this.m_MainGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.OnCustomDrawRowIndicator);
            this.m_MainGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseMove);
            this.m_MainGridView.ShownEditor += new System.EventHandler(this.OnShownEditor);
            this.m_MainGridView.RowCountChanged += new System.EventHandler(this.viewBrowser_RowCountChanged);
            this.m_MainGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseDown);
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.AllowFocused = false;
            this.m_ProgressBar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ProgressBar.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.m_ProgressBar.ShowTitle = true;
            // 
            // m_CheckEdit
            // 
            this.m_CheckEdit.AutoHeight = false;
            this.m_CheckEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_CheckEdit.Caption = "√";
            this.m_CheckEdit.Name = "m_CheckEdit";
            this.m_CheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.m_CheckEdit.ValueChecked = ((object)(1));
            this.m_CheckEdit.ValueUnchecked = ((object)(0));
            // 
            // m_RadioColor
            // 
            this.m_RadioColor.AutoHeight = false;
            this.m_RadioColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_RadioColor.Name = "m_RadioColor";
            // 
            // m_PopupGridMenu
            // 
            this.m_PopupGridMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCalculate),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAbort),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPause),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiResume),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMakePriority),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCauseAndRecieve),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_pmenuCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_pmenuPaste)});
            this.m_PopupGridMenu.Manager = this.m_BarManager;
            this.m_PopupGridMenu.Name = "m_PopupGridMenu";
            // 
            // bbiCalculate
            // 
            this.bbiCalculate.Caption = "(Re)calcutate";
            this.bbiCalculate.Id = 15;
            this.bbiCalculate.Name = "bbiCalculate";
            this.bbiCalculate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCalculate_ItemClick);
            // 
            // bbiAbort
            // 
            this.bbiAbort.Caption = "Abort Calcuate";
            this.bbiAbort.Id = 16;
            this.bbiAbort.Name = "bbiAbort";
            this.bbiAbort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAbort_ItemClick);
            // 
            // bbiPause
            // 
            this.bbiPause.Caption = "Pause";
            this.bbiPause.Id = 17;
            this.bbiPause.Name = "bbiPause";
            this.bbiPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPause_ItemClick);
            // 
            // bbiResume
            // 
            this.bbiResume.Caption = "Resume";
            this.bbiResume.Id = 18;
            this.bbiResume.Name = "bbiResume";
            this.bbiResume.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiResume_ItemClick);
            // 
            // bbiMakePriority
            // 
            this.bbiMakePriority.Caption = "Increase Priority";
            this.bbiMakePriority.Id = 19;
            this.bbiMakePriority.Name = "bbiMakePriority";
            this.bbiMakePriority.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMakePriority_ItemClick);
            // 
            // bbiCauseAndRecieve
            // 
            this.bbiCauseAndRecieve.Caption = "Cause && Recieve";
            this.bbiCauseAndRecieve.Id = 20;
            this.bbiCauseAndRecieve.Name = "bbiCauseAndRecieve";
            // 
            // m_pmenuCopy
            // 
            this.m_pmenuCopy.Caption = "Copy";
            this.m_pmenuCopy.Id = 37;
            this.m_pmenuCopy.Name = "m_pmenuCopy";
            this.m_pmenuCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPopupMenuCopy);
            // 
            // m_pmenuPaste
            // 
            this.m_pmenuPaste.Caption = "Paste";
            this.m_pmenuPaste.Id = 38;
            this.m_pmenuPaste.Name = "m_pmenuPaste";
            this.m_pmenuPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPopupMenuPaste);
            // 
            // m_BarManager
            // 
            this.m_BarManager.AllowCustomization = false;
            this.m_BarManager.AllowMoveBarOnToolbar = false;
            this.m_BarManager.AllowQuickCustomization = false;
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_ToolBar,
            this.m_StatusBar});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Images = this.m_ImageList;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiQuery,
            this.bbiQueryButton,
            this.bbiAddRadio,
            this.bbiSaveResults,
            this.bbiLoadResults,
            this.bbiRemove,
            this.bbiLayout,
            this.barSubItem1,
            this.bbiExportToHTML,
            this.bbiExportToExcel,
            this.bbiVisible,
            this.bbiTotal,
            this.bbiCalculate,
            this.bbiAbort,
            this.bbiPause,
            this.bbiResume,
            this.bbiMakePriority,
            this.bbiCauseAndRecieve,
            this.barSubItem2,
            this.barSubItem3,
            this.barButtonItem1,
            this.barSubItem4,
            this.m_MenuItem_ClearMarked,
            this.m_MenuItem_ClearNonMarked,
            this.m_MenuItem_CheckAll,
            this.m_GridColumnLayoutButton,
            this.barSubItem5,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.m_MenuItem_Print,
            this.m_btnRemoveAllRadios,
            this.m_btnTest,
            this.m_pmenuCopy,
            this.m_pmenuPaste,
            this.barButtonItem6,
            this.barSubItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.m_MenuButton_ImportFromExcel,
            this.barSubItem7,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem9,
            this.m_Query_ButtonItem,
            this.m_Create_ButtonItem,
            this.barSubItem8,
            this.m_OpenRadioBrowserMenuItem,
            this.m_OpenRadioQueryMenuItem,
            this.m_OpenRadioQuery});
            this.m_BarManager.MaxItemId = 57;
            this.m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.m_BarManager.ShowFullMenus = true;
            this.m_BarManager.StatusBar = this.m_StatusBar;
            // 
            // m_ToolBar
            // 
            this.m_ToolBar.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.m_ToolBar.Appearance.Options.UseForeColor = true;
            this.m_ToolBar.BarName = "Custom 2";
            this.m_ToolBar.DockCol = 0;
            this.m_ToolBar.DockRow = 0;
            this.m_ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_Create_ButtonItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem5, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem8, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_Query_ButtonItem, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem4, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuItem_Print, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem9, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_GridColumnLayoutButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
            this.m_ToolBar.OptionsBar.AllowQuickCustomization = false;
            this.m_ToolBar.OptionsBar.DrawDragBorder = false;
            this.m_ToolBar.OptionsBar.MultiLine = true;
            this.m_ToolBar.OptionsBar.RotateWhenVertical = false;
            this.m_ToolBar.OptionsBar.UseWholeRow = true;
            this.m_ToolBar.Text = "Command Bar RB";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "File";
            this.barSubItem2.Hint = "Save or Retrieve RadioTransmitter Project";
            this.barSubItem2.Id = 21;
            this.barSubItem2.ImageIndex = 12;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLoadResults),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveResults),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLayout, true)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // bbiLoadResults
            // 
            this.bbiLoadResults.Caption = "Open...";
            this.bbiLoadResults.Hint = "Open Saved Radio List";
            this.bbiLoadResults.Id = 4;
            this.bbiLoadResults.ImageIndex = 4;
            this.bbiLoadResults.Name = "bbiLoadResults";
            this.bbiLoadResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLoadResults_ItemClick);
            // 
            // bbiSaveResults
            // 
            this.bbiSaveResults.Caption = "Save &As...";
            this.bbiSaveResults.Hint = "Save Radio List";
            this.bbiSaveResults.Id = 3;
            this.bbiSaveResults.ImageIndex = 3;
            this.bbiSaveResults.Name = "bbiSaveResults";
            this.bbiSaveResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveResults_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Export Grid Data";
            this.barSubItem1.Hint = "Export Radios";
            this.barSubItem1.Id = 10;
            this.barSubItem1.ImageIndex = 6;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportToHTML),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportToExcel)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // bbiExportToHTML
            // 
            this.bbiExportToHTML.Caption = "To HTML...";
            this.bbiExportToHTML.Hint = "Save Radio List as HTML File";
            this.bbiExportToHTML.Id = 11;
            this.bbiExportToHTML.Name = "bbiExportToHTML";
            this.bbiExportToHTML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportToHTML_ItemClick);
            // 
            // bbiExportToExcel
            // 
            this.bbiExportToExcel.Caption = "To Excel...";
            this.bbiExportToExcel.Hint = "Save Radio List as Spread Sheet";
            this.bbiExportToExcel.Id = 12;
            this.bbiExportToExcel.Name = "bbiExportToExcel";
            this.bbiExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportToExcel_ItemClick);
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "Import Radio Data";
            this.barSubItem6.Id = 40;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_ImportFromExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // m_MenuButton_ImportFromExcel
            // 
            this.m_MenuButton_ImportFromExcel.Caption = "From Excel";
            this.m_MenuButton_ImportFromExcel.Id = 43;
            this.m_MenuButton_ImportFromExcel.Name = "m_MenuButton_ImportFromExcel";
            this.m_MenuButton_ImportFromExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportFromExcel);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "From XML ";
            this.barButtonItem8.Id = 42;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "From Pipe Delimited Text";
            this.barButtonItem7.Id = 41;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barSubItem7
            // 
            this.barSubItem7.Caption = "Export Radio Data";
            this.barSubItem7.Id = 45;
            this.barSubItem7.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10)});
            this.barSubItem7.Name = "barSubItem7";
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "To Excel";
            this.barButtonItem12.Id = 48;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "To XML ";
            this.barButtonItem11.Id = 47;
            this.barButtonItem11.Name = "barButtonItem11";
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "To Pipe Delimited Text";
            this.barButtonItem10.Id = 46;
            this.barButtonItem10.Name = "barButtonItem10";
            // 
            // bbiLayout
            // 
            this.bbiLayout.Caption = "Save Column Layout";
            this.bbiLayout.Hint = "Save the current Layout as Default";
            this.bbiLayout.Id = 8;
            this.bbiLayout.ImageIndex = 7;
            this.bbiLayout.Name = "bbiLayout";
            this.bbiLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLayout_ItemClick);
            // 
            // m_Create_ButtonItem
            // 
            this.m_Create_ButtonItem.Caption = "Create";
            this.m_Create_ButtonItem.Glyph = global::LibRadioControls.Properties.Resources.Plus16x16;
            this.m_Create_ButtonItem.Id = 52;
            this.m_Create_ButtonItem.Name = "m_Create_ButtonItem";
            this.m_Create_ButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_Create_ButtonItem_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Remove";
            this.barSubItem5.Description = "Remove Selected or Unselected Transmitters";
            this.barSubItem5.Hint = "Remove Selected or Unselected Transmitters";
            this.barSubItem5.Id = 29;
            this.barSubItem5.ImageIndex = 2;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiRemove, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnRemoveAllRadios),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // bbiRemove
            // 
            this.bbiRemove.Caption = "Remove Selected Transmitters";
            this.bbiRemove.Hint = "Remove the highlighted Radio Transmitter";
            this.bbiRemove.Id = 6;
            this.bbiRemove.Name = "bbiRemove";
            this.bbiRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRemove_ItemClick);
            // 
            // m_btnRemoveAllRadios
            // 
            this.m_btnRemoveAllRadios.Caption = "Remove All Transmitters";
            this.m_btnRemoveAllRadios.Id = 35;
            this.m_btnRemoveAllRadios.Name = "m_btnRemoveAllRadios";
            this.m_btnRemoveAllRadios.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnRemoveAllRadios_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Keep Only Selected Transmitters";
            this.barButtonItem3.Id = 31;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // m_Query_ButtonItem
            // 
            this.m_Query_ButtonItem.Caption = "Query";
            this.m_Query_ButtonItem.Glyph = global::LibRadioControls.Properties.Resources.ComStudyTower;
            this.m_Query_ButtonItem.Id = 51;
            this.m_Query_ButtonItem.Name = "m_Query_ButtonItem";
            this.m_Query_ButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Choose";
            this.barSubItem4.Hint = "Choose From Listed Radio Transmitters for Calculations";
            this.barSubItem4.Id = 24;
            this.barSubItem4.ImageIndex = 15;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5)});
            this.barSubItem4.Name = "barSubItem4";
            toolTipTitleItem1.Text = "Remove";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Remove Radio Transmitter(l_Saturation) from Radio Browser";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.barSubItem4.SuperTip = superToolTip1;
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Check All";
            this.barButtonItem4.Hint = "Include All Transmitters For Calculations";
            this.barButtonItem4.Id = 32;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_CheckAll_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Uncheck All";
            this.barButtonItem5.Hint = "Clear Transmitter Selections for Calculation";
            this.barButtonItem5.Id = 33;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_ClearALL_ItemClick);
            // 
            // m_MenuItem_Print
            // 
            this.m_MenuItem_Print.Caption = "Print";
            this.m_MenuItem_Print.Id = 34;
            this.m_MenuItem_Print.ImageIndex = 17;
            this.m_MenuItem_Print.Name = "m_MenuItem_Print";
            this.m_MenuItem_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_Print_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Toggle Radio Workspace";
            this.barButtonItem9.Glyph = global::LibRadioControls.Properties.Resources.Refresh16x16;
            this.barButtonItem9.Id = 50;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // m_GridColumnLayoutButton
            // 
            this.m_GridColumnLayoutButton.Caption = "Columns";
            this.m_GridColumnLayoutButton.Description = "GridColumnLayout";
            this.m_GridColumnLayoutButton.Hint = "Customize Radio Transmitter List layout";
            this.m_GridColumnLayoutButton.Id = 28;
            this.m_GridColumnLayoutButton.ImageIndex = 13;
            this.m_GridColumnLayoutButton.Name = "m_GridColumnLayoutButton";
            this.m_GridColumnLayoutButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_GridColumnLayoutButton_ItemClick);
            // 
            // barSubItem8
            // 
            this.barSubItem8.Caption = "Query";
            this.barSubItem8.Glyph = global::LibRadioControls.Properties.Resources.Find16x16;
            this.barSubItem8.Id = 53;
            this.barSubItem8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_OpenRadioBrowserMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_OpenRadioQuery)});
            this.barSubItem8.Name = "barSubItem8";
            // 
            // m_OpenRadioBrowserMenuItem
            // 
            this.m_OpenRadioBrowserMenuItem.Caption = "Open Radio Browser...";
            this.m_OpenRadioBrowserMenuItem.Id = 54;
            this.m_OpenRadioBrowserMenuItem.Name = "m_OpenRadioBrowserMenuItem";
            this.m_OpenRadioBrowserMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_OpenRadioBrowserMenuItem_ItemClick);
            // 
            // m_OpenRadioQuery
            // 
            this.m_OpenRadioQuery.Caption = "Open Radio Query Window...";
            this.m_OpenRadioQuery.Id = 56;
            this.m_OpenRadioQuery.Name = "m_OpenRadioQuery";
            this.m_OpenRadioQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_OpenRadioQuery_ItemClick);
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.BarName = "Status Bar";
            this.m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_StatusBar.DockCol = 0;
            this.m_StatusBar.DockRow = 0;
            this.m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.bbiVisible, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTotal)});
            this.m_StatusBar.OptionsBar.AllowQuickCustomization = false;
            this.m_StatusBar.OptionsBar.DrawDragBorder = false;
            this.m_StatusBar.OptionsBar.UseWholeRow = true;
            this.m_StatusBar.Text = "Statusbar";
            // 
            // bbiVisible
            // 
            this.bbiVisible.Caption = "Visible Records:";
            this.bbiVisible.Id = 13;
            this.bbiVisible.Name = "bbiVisible";
            this.bbiVisible.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiTotal
            // 
            this.bbiTotal.Caption = "Total Records:";
            this.bbiTotal.Id = 14;
            this.bbiTotal.Name = "bbiTotal";
            this.bbiTotal.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "QueryRadio16x16_5.png");
            this.m_ImageList.Images.SetKeyName(1, "Plus16x16.png");
            this.m_ImageList.Images.SetKeyName(2, "Minus16x16.png");
            this.m_ImageList.Images.SetKeyName(3, "Save16x16.png");
            this.m_ImageList.Images.SetKeyName(4, "Open16x16.png");
            this.m_ImageList.Images.SetKeyName(5, "Clear16x16.png");
            this.m_ImageList.Images.SetKeyName(6, "Export16x16.png");
            this.m_ImageList.Images.SetKeyName(7, "SaveDefaultLayout16x16.png");
            this.m_ImageList.Images.SetKeyName(8, "Find16x16.png");
            this.m_ImageList.Images.SetKeyName(9, "File16x16.png");
            this.m_ImageList.Images.SetKeyName(10, "BlueCross16x16A.png");
            this.m_ImageList.Images.SetKeyName(11, "Filemenu16x16.png");
            this.m_ImageList.Images.SetKeyName(12, "FileAndClipboardMenu16x16.png");
            this.m_ImageList.Images.SetKeyName(13, "GridColumnLayout16x16.png");
            this.m_ImageList.Images.SetKeyName(14, "");
            this.m_ImageList.Images.SetKeyName(15, "BlueCheckMark16x16B.png");
            this.m_ImageList.Images.SetKeyName(16, "CheckBox.PNG");
            this.m_ImageList.Images.SetKeyName(17, "Print16x16.png");
            // 
            // bbiQuery
            // 
            this.bbiQuery.Caption = "Query FCC";
            this.bbiQuery.Id = 0;
            this.bbiQuery.Name = "bbiQuery";
            this.bbiQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiQuery_ItemClick);
            // 
            // bbiQueryButton
            // 
            this.bbiQueryButton.Caption = "Query";
            this.bbiQueryButton.Hint = "List Existing Radio Transmitters Based Upon Custom Criteria";
            this.bbiQueryButton.Id = 1;
            this.bbiQueryButton.ImageIndex = 8;
            this.bbiQueryButton.Name = "bbiQueryButton";
            this.bbiQueryButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiQueryButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiQuery_ItemClick);
            // 
            // bbiAddRadio
            // 
            this.bbiAddRadio.Caption = "Create";
            this.bbiAddRadio.Hint = "Create Radio Transmitter and Add to List";
            this.bbiAddRadio.Id = 2;
            this.bbiAddRadio.ImageIndex = 1;
            this.bbiAddRadio.Name = "bbiAddRadio";
            this.bbiAddRadio.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddRadio_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Test";
            this.barSubItem3.Id = 22;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 23;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // m_MenuItem_ClearMarked
            // 
            this.m_MenuItem_ClearMarked.Caption = "Uncheck All";
            this.m_MenuItem_ClearMarked.Hint = "ChooseTransmitters to be Included in Calculation";
            this.m_MenuItem_ClearMarked.Id = 25;
            this.m_MenuItem_ClearMarked.Name = "m_MenuItem_ClearMarked";
            toolTipTitleItem2.Text = "Remove";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Remove Checkedv  Radio Tramsnitters";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.m_MenuItem_ClearMarked.SuperTip = superToolTip2;
            // 
            // m_MenuItem_ClearNonMarked
            // 
            this.m_MenuItem_ClearNonMarked.Caption = "Clear Unchecked";
            this.m_MenuItem_ClearNonMarked.Description = "Remove all Unchecked v Radio Tramsnitters";
            this.m_MenuItem_ClearNonMarked.Id = 26;
            this.m_MenuItem_ClearNonMarked.Name = "m_MenuItem_ClearNonMarked";
            toolTipTitleItem3.Text = "Remove";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Remove all Unchecked? Radio Tramsnitters";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.m_MenuItem_ClearNonMarked.SuperTip = superToolTip3;
            // 
            // m_MenuItem_CheckAll
            // 
            this.m_MenuItem_CheckAll.Caption = "Check All";
            this.m_MenuItem_CheckAll.Description = "Include All Transmitters in Calculations";
            this.m_MenuItem_CheckAll.Id = 27;
            this.m_MenuItem_CheckAll.Name = "m_MenuItem_CheckAll";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Remove Selected Transmitters";
            this.barButtonItem2.Id = 30;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // m_btnTest
            // 
            this.m_btnTest.Caption = "Query";
            this.m_btnTest.Id = 36;
            this.m_btnTest.ImageIndex = 8;
            this.m_btnTest.Name = "m_btnTest";
            this.m_btnTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnTest_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 39;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // m_OpenRadioQueryMenuItem
            // 
            this.m_OpenRadioQueryMenuItem.Caption = "Open Radio Query...";
            this.m_OpenRadioQueryMenuItem.Id = 55;
            this.m_OpenRadioQueryMenuItem.Name = "m_OpenRadioQueryMenuItem";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // m_GridBlending
            // 
            this.m_GridBlending.AlphaStyles.AddReplace("OddRow", 0);
            this.m_GridBlending.AlphaStyles.AddReplace("EvenRow", 0xE1);
            this.m_GridBlending.AlphaStyles.AddReplace("Empty", 0xAC);
            this.m_GridBlending.GridControl = this.m_RadioBrowserGrid;
            // 
            // m_ProgressUpdateTimer
            // 
            this.m_ProgressUpdateTimer.Interval = 500;
            this.m_ProgressUpdateTimer.Tick += new System.EventHandler(this.m_ProgressUpdateTimer_Tick);
            // 
            // RadioWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_RadioBrowserGrid);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.m_PrintingSystem.ContinuousPageNumbering = true;
            this.Name = "RadioWorkspace";
            this.Size = new System.Drawing.Size(667, 410);
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PopupGridMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PrintingSystem)).EndInit();
            this.ResumeLayout(false);
        }
#endregion
    }
}
