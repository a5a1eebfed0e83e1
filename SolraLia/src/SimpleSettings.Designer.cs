namespace SolraLia
{
    partial class SimpleSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pageTreeList = new DevExpress.XtraTreeList.TreeList();
            this.colPage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_LayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.repositoryItems = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.riSimpleEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.riIntegerEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lblCategories = new DevExpress.XtraEditors.LabelControl();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pageTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSimpleEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIntegerEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // pageTreeList
            // 
            this.pageTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colPage});
            this.pageTreeList.Location = new System.Drawing.Point(12, 38);
            this.pageTreeList.Name = "pageTreeList";
            this.pageTreeList.OptionsSelection.InvertSelection = true;
            this.pageTreeList.OptionsView.ShowColumns = false;
            this.pageTreeList.OptionsView.ShowFocusedFrame = false;
            this.pageTreeList.OptionsView.ShowHorzLines = false;
            this.pageTreeList.OptionsView.ShowIndicator = false;
            this.pageTreeList.OptionsView.ShowVertLines = false;
            this.pageTreeList.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pageTreeList.Size = new System.Drawing.Size(153, 294);
            this.pageTreeList.TabIndex = 0;
            this.pageTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.pageTreeList_FocusedNodeChanged);
            // 
            // colPage
            // 
            this.colPage.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPage.AppearanceCell.ForeColor = System.Drawing.Color.White;
            this.colPage.AppearanceHeader.BackColor = System.Drawing.Color.White;
            this.colPage.AppearanceHeader.BackColor2 = System.Drawing.Color.White;
            this.colPage.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.colPage.AppearanceHeader.Options.UseForeColor = true;
            this.colPage.Caption = "treeListColumn1";
            this.colPage.FieldName = "Page";
            this.colPage.Name = "colPage";
            this.colPage.OptionsColumn.AllowEdit = false;
            this.colPage.OptionsColumn.ReadOnly = true;
            this.colPage.Visible = true;
            this.colPage.VisibleIndex = 0;
            // 
            // m_LayoutControl
            // 
            this.m_LayoutControl.AllowCustomizationMenu = false;
            this.m_LayoutControl.Location = new System.Drawing.Point(175, 38);
            this.m_LayoutControl.Name = "m_LayoutControl";
            this.m_LayoutControl.OptionsView.AllowHotTrack = true;
            this.m_LayoutControl.Root = this.layoutControlGroup1;
            this.m_LayoutControl.Size = new System.Drawing.Size(382, 292);
            this.m_LayoutControl.TabIndex = 1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.AllowHide = false;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(382, 292);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(398, 345);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(482, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // repositoryItems
            // 
            this.repositoryItems.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riSimpleEdit,
            this.riIntegerEditor});
            // 
            // riSimpleEdit
            // 
            this.riSimpleEdit.Name = "riSimpleEdit";
            // 
            // riIntegerEditor
            // 
            this.riIntegerEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.riIntegerEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.riIntegerEditor.Name = "riIntegerEditor";
            // 
            // lblCategories
            // 
            this.lblCategories.Location = new System.Drawing.Point(12, 12);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(94, 13);
            this.lblCategories.TabIndex = 4;
            this.lblCategories.Text = "Settings Categories";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // SimpleSettings
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(573, 375);
            this.ControlBox = false;
            this.Controls.Add(this.lblCategories);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.m_LayoutControl);
            this.Controls.Add(this.pageTreeList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "SimpleSettings";
            this.RightToLeftLayout = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.pageTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSimpleEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIntegerEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList pageTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colPage;
        private DevExpress.XtraLayout.LayoutControl m_LayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.Repository.PersistentRepository repositoryItems;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riSimpleEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riIntegerEditor;
        private DevExpress.XtraEditors.LabelControl lblCategories;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
    }
}
