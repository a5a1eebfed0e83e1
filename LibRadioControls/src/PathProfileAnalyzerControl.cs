/*
 * Hosts a path profile tree view and binds it to a macro propagation study, whose path profile
 * study is created if absent and tagged with this control's class name. Every toolbar handler here
 * forwards to the tree view control, which does the adding, loading, saving and removing of
 * profiles. Save writes the whole macro study either to the clipboard or to a file named by the
 * control's Text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using System.IO;

using LibPropagation;

using LibCore;
using LibCore.Data;

namespace LibRadioControls
{
    /// <summary>
    /// Summary description for Path Profile Analyzer Control.
    /// </summary>
    public partial class PathProfileAnalyzerControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Also holds the path profile study: the PathProfileStudy property reads and writes
        /// straight through this field, so it must be non-null before that property is used.
        /// </summary>
        private LibPropagation.MacroPropagationStudy m_MacroPropagationStudy;
        private LibControls.Maps.MapControl2D m_MapControl2D;

        Dictionary<PathProfile, PathProfileControl> m_ProfileControlsCollection = new Dictionary<PathProfile, PathProfileControl>(32);

        public PathProfileAnalyzerControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Initialize();
        }

        public PathProfileAnalyzerControl(LibPropagation.MacroPropagationStudy a_MacroPropagationStudy)
        {
            // Assigned before Initialize runs, because Initialize returns early while this field
            // is null; the parameterless constructor therefore leaves the tree view unbound.
            m_MacroPropagationStudy = a_MacroPropagationStudy;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Initialize();

            //Pass to Path Profile Controls
            m_PathProfileTreeViewControl.CreateSinglePathProfile();
        }

        #region OnExitsingTool

        #region Initialize
        private void Initialize()
        {
            // Setup is skipped entirely once a map control is set.
            if (m_MapControl2D != null)
            {
                return;
            }
          
            // Checked before the PathProfileStudy property is touched, since that property
            // dereferences this field.
            if (m_MacroPropagationStudy == null)
            {
                return;
            }

            if (PathProfileStudy == null)
            {
                PathProfileStudy = new PathProfileStudy();
            }

            PathProfileStudy.AssociatedUIEditorFullClassName = typeof(PathProfileAnalyzerControl).FullName;
            m_MacroPropagationStudy.AssociatedUIEditorFullClassName = typeof(PathProfileAnalyzerControl).FullName;

            // The tree view receives the study and m_PathProfilePanel, the panel that fills the
            // browser area beneath the tree view and its splitter.
            m_PathProfileTreeViewControl.Initialize(PathProfileStudy, m_PathProfilePanel);

            // Make sure display is OK and Updated!
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

        #region Save
        public void Save()
        {
            if (m_MacroPropagationStudy != null)
            {
                // A Text equal to SaveObjectToClipboard, compared case-sensitively, sends the
                // study to the clipboard; any other Text, empty included, is passed to SaveStudy
                // as the file name. Nothing is saved while no study is bound.
                string fileName = this.Text;
                //if it used by system
                if (string.Equals(fileName, "SaveObjectToClipboard"))
                {
                    m_MacroPropagationStudy.SaveToClipboard();
                }
                else
                {
                    m_MacroPropagationStudy.SaveStudy(fileName);
                }
            }
        }
        #endregion

        #endregion

        #region OnTreeView1ItemClickEventNodes

        #region m_MenuItem_AddProfile_ItemClick
        private void m_MenuItem_AddProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_PathProfileTreeViewControl.CreateSinglePathProfile();
        }
        #endregion
        
        #region m_MenuItem_Open_ItemClick
        private void m_MenuItem_Open_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_PathProfileTreeViewControl.LoadFromFile();
        }
        #endregion

        #region m_MenuItem_SaveProfile_ItemClick
        private void m_MenuItem_SaveProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_PathProfileTreeViewControl.SaveActiveProfile();
        }
        #endregion

        #region m_MenuItem_ClearAll_ItemClick
        private void m_MenuItem_ClearAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_PathProfileTreeViewControl.ClearAll();
        }
        #endregion

        #endregion

        #region OnTreeViewRightClick
        
        #region m_MenuItem_RemoveProfile_ItemClick
        private void m_MenuItem_RemoveProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_PathProfileTreeViewControl.RemoveActiveProfile();
        }
        #endregion

        #region barButtonItem1_ItemClick
        /// <summary>
        /// Same action as the Remove Profile item; this one sits in the Remove Profile submenu on
        /// the toolbar.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_PathProfileTreeViewControl.RemoveActiveProfile();
        }
        #endregion

        #region barButtonItem2_ItemClick
        /// <summary>
        /// Removes every profile study through the same tree view call as Clear All.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_PathProfileTreeViewControl.ClearAll();
        }
        #endregion

        #endregion
    }
}
