/*
 * Hosts a CollectionGrid that fills the control and gives it a Collection on behalf of an
 * inspected object. It also keeps an optional menu check item in step with the control's
 * visibility. IntroduceInspectorCollection swaps the grid's data, and the VisibleChanged handler
 * wired in InitializeComponent updates the menu item.
 */
using System;
using System.Windows.Forms;

using LibCore.Data;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;



namespace LibControls
{
    public partial class CollectionInspectorControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Variables

        object m_InspectedObject;

        BarCheckItem m_MenuBarItem = null;

        
        
        #endregion

        #region Properties
        public  BarCheckItem MenuBarItem
        {
            get { return m_MenuBarItem; }
            set { m_MenuBarItem = value; }
        }




       
        #endregion

        #region Public Methods

        public void IntroduceInspectorCollection(Collection a_Collection, object a_InspectedObject)
        {
            
            // The grid is cleared only when the inspected object changes by reference; passing the
            // same object again just rebinds the collection.
            if (a_InspectedObject != m_InspectedObject)
                m_CollectionGrid.Clear();
            
            
            m_InspectedObject = a_InspectedObject;
            m_CollectionGrid.DataCollection = a_Collection;
        }



        #endregion

        #region Constructor

        public CollectionInspectorControl()
        {
            InitializeComponent();

            


        }


        #endregion

        #region Events

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // With no menu item set, visibility changes are ignored.
            if (m_MenuBarItem != null)
                m_MenuBarItem.Checked = this.Visible;
        }
        #endregion
    }
}
