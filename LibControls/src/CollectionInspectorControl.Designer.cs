namespace LibControls
{
    partial class CollectionInspectorControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            DevExpress.XtraEditors.Repository.RepositoryItemColorEdit colorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.RepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.m_CollectionGrid = new LibControls.Grids.CollectionGrid();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CollectionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(buttonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(colorEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // RepositoryItemColorEdit
            // 
            this.RepositoryItemColorEdit.AutoHeight = false;
            this.RepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RepositoryItemColorEdit.Name = "RepositoryItemColorEdit";
            // 
            // m_CollectionGrid
            // 
            this.m_CollectionGrid.DataCollection = null;
            this.m_CollectionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CollectionGrid.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.m_CollectionGrid.Location = new System.Drawing.Point(0, 0);
            this.m_CollectionGrid.Name = "m_CollectionGrid";
            this.m_CollectionGrid.OptionsBehavior.ResizeRowHeaders = false;
            this.m_CollectionGrid.OptionsBehavior.ResizeRowValues = false;
            this.m_CollectionGrid.OptionsBehavior.UseEnterAsTab = true;
            this.m_CollectionGrid.RecordsInterval = 2;
            this.m_CollectionGrid.RecordWidth = 320;
            checkEdit.AutoHeight = false;
            spinEdit.AutoHeight = false;
            spinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            comboBox.AutoHeight = false;
            comboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            buttonEdit.AutoHeight = false;
            buttonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            colorEdit.AutoHeight = false;
            colorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            colorEdit.Name = "RepositoryItemColorEdit";
            this.m_CollectionGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            checkEdit,
            spinEdit,
            comboBox,
            buttonEdit,
            colorEdit,
            this.repositoryItemCheckEdit1,
            this.repositoryItemSpinEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemButtonEdit1,
            this.RepositoryItemColorEdit});
            this.m_CollectionGrid.RowHeaderWidth = 320;
            this.m_CollectionGrid.Size = new System.Drawing.Size(470, 440);
            this.m_CollectionGrid.TabIndex = 2;
            // 
            // CollectionInspectorControl
            // 
            this.Controls.Add(this.m_CollectionGrid);
            this.Name = "InspectorControl";
            this.Size = new System.Drawing.Size(470, 440);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(buttonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(colorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CollectionGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LibControls.Grids.CollectionGrid m_CollectionGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit RepositoryItemColorEdit;
    }
}
