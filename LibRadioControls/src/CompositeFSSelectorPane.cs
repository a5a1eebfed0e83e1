/*
 * Lets the user pick a field strength combiner method from a fixed list shown in a list box. The
 * constructor builds the designer controls first, then fills the list and binds it to the list
 * box. Clicking Add copies the highlighted entry into SelectedFSCombinerInfo and closes the
 * hosting container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LibPropagation;

namespace LibRadioControls
{
    public partial class CompositeFSSelectorPane : XtraUserControl
    {
        private List<FSCombinerInfo> m_FSCombinerMethodsList;
        private FSCombinerInfo m_SelectedFSCombinerInfo;

        #region Public Properties
        public FSCombinerInfo SelectedFSCombinerInfo
        {
            get
            {
                return m_SelectedFSCombinerInfo;
            }
            set
            {
                if ((m_FSCombinerMethodsList != null)
                    && (m_FSCombinerMethodsList.Count>0))
                {
                    // IndexOf matches by Equals, so a value not in the list gives -1, and the
                    // field still stores that value.
                    m_FSCombinerMethodListBox.SelectedIndex = m_FSCombinerMethodsList.IndexOf(value);
                    m_SelectedFSCombinerInfo = value;
                }
            }
        }
        
        #endregion

        public CompositeFSSelectorPane()
        {
            InitializeComponent();

            // This call must follow InitializeComponent, because Initialize binds to the list box
            // that InitializeComponent creates.
            Initialize();
        }

        private void Initialize()
        {
            if (m_FSCombinerMethodsList == null)
                m_FSCombinerMethodsList = new List<FSCombinerInfo>();

            m_FSCombinerMethodsList.Add(new FSCombinerInfo("Max FS", "MaxFS"));
            m_FSCombinerMethodsList.Add(new FSCombinerInfo("Min FS", "MinFS"));
            m_FSCombinerMethodsList.Add(new FSCombinerInfo("Diff FS", "DiffFS"));

            m_FSCombinerMethodListBox.BeginUpdate();
            // Each row shows its entry's Name property.
            m_FSCombinerMethodListBox.DisplayMember = "Name";
            m_FSCombinerMethodListBox.DataSource = m_FSCombinerMethodsList;
            m_FSCombinerMethodListBox.EndUpdate();
        }


        void HidePopup()
        {
            // A popup container is closed through its own HidePopup, and any other parent is
            // simply hidden.
            if (this.Parent is DevExpress.XtraBars.PopupControlContainer)
                ((DevExpress.XtraBars.PopupControlContainer)this.Parent).HidePopup();
            else
                this.Parent.Hide();
        }

        private void m_OKButton_Click(object sender, EventArgs e)
        {
            // The as cast yields null for any value that is not an FSCombinerInfo.
            m_SelectedFSCombinerInfo = m_FSCombinerMethodListBox.SelectedValue as FSCombinerInfo;
            HidePopup();
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            m_SelectedFSCombinerInfo = null;
            HidePopup();
        }


    }
}
