/*
 * Lets the user edit a list of contour descriptors in a grid and run contour calculations on them.
 * Setup binds the grid to the study defaults' contour collection, and every later edit works on
 * that same list: adding through the defaults, deleting selected rows, appending descriptors read
 * from a binary file, and writing the whole list back to one. AppendData and saving read the
 * grid's data source as a List<IContourDescriptor>, so they depend on Setup having bound one
 * first. Calculation is handed to a PropagationMatrixCalculator that is found by name. Its
 * completion and progress events are routed back onto the UI thread before any controls are
 * touched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using LibCore;
using LibCore.Data;
using LibPropagation;
using LibRadioControls.Propagation;
using LibCore.Helpers;
using DevExpress.XtraGrid;
using LibSharedHelpers;
using DevExpress.XtraBars;

namespace LibRadioControls
{
    public partial class PropagationContourDesigner : XtraUserControl
    {
        public Band m_Band = null;
        MacroPropagationStudy m_MacroPropagationStudy;
        /// <summary>
        /// Stays null until the Calculate button looks it up, and the completion handler relies on
        /// that lookup having run.
        /// </summary>
        PropagationMatrixCalculator m_PropagationMatrixCalculator;

        TaskItem m_TaskItem;


        public PropagationContourDesigner()
        {
            InitializeComponent();
            Initialize();
        }

        void Initialize()
        {
            // Runs from the constructor after InitializeComponent, because both controls must
            // already exist.
            m_PropagationContoursGrid.ContourDescriptorEditor = m_ContourDescriptorEditor;
        }

        /// <summary>
        /// The study is stored even when it is null. A null study or null defaults returns early,
        /// which leaves both the grid binding and the split orientation unchanged.
        /// </summary>
        public void Setup(MacroPropagationStudy a_MacroPropagationStudy, bool a_HorizontalSplitControlOrientation)
        {
            m_MacroPropagationStudy = a_MacroPropagationStudy;

            if (m_MacroPropagationStudy == null)
                return;

            if (m_MacroPropagationStudy.PropagationStudyDefaults == null)
                return;

            m_PropagationContoursGrid.GridControl.DataSource = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultContourDescriptions.CollectionList;
            m_SplitContainerControl.Horizontal = a_HorizontalSplitControlOrientation;

        }

        public void Setup(MacroPropagationStudy a_MacroPropagationStudy, bool a_HorizontalSplitControlOrientation, bool a_ShowCalculatePanel)
        {
            // Set before delegating, so the panel visibility applies even when the other overload
            // returns early.
            m_CalculatePanelControl.Visible = a_ShowCalculatePanel;
            Setup(a_MacroPropagationStudy, a_HorizontalSplitControlOrientation);
        }

        void RemoveSelectedRows()
        {
            GridView GridView = m_PropagationContoursGrid.GridView;
            if (GridView == null)
                return;

            // Deleting shifts the later rows up, so the remembered handle now points at the row
            // that followed. For example, deleting focused row 2 of 5 leaves 4 rows and selects
            // the former row 3.
            int l_FocusedRowHanlde = GridView.FocusedRowHandle;
            GridView.DeleteSelectedRows();
            if (GridView.RowCount > 0)
                GridView.SelectRow(l_FocusedRowHanlde);
        }

        private void m_AddContourButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The grid shows the defaults' collection, so refreshing is enough to display the new
            // descriptor. This requires Setup to have bound a study that has defaults.
            m_MacroPropagationStudy.PropagationStudyDefaults.CreateNewDefaultContourDescriptor("FCC");
            m_PropagationContoursGrid.GridControl.RefreshDataSource();
        }

        private void m_RemoveSelectedContours_ItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveSelectedRows();
        }

        private void Open_BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LoadFromFile();
        }

        void LoadFromFile()
        {
            string l_LastOpenedFullFileName = AppSettings.Get("ContourStudy.LastOpenedFullFileName", string.Empty);
            // Offers the extension of the last opened file first. For example, a last file
            // "contours.abc" produces the filter "Radio Contour
            // Files(*.abc)|*.abc|(*.rcs)|*.rcs|All files (*.*)|*.*". With no remembered file, the
            // filter starts at "(*.rcs)".
            string l_DefaultExtension = Path.GetExtension(l_LastOpenedFullFileName);
            string l_Filter = "Radio Contour Files";
            if (!string.IsNullOrEmpty(l_DefaultExtension))
                l_Filter += "(*" + l_DefaultExtension + ")|*" + l_DefaultExtension + "|";

            l_Filter += "(*.rcs)|*.rcs|All files (*.*)|*.*";

            string  l_FullFileName = FileHelper.SelectFileName_Open(
                    l_LastOpenedFullFileName,
                    "Select Radio Contours to Load",
                    l_DefaultExtension,
                    l_Filter);

            if (!string.IsNullOrEmpty(l_FullFileName))
            {
                // The path is remembered only when the user actually picks a file.
                AppSettings.Set(AppSettingsTypeEnum.User, "ContourStudy.LastOpenedFullFileName", l_FullFileName);
                LoadFromFile(l_FullFileName);
            }
        }

        void LoadFromFile(string a_FullFileName)
        {
            // A missing file or a read failure is logged and not rethrown. The using block closes
            // the stream in either case.
            try
            {
                using (System.IO.FileStream l_Stream = new System.IO.FileStream(a_FullFileName, System.IO.FileMode.Open))
                {
                    if (l_Stream == null)
                    {
                        Log.Error("Cannot open Contour File" + a_FullFileName);
                    }

                    List<IContourDescriptor> l_ContourDescriptorList = LoadContoursFromSteam(l_Stream);
                    AppendData(l_ContourDescriptorList);
                }
            }
            catch (Exception)
            {
                Log.Error("An Error Occured While Loading " + a_FullFileName);
            }
        }

        List<IContourDescriptor> LoadContoursFromSteam(Stream a_Stream)
        {
            List<IContourDescriptor> l_ContourDescriptorList = null;
            try
            {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                // Type names in the stream are resolved through SerializationTypesBinder.
                l_BinaryFormatter.Binder = new SerializationTypesBinder();
                l_ContourDescriptorList = l_BinaryFormatter.Deserialize(a_Stream) as List<IContourDescriptor>;
            }
            catch 
            {
            }

            // Null when deserialization fails or the stream does not hold a
            // List<IContourDescriptor>. AppendData then treats it as nothing to load.
            return l_ContourDescriptorList;
        }

        public void  AppendData(List<IContourDescriptor> a_ContourDescriptorList) 
        {
            GridControl GridControl = m_PropagationContoursGrid.GridControl;
            // Null or empty input returns before the grid is touched.
            if (a_ContourDescriptorList == null || a_ContourDescriptorList.Count == 0)
            {
                return;
            }

            List<IContourDescriptor> l_DataSource = GridControl.DataSource as List<IContourDescriptor>;
            foreach (IContourDescriptor l_IContourDescriptor in a_ContourDescriptorList)
                l_DataSource.Add(l_IContourDescriptor);

            GridControl.RefreshDataSource();
        }

        void FindPropagationMatrixCalculator()
        {
            Control l_Form = FindForm();
            // Null if no control of that name and type is found. When the control has no form, the
            // field keeps its previous value.
            if (l_Form != null)
                m_PropagationMatrixCalculator = m_ControlHelpersControl.FindControlEx("m_PropagationMatrixCalculator") as PropagationMatrixCalculator;
        }

        private void Save_BarButtonItem_ItemClick(object sender, ItemClickEventArgs args)
        {
            string l_FileName = null;
            try
            {
                SaveFileDialog l_SaveFileDialog = new SaveFileDialog();
                l_SaveFileDialog.Filter = "Radio Contour Files (*.rcs)|*.rcs|All files (*.*)|*.*";
                DialogResult l_DialogResult = l_SaveFileDialog.ShowDialog();
                if (l_DialogResult == DialogResult.OK)
                {
                    l_FileName = l_SaveFileDialog.FileName;
                    if (File.Exists(l_FileName))
                    {
                        // Deleting first lets FileMode.CreateNew succeed when the user chose to
                        // overwrite an existing file.
                        File.Delete(l_FileName);
                    }
                    using (FileStream l_Stream = new FileStream(l_FileName, FileMode.CreateNew))
                    {
                        GridControl l_GridControl = m_PropagationContoursGrid.GridControl;

                        List<IContourDescriptor> l_ContourList = l_GridControl.DataSource as List<IContourDescriptor>;
                        SaveContoursToStream(l_Stream, l_ContourList);
                    }
                }
            }
            catch (Exception e)
            {
                // Also catches serializer errors rethrown by SaveContoursToStream. The file name
                // is null if the failure happened before a file was chosen.
                MessageBox.Show("SolraLia was unable to save " + l_FileName + "\n\r" + e.Message);
            }

        }

        void SaveContoursToStream(Stream a_Stream, List<IContourDescriptor> a_ContourList)
        {
            try
            {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                // Writes the list as a single object graph, which is the shape
                // LoadContoursFromSteam expects to read back.
                l_BinaryFormatter.Serialize(a_Stream, a_ContourList);
            }
            catch
            {
                // Rethrows with the original stack so the save handler can report the error.
                throw;
            }
        }

        private void m_CalculateContoursButton_Click(object sender, EventArgs e)
        {
            FindPropagationMatrixCalculator();
            // Assumes the lookup found the calculator.
            int l_HighlightedRadioCount = m_PropagationMatrixCalculator.RadioBrowser.GetHighlightedRadioCount;

            if (l_HighlightedRadioCount > 0)
            {
                // Handlers are attached before CalculateContours starts, so a completion raised
                // during that call is still received.
                m_PropagationMatrixCalculator.ContourCalculationCompletedEvent += OnContourCalculationCompletedEvent;
                m_PropagationMatrixCalculator.ContourCalculationProgessEvent += OnContourCalculationProgessEvent;
                DisplayUserMessage(string.Empty);

                // The completion handler hides this panel again.
                m_CancelCalculationsPanel.Visible = true;
                m_PropagationMatrixCalculator.CalculateContours();
            }
            else
            {
                DisplayUserMessage("You must define at least one radio to calculate a contour");

            }

            // Lets pending UI messages run so the panel and message changes repaint before
            // returning.
            Application.DoEvents();
        }

        void OnContourCalculationCompletedEvent(object sender, EventArgs e)
        {
            if (sender == null )
                return;

            // The event may arrive on a non-UI thread. The handler re-invokes itself on the
            // control's thread, and any failure of Invoke is swallowed.
            if (InvokeRequired)
            {
                try
                {
                    this.Invoke(new EventHandler(OnContourCalculationCompletedEvent), new object[] { sender, e });
                }
                catch (Exception)
                {
                }
                return;
            }

            m_CancelCalculationsPanel.Visible = false;
            m_PropagationMatrixCalculator.UpdatePropagationAnalyzerControls();
            RefreshMap();

            Application.DoEvents();
        }

        void OnContourCalculationProgessEvent(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            if (InvokeRequired)
            {
                try
                {
                    // Invoke blocks the raising thread until the UI thread has run the handler.
                    this.Invoke(new EventHandler(OnContourCalculationProgessEvent), new object[] { sender, e });
                }
                catch (Exception)
                {
                }
                return;
            }
        }

        void RefreshMap()
        {
        }

        public void DisplayUserMessage(string a_Message)
        {
            // A null or empty message hides the bottom bar and clears the caption. Any other text
            // shows the bar with that text.
            if (a_Message != null && a_Message.Length > 0)
            {
                m_MenuBarBottom.Visible = true;
                m_MessageStaticText.Visibility = BarItemVisibility.Always;
                m_MessageStaticText.Caption = a_Message;
            }
            else
            {
                m_MenuBarBottom.Visible = false;
                m_MessageStaticText.Visibility = BarItemVisibility.Never;
                m_MessageStaticText.Caption = (string)null;
            }
        }
        private void m_PropagationContoursGrid_Leave(object sender, EventArgs e)
        {
            // Leaving the grid clears any pending message, such as the no-radio warning.
            DisplayUserMessage(string.Empty);
        }

        private void PropagationContourDesigner_Enter(object sender, EventArgs args)
        {
        }

        void UpdatePropagationControls()
        {
            // Found by type, not by name, and skipped when absent. The composite map is
            // recalculated before the designer is hidden and the object selector is shown.
            PropagationAnalyzerControl l_PropagationAnalyzerControl = m_ControlHelpersControl.FindControlEx(typeof(PropagationAnalyzerControl)) as PropagationAnalyzerControl;
            if (l_PropagationAnalyzerControl != null)
            {
                l_PropagationAnalyzerControl.RecalculateCompositeMap();
                l_PropagationAnalyzerControl.PropagationMatrixCalculatorDesigner.Hide();
                l_PropagationAnalyzerControl.GroupControlText = "Analyzed Radios";
                l_PropagationAnalyzerControl.PropagationObjectSelector.Show();
            }
        }

    }
}
