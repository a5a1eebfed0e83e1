/*
 * Lets the user pick a propagation matrix resolution from a fixed drop-down list and writes the
 * choice back to whatever it is editing. The list is built once in the constructor. A value comes
 * in by one of two routes: a data source object with a named property, read and written through
 * ObjectHelper, or EditObject holding a string or a PropagationMatrixResolution. Any change in the
 * drop-down raises EditValueChanged, which runs UpdateDataSource to push the displayed text back
 * to the data source. Two buttons load a default resolution into the drop-down or store the
 * current one as the default.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LibCore;
using LibCore.Helpers;
using LibControls;
using LibPropagation;
using LibPointCollections;
using LibSharedHelpers;
using System.Data;

namespace LibRadioControls
{
    public partial class ResolutionEditor : DevExpress.XtraEditors.XtraUserControl , LibControls.IObjectEditor
    {
        /// <summary>
        /// Object whose property is edited. When both it and the property name are set,
        /// UpdateDataSource writes here and ignores m_PropagationMatrixResolution.
        /// </summary>
        private object m_DataSource = null;
        private string m_ValueGetSetPropertyName;
        /// <summary>
        /// Holds either a string or a PropagationMatrixResolution assigned through EditObject. It
        /// is null until then, and again after an unsupported value.
        /// </summary>
        private object m_PropagationMatrixResolution = null;

        /// <summary>
        /// The setter repopulates at once, so the property name must already be set or the editor
        /// stays unchanged.
        /// </summary>
        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                PopulateUI();
            }
        }

        public string ValueGetSetPropertyName
        {
            get { return m_ValueGetSetPropertyName; }
            set { m_ValueGetSetPropertyName = value; }
        }

        
        public ResolutionEditor()
        {
            InitializeComponent();
            InitializeResolutionPullDownList();
        }

        public ResolutionEditor(string a_ValueGetSetPropertyName)
            :this ()
        {
            this.ValueGetSetPropertyName = a_ValueGetSetPropertyName;
        }

        /// <summary>
        /// The chained constructor sets the property name before DataSource, so PopulateUI can read
        /// the value.
        /// </summary>
        public ResolutionEditor(object a_DataSource, string a_ValueGetSetPropertyName)
            : this(a_ValueGetSetPropertyName)
        {
            DataSource = a_DataSource;
        }

        /// <summary>
        /// Both the display and value members are the ResolutionInSec column, so EditValue is the
        /// seconds label. Picking the row "6\"" gives EditValue "6\"", while the metre and
        /// point-grid columns only show in the popup.
        /// </summary>
        private void InitializeResolutionPullDownList()
        {
            System.Data.DataSet dsResolutions = new System.Data.DataSet();
            System.Data.DataTable tableResolutions = dsResolutions.Tables.Add("ResolutionTable");            

            dsResolutions.Tables["ResolutionTable"].Columns.Add("ResolutionInSec", typeof(string));
            dsResolutions.Tables["ResolutionTable"].Columns.Add("ResolutionInMeter", typeof(string));
            dsResolutions.Tables["ResolutionTable"].Columns.Add("SampleMatrixSize", typeof(string));

            // initialize the dataset
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "Auto", "  "  ,""});
            // "Auto", "High" and "Low" leave their metre and point-grid cells blank.
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "High","" ,""});
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "Low" ,"", "" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "1\""  , "   30 m", "  4000pt x 4000pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "2\""  , "   50 m", "  2000pt x 2000pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "3\""  , "  100 m", "  1000pt x 1000pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "6\""  , "  200 m", "    500pt x  500pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "9\""  , "  300 m", "    333pt x  333pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "12\"" , "  400 m", "    250pt x  250pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "15\"" , "  500 m", "    200pt x  200pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "18\"" , "  600 m", "    166pt x  166pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "21\"" , "  700 m", "    142pt x  142pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "24\"" , "  800 m", "    125pt x  125pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "30\"" , "  900 m", "    111pt x  111pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "60\"" , "  ~2 km", "     50pt x   50pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "120\"", "  ~4 km", "     25pt x   25pt" });
            dsResolutions.Tables["ResolutionTable"].Rows.Add(new object[] { "240\"", " ~8 km", "     10pt x   10pt" });

            this.m_ResolutionLookupEdit.Properties.BeginUpdate();
            this.m_ResolutionLookupEdit.Properties.DataSource = tableResolutions;
            this.m_ResolutionLookupEdit.Properties.DisplayMember = "ResolutionInSec";
            this.m_ResolutionLookupEdit.Properties.ValueMember = "ResolutionInSec";
            // Starts with an empty value so no row is selected until a value is introduced.
            this.m_ResolutionLookupEdit.EditValue = string.Empty;
            this.m_ResolutionLookupEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.m_ResolutionLookupEdit.Properties.EndUpdate();
        }

        public void PopulateUI()
        {
            if (this.m_ValueGetSetPropertyName != null && m_DataSource != null)
            {
                string l_ResolutionValue = null;
                object l_GetReturn = ObjectHelper.GetPropertyValue(m_DataSource, this.m_ValueGetSetPropertyName);

                // Any value that is not a string becomes null, which clears the selection.
                l_ResolutionValue = l_GetReturn as string;

                // Setting EditValue raises EditValueChanged when the value differs. That runs
                // UpdateDataSource, which writes the displayed text back to the same property.
                this.m_ResolutionLookupEdit.EditValue = l_ResolutionValue; 
            }           
        }

        public void UpdateDataSource()
        {
            if (this.m_ValueGetSetPropertyName != null && m_DataSource != null)
            {              
                    // Writes Text rather than EditValue. For rows in the table these match,
                    // because display and value share one column.
                    ObjectHelper.SetPropertyValue(m_DataSource, this.m_ValueGetSetPropertyName, this.m_ResolutionLookupEdit.Text);             
            }
            else if ( m_PropagationMatrixResolution != null )
            {
                // Only used when no data source and property name are bound.
                if( m_PropagationMatrixResolution is PropagationMatrixResolution )
                {
                    ((PropagationMatrixResolution)m_PropagationMatrixResolution).ResolutionString = this.m_ResolutionLookupEdit.Text;

                }else if (m_PropagationMatrixResolution is string)
                {
                    // Strings cannot be changed in place, so the field is replaced. A caller only
                    // sees the new value by reading EditObject again.
                    m_PropagationMatrixResolution = this.m_ResolutionLookupEdit.Text;
                }
            }
        }

        /// <summary>
        /// Sets the source and property name together before a single populate, avoiding the empty
        /// pass the DataSource setter would make.
        /// </summary>
        public void IntroduceResolution(object a_DataSource, string a_ValueGetSetPropertyName)
        {
            m_DataSource = a_DataSource;
            m_ValueGetSetPropertyName = a_ValueGetSetPropertyName;
            PopulateUI();
        }

        private void m_ResolutionLookupEdit_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDataSource(); 
        }
         

        #region IObjectEditor

        public object EditObject
        {
            get { return m_PropagationMatrixResolution; }

            set
            {
                if (value is string )
                {
                    // The field is assigned before EditValue because the change event runs
                    // UpdateDataSource, which reads this field.
                    m_PropagationMatrixResolution = value;
                    this.m_ResolutionLookupEdit.EditValue = (string)m_PropagationMatrixResolution;
                }
                else if (value is PropagationMatrixResolution)
                {
                    m_PropagationMatrixResolution = value as PropagationMatrixResolution;
                    this.m_ResolutionLookupEdit.EditValue = ((PropagationMatrixResolution)m_PropagationMatrixResolution).ResolutionString;

                }else
                {
                    // Unsupported or null values are logged and dropped. The drop-down keeps
                    // whatever it showed before.
                    Log.Error("Cannot Initialize the PropagationMatrixResolution Editor");
                    m_PropagationMatrixResolution = null;
                }
            }
        }
    

        #endregion


        /// <summary>
        /// Only changes the drop-down; the value reaches the edited object through
        /// EditValueChanged.
        /// </summary>
        private void m_GetDefaultResolution_Click(object sender, EventArgs e)
        {
            string l_DefaultResolution;

            // Get the current default resolution
            l_DefaultResolution = LibPropagation.DefaultPropagationObjectsManager.Instance.DefaultMatrixResolutionString;

            // Set the value in the DropDown Editor
            this.m_ResolutionLookupEdit.EditValue = l_DefaultResolution;
        }

        private void m_SetDefaultResolution_Click(object sender, EventArgs e)
        {
            // Stores null if EditValue is not a string, for example when nothing is selected.
            LibPropagation.PropagationMatrixResolution.DefaultResolutionString = this.m_ResolutionLookupEdit.EditValue as string;
            // The message reads the default back after it is assigned, so it shows what was
            // actually stored.
            MessageDialog.Show("The Default Matrix resolution is set to " + LibPropagation.PropagationMatrixResolution.DefaultResolutionString, "Default Resolution");

        }

      
    }
}
