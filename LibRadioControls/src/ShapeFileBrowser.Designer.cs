namespace LibRadioControls
{
    partial class ShapeFileBrowser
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

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m_FieldsPullDownBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_TreeList = new DevExpress.XtraTreeList.TreeList();
            this.m_NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_FieldsPullDownBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnOK);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 580);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(537, 51);
            this.panelControl1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(386, 16);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(61, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.m_FieldsPullDownBox);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(537, 51);
            this.panelControl2.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(66, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Selected Field";
            // 
            // m_FieldsPullDownBox
            // 
            this.m_FieldsPullDownBox.Location = new System.Drawing.Point(93, 12);
            this.m_FieldsPullDownBox.Name = "m_FieldsPullDownBox";
            this.m_FieldsPullDownBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_FieldsPullDownBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.m_FieldsPullDownBox.Size = new System.Drawing.Size(245, 20);
            this.m_FieldsPullDownBox.TabIndex = 0;
            this.m_FieldsPullDownBox.SelectedValueChanged += new System.EventHandler(this.OnSelectedFieldChanged);
            // 
            // m_TreeList
            // 
            this.m_TreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.m_TreeList.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.RoyalBlue;
            this.m_TreeList.Appearance.FocusedCell.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_TreeList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_NameColumn});
            this.m_TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TreeList.Location = new System.Drawing.Point(0, 51);
            this.m_TreeList.Name = "m_TreeList";
            this.m_TreeList.OptionsBehavior.AutoFocusNewNode = true;
            this.m_TreeList.OptionsSelection.MultiSelect = true;
            this.m_TreeList.OptionsSelection.UseIndicatorForSelection = true;
            this.m_TreeList.OptionsView.ShowRoot = false;
            this.m_TreeList.Size = new System.Drawing.Size(537, 529);
            this.m_TreeList.TabIndex = 4;
            // 
            // m_NameColumn
            // 
            this.m_NameColumn.Caption = "Name";
            this.m_NameColumn.FieldName = "Name";
            this.m_NameColumn.Name = "m_NameColumn";
            this.m_NameColumn.OptionsColumn.AllowEdit = false;
            this.m_NameColumn.OptionsColumn.AllowMove = false;
            this.m_NameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.m_NameColumn.OptionsColumn.AllowSize = false;
            this.m_NameColumn.OptionsColumn.ReadOnly = true;
            this.m_NameColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_NameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_NameColumn.Visible = true;
            this.m_NameColumn.VisibleIndex = 0;
            // 
            // ShapeFileBrowser
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(537, 631);
            this.Controls.Add(this.m_TreeList);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ShapeFileBrowser";
            this.ShowInTaskbar = false;
            this.Text = "Shape File Browser";
            this.VisibleChanged += new System.EventHandler(this.ShapeFileBrowser_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_FieldsPullDownBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit m_FieldsPullDownBox;
        private DevExpress.XtraTreeList.TreeList m_TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_NameColumn;
    }
}
