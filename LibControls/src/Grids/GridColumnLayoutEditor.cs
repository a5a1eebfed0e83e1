/*
 * A dialog-style control for building a grid column layout: the user picks fields from a tree of
 * attribute-marked properties on the left and arranges them in a list on the right. Initialize
 * reflects over each named type, groups every bound property under class and group nodes, and tags
 * each leaf with its descriptor. It then binds the right tree list directly to the layout's own
 * descriptor list. Add, insert and drag-move edit that list and then rebind it. Move up and move
 * down swap entries in place, while remove and clear act on the tree's nodes. The OK and Cancel
 * buttons set the host form's DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using LibCore;
using LibCore.Helpers;
using LibControls.Editors;

namespace LibControls.Grids
{	public class GridColumnLayoutEditor : CategoryObjectEditorBase
	{
		#region Private Data Members...

		/// <summary>
		/// Owns the image list, which is created with this container, and is disposed with it in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl m_TopPanel;
		private DevExpress.XtraEditors.PanelControl m_BottomPanel;
		private DevExpress.XtraEditors.PanelControl m_CentralPanel;
		private System.Windows.Forms.ImageList m_ImageList;
		private DevExpress.XtraEditors.SimpleButton m_OKButton;
		private DevExpress.XtraEditors.SimpleButton m_CancelButton;
		private DevExpress.XtraEditors.PanelControl m_LeftPanel;
		/// <summary>
		/// An unbound tree that SetupAvailableFieldsForType fills with class, group and column
		/// nodes. Only column nodes carry a descriptor in Tag.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList m_AvailableFiledsTreeList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn m_SelectFieldColumn;
		private DevExpress.XtraEditors.PanelControl m_MidButtonsPanel;
		private DevExpress.XtraEditors.SimpleButton m_RemoveButton;
		private DevExpress.XtraEditors.SimpleButton m_AddButton;
		private DevExpress.XtraEditors.PanelControl m_RigtPanel;
		/// <summary>
		/// Bound to ListOfSelectedFields, so its rows mirror the layout's descriptor list in the
		/// same order. The move handlers depend on that order.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList m_SelectedDataFieldsTreeList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn m_SelectedFieldsTreeListColumn;
		private DevExpress.XtraEditors.PanelControl m_RightButtonHolderPanel;
		private DevExpress.XtraEditors.SimpleButton m_ClearAllButton;
		private DevExpress.XtraEditors.SimpleButton m_MoveDownButton;
		private DevExpress.XtraEditors.SimpleButton m_MoveUpButton;
		/// <summary>
		/// An unbound Boolean column shown first in the selected list. It is the only column there
		/// that the designer leaves editable.
		/// </summary>
		private DevExpress.XtraTreeList.Columns.TreeListColumn m_IsLeftFixedColumn;

        /// <summary>
        /// Kept from Initialize. It is read only while the available fields are being loaded.
        /// </summary>
        List<string> m_ListOfSupportedObjectTypeNames;

		#endregion

		#region Construction / Destruction...

        /// <summary>
        /// The components container holds the image list, so disposing it releases the button
        /// images before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary>
        /// Lays out a top strip, a bottom bar with OK and Cancel, the available tree on the left,
        /// add and remove buttons in the middle, and the selected tree with move and clear buttons
        /// on the right. DragEnter and DragDrop are wired only on the selected tree, so only drops
        /// onto that tree are handled. The remove and add buttons use image slots 2 and 3, which
        /// have no key names.
        /// </summary>
        private void InitializeComponent()
        {   this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(GridColumnLayoutEditor));

            this.m_TopPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_BottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_CentralPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_LeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_AvailableFiledsTreeList = new DevExpress.XtraTreeList.TreeList();
            this.m_SelectFieldColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_MidButtonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_RemoveButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_AddButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_RigtPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_SelectedDataFieldsTreeList = new DevExpress.XtraTreeList.TreeList();
			this.m_IsLeftFixedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_SelectedFieldsTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_RightButtonHolderPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_ClearAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_MoveDownButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_MoveUpButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanel)).BeginInit();
            this.m_BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CentralPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LeftPanel)).BeginInit();
            this.m_LeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_AvailableFiledsTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MidButtonsPanel)).BeginInit();
            this.m_MidButtonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RigtPanel)).BeginInit();
            this.m_RigtPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_SelectedDataFieldsTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RightButtonHolderPanel)).BeginInit();
            this.m_RightButtonHolderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TopPanel
            // 
            this.m_TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_TopPanel.Location = new System.Drawing.Point(0, 0);
            this.m_TopPanel.Name = "m_TopPanel";
            this.m_TopPanel.Size = new System.Drawing.Size(498, 10);
            this.m_TopPanel.TabIndex = 0;
            this.m_TopPanel.Text = "panelControl1";
            // 
            // m_BottomPanel
            // 
            this.m_BottomPanel.Controls.Add(this.m_OKButton);
            this.m_BottomPanel.Controls.Add(this.m_CancelButton);
            this.m_BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_BottomPanel.Location = new System.Drawing.Point(0, 393);
            this.m_BottomPanel.Name = "m_BottomPanel";
            this.m_BottomPanel.Size = new System.Drawing.Size(498, 55);
            this.m_BottomPanel.TabIndex = 1;
            this.m_BottomPanel.Text = "panelControl2";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OKButton.Image = global::LibControls.Properties.Resources.GreenOKMark16x16;
            this.m_OKButton.Location = new System.Drawing.Point(362, 16);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(55, 23);
            this.m_OKButton.TabIndex = 2;
            this.m_OKButton.Text = "OK";
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Image = global::LibControls.Properties.Resources.Cancel16x16;
            this.m_CancelButton.Location = new System.Drawing.Point(420, 16);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(65, 23);
            this.m_CancelButton.TabIndex = 3;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_CentralPanel
            // 
            this.m_CentralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CentralPanel.Location = new System.Drawing.Point(0, 10);
            this.m_CentralPanel.Name = "m_CentralPanel";
            this.m_CentralPanel.Size = new System.Drawing.Size(498, 383);
            this.m_CentralPanel.TabIndex = 2;
            this.m_CentralPanel.Text = "panelControl3";
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "MoveUp16x16.png");
            this.m_ImageList.Images.SetKeyName(1, "MoveDown16x16.png");
            this.m_ImageList.Images.SetKeyName(2, "");
            this.m_ImageList.Images.SetKeyName(3, "");
            this.m_ImageList.Images.SetKeyName(4, "RecycleBin16x16.png");
            // 
            // m_LeftPanel
            // 
            this.m_LeftPanel.Controls.Add(this.m_AvailableFiledsTreeList);
            this.m_LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_LeftPanel.Location = new System.Drawing.Point(0, 10);
            this.m_LeftPanel.Name = "m_LeftPanel";
            this.m_LeftPanel.Size = new System.Drawing.Size(203, 383);
            this.m_LeftPanel.TabIndex = 26;
            this.m_LeftPanel.Text = "panelControl4";
            // 
            // m_AvailableFiledsTreeList
            // 
            this.m_AvailableFiledsTreeList.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.m_AvailableFiledsTreeList.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            this.m_AvailableFiledsTreeList.Appearance.Empty.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.m_AvailableFiledsTreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.m_AvailableFiledsTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.m_AvailableFiledsTreeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(192)))), ((int)(((byte)(157)))));
            this.m_AvailableFiledsTreeList.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(219)))), ((int)(((byte)(188)))));
            this.m_AvailableFiledsTreeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.m_AvailableFiledsTreeList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.m_AvailableFiledsTreeList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.FooterPanel.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.m_AvailableFiledsTreeList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.m_AvailableFiledsTreeList.Appearance.GroupButton.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.GroupButton.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.m_AvailableFiledsTreeList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.m_AvailableFiledsTreeList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.GroupFooter.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.GroupFooter.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.m_AvailableFiledsTreeList.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.m_AvailableFiledsTreeList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.m_AvailableFiledsTreeList.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.m_AvailableFiledsTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.m_AvailableFiledsTreeList.Appearance.HorzLine.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.m_AvailableFiledsTreeList.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.m_AvailableFiledsTreeList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.OddRow.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.OddRow.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(247)))));
            this.m_AvailableFiledsTreeList.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.m_AvailableFiledsTreeList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(148)))), ((int)(((byte)(148)))));
            this.m_AvailableFiledsTreeList.Appearance.Preview.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.Preview.Options.UseFont = true;
            this.m_AvailableFiledsTreeList.Appearance.Preview.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.m_AvailableFiledsTreeList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.Row.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.Row.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(215)))), ((int)(((byte)(188)))));
            this.m_AvailableFiledsTreeList.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.m_AvailableFiledsTreeList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.m_AvailableFiledsTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.m_AvailableFiledsTreeList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.m_AvailableFiledsTreeList.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(114)))), ((int)(((byte)(113)))));
            this.m_AvailableFiledsTreeList.Appearance.TreeLine.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.m_AvailableFiledsTreeList.Appearance.VertLine.Options.UseBackColor = true;
            this.m_AvailableFiledsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_SelectFieldColumn});
            this.m_AvailableFiledsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_AvailableFiledsTreeList.Location = new System.Drawing.Point(2, 2);
            this.m_AvailableFiledsTreeList.Name = "m_AvailableFiledsTreeList";
            this.m_AvailableFiledsTreeList.OptionsBehavior.DragNodes = true;
            this.m_AvailableFiledsTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.m_AvailableFiledsTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.m_AvailableFiledsTreeList.OptionsView.ShowIndicator = false;
            this.m_AvailableFiledsTreeList.Size = new System.Drawing.Size(199, 379);
            this.m_AvailableFiledsTreeList.TabIndex = 0;
            this.m_AvailableFiledsTreeList.DragLeave += new System.EventHandler(this.OnDragLeave);
            this.m_AvailableFiledsTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.m_AvailableFiledsTreeList_CustomDrawNodeCell);
            this.m_AvailableFiledsTreeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_AvailableFiledsTreeList_MouseDoubleClick);
            // 
            // m_SelectFieldColumn
            // 
            this.m_SelectFieldColumn.Caption = "Available Fields";
            this.m_SelectFieldColumn.FieldName = "DataFieldName";
            this.m_SelectFieldColumn.Name = "m_SelectFieldColumn";
            this.m_SelectFieldColumn.OptionsColumn.AllowEdit = false;
            this.m_SelectFieldColumn.OptionsColumn.ReadOnly = true;
            this.m_SelectFieldColumn.Visible = true;
            this.m_SelectFieldColumn.VisibleIndex = 0;
            // 
            // m_MidButtonsPanel
            // 
            this.m_MidButtonsPanel.Controls.Add(this.m_RemoveButton);
            this.m_MidButtonsPanel.Controls.Add(this.m_AddButton);
            this.m_MidButtonsPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_MidButtonsPanel.Location = new System.Drawing.Point(203, 10);
            this.m_MidButtonsPanel.Name = "m_MidButtonsPanel";
            this.m_MidButtonsPanel.Size = new System.Drawing.Size(50, 383);
            this.m_MidButtonsPanel.TabIndex = 27;
            this.m_MidButtonsPanel.Text = "panelControl5";
            // 
            // m_RemoveButton
            // 
            this.m_RemoveButton.ImageAlignment = (DevExpress.Utils.HorzAlignment)DevExpress.Utils.HorzAlignment.Center;
            this.m_RemoveButton.ImageIndex = 2;
            this.m_RemoveButton.ImageList = this.m_ImageList;
            this.m_RemoveButton.Location = new System.Drawing.Point(9, 179);
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.Size = new System.Drawing.Size(32, 25);
            this.m_RemoveButton.TabIndex = 1;
            this.m_RemoveButton.Click += new System.EventHandler(this.m_RemoveButton_Click);
            // 
            // m_AddButton
            // 
            this.m_AddButton.ImageAlignment = (DevExpress.Utils.HorzAlignment)DevExpress.Utils.HorzAlignment.Center;
            this.m_AddButton.ImageIndex = 3;
            this.m_AddButton.ImageList = this.m_ImageList;
            this.m_AddButton.Location = new System.Drawing.Point(8, 141);
            this.m_AddButton.Name = "m_AddButton";
            this.m_AddButton.Size = new System.Drawing.Size(32, 27);
            this.m_AddButton.TabIndex = 0;
            this.m_AddButton.Click += new System.EventHandler(this.m_AddButton_Click);
            // 
            // m_RigtPanel
            // 
            this.m_RigtPanel.Controls.Add(this.m_SelectedDataFieldsTreeList);
            this.m_RigtPanel.Controls.Add(this.m_RightButtonHolderPanel);
            this.m_RigtPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RigtPanel.Location = new System.Drawing.Point(253, 10);
            this.m_RigtPanel.Name = "m_RigtPanel";
            this.m_RigtPanel.Size = new System.Drawing.Size(245, 383);
            this.m_RigtPanel.TabIndex = 28;
            this.m_RigtPanel.Text = "panelControl1";
            // 
            // m_SelectedDataFieldsTreeList
            // 
            this.m_SelectedDataFieldsTreeList.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(240)))));
            this.m_SelectedDataFieldsTreeList.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            this.m_SelectedDataFieldsTreeList.Appearance.Empty.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(232)))), ((int)(((byte)(220)))));
            this.m_SelectedDataFieldsTreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(232)))), ((int)(((byte)(220)))));
            this.m_SelectedDataFieldsTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(188)))), ((int)(((byte)(184)))));
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(188)))), ((int)(((byte)(184)))));
            this.m_SelectedDataFieldsTreeList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(188)))), ((int)(((byte)(184)))));
            this.m_SelectedDataFieldsTreeList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.FooterPanel.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(188)))), ((int)(((byte)(184)))));
            this.m_SelectedDataFieldsTreeList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(188)))), ((int)(((byte)(184)))));
            this.m_SelectedDataFieldsTreeList.Appearance.GroupButton.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.GroupButton.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(214)))), ((int)(((byte)(211)))));
            this.m_SelectedDataFieldsTreeList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(214)))), ((int)(((byte)(211)))));
            this.m_SelectedDataFieldsTreeList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.GroupFooter.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.GroupFooter.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(214)))), ((int)(((byte)(211)))));
            this.m_SelectedDataFieldsTreeList.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(214)))), ((int)(((byte)(211)))));
            this.m_SelectedDataFieldsTreeList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(223)))), ((int)(((byte)(220)))));
            this.m_SelectedDataFieldsTreeList.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(195)))), ((int)(((byte)(191)))));
            this.m_SelectedDataFieldsTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(100)))), ((int)(((byte)(111)))));
            this.m_SelectedDataFieldsTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(188)))), ((int)(((byte)(184)))));
            this.m_SelectedDataFieldsTreeList.Appearance.HorzLine.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(240)))));
            this.m_SelectedDataFieldsTreeList.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(240)))));
            this.m_SelectedDataFieldsTreeList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.OddRow.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.OddRow.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(253)))), ((int)(((byte)(247)))));
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(253)))), ((int)(((byte)(247)))));
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(100)))), ((int)(((byte)(111)))));
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.Options.UseFont = true;
            this.m_SelectedDataFieldsTreeList.Appearance.Preview.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(240)))));
            this.m_SelectedDataFieldsTreeList.Appearance.Row.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(240)))));
            this.m_SelectedDataFieldsTreeList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.Row.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.Row.Options.UseBorderColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.Row.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(208)))), ((int)(((byte)(205)))));
            this.m_SelectedDataFieldsTreeList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.m_SelectedDataFieldsTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.m_SelectedDataFieldsTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(188)))), ((int)(((byte)(184)))));
            this.m_SelectedDataFieldsTreeList.Appearance.VertLine.Options.UseBackColor = true;
            this.m_SelectedDataFieldsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_IsLeftFixedColumn,
            this.m_SelectedFieldsTreeListColumn});
            this.m_SelectedDataFieldsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SelectedDataFieldsTreeList.Location = new System.Drawing.Point(2, 2);
            this.m_SelectedDataFieldsTreeList.Name = "m_SelectedDataFieldsTreeList";
            this.m_SelectedDataFieldsTreeList.OptionsBehavior.DragNodes = true;
            this.m_SelectedDataFieldsTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.m_SelectedDataFieldsTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.m_SelectedDataFieldsTreeList.OptionsView.ShowIndicator = false;
            this.m_SelectedDataFieldsTreeList.OptionsView.ShowRoot = false;
            this.m_SelectedDataFieldsTreeList.Size = new System.Drawing.Size(202, 379);
            this.m_SelectedDataFieldsTreeList.TabIndex = 1;
            this.m_SelectedDataFieldsTreeList.DragLeave += new System.EventHandler(this.OnDragLeaveSelectedFields);
            this.m_SelectedDataFieldsTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.m_SelectedDataFieldsTreeList_CustomDrawNodeCell);
            this.m_SelectedDataFieldsTreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.m_SelectedDataFieldsTreeList.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            // 
            // m_IsLeftFixedColumn
            // 
            this.m_IsLeftFixedColumn.Caption = "  √";
            this.m_IsLeftFixedColumn.FieldName = "IsLeftFixed";
            this.m_IsLeftFixedColumn.Name = "m_IsLeftFixedColumn";
            this.m_IsLeftFixedColumn.OptionsColumn.AllowMove = false;
            this.m_IsLeftFixedColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.m_IsLeftFixedColumn.OptionsColumn.AllowSize = false;
            this.m_IsLeftFixedColumn.OptionsColumn.AllowSort = false;
            this.m_IsLeftFixedColumn.OptionsColumn.FixedWidth = true;
            this.m_IsLeftFixedColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_IsLeftFixedColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            this.m_IsLeftFixedColumn.Visible = true;
            this.m_IsLeftFixedColumn.VisibleIndex = 0;
            this.m_IsLeftFixedColumn.Width = 32;
            // 
            // m_SelectedFieldsTreeListColumn
            // 
            this.m_SelectedFieldsTreeListColumn.Caption = "Selected Fields";
            this.m_SelectedFieldsTreeListColumn.FieldName = "ColumnName";
            this.m_SelectedFieldsTreeListColumn.Name = "m_SelectedFieldsTreeListColumn";
            this.m_SelectedFieldsTreeListColumn.OptionsColumn.AllowEdit = false;
            this.m_SelectedFieldsTreeListColumn.OptionsColumn.ReadOnly = true;
            this.m_SelectedFieldsTreeListColumn.Visible = true;
            this.m_SelectedFieldsTreeListColumn.VisibleIndex = 1;
            this.m_SelectedFieldsTreeListColumn.Width = 166;
            // 
            // m_RightButtonHolderPanel
            // 
            this.m_RightButtonHolderPanel.Controls.Add(this.m_ClearAllButton);
            this.m_RightButtonHolderPanel.Controls.Add(this.m_MoveDownButton);
            this.m_RightButtonHolderPanel.Controls.Add(this.m_MoveUpButton);
            this.m_RightButtonHolderPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_RightButtonHolderPanel.Location = new System.Drawing.Point(204, 2);
            this.m_RightButtonHolderPanel.Name = "m_RightButtonHolderPanel";
            this.m_RightButtonHolderPanel.Size = new System.Drawing.Size(39, 379);
            this.m_RightButtonHolderPanel.TabIndex = 2;
            this.m_RightButtonHolderPanel.Text = "panelControl1";
            // 
            // m_ClearAllButton
            // 
            this.m_ClearAllButton.ImageIndex = 4;
            this.m_ClearAllButton.ImageList = this.m_ImageList;
            this.m_ClearAllButton.Location = new System.Drawing.Point(5, 292);
            this.m_ClearAllButton.Name = "m_ClearAllButton";
            this.m_ClearAllButton.Size = new System.Drawing.Size(30, 30);
            this.m_ClearAllButton.TabIndex = 3;
            this.m_ClearAllButton.Click += new System.EventHandler(this.m_ClearAllButton_Click);
            // 
            // m_MoveDownButton
            // 
            this.m_MoveDownButton.ImageAlignment = ((DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Center));
            this.m_MoveDownButton.ImageIndex = 1;
            this.m_MoveDownButton.ImageList = this.m_ImageList;
            this.m_MoveDownButton.Location = new System.Drawing.Point(5, 168);
            this.m_MoveDownButton.Name = "m_MoveDownButton";
            this.m_MoveDownButton.Size = new System.Drawing.Size(28, 32);
            this.m_MoveDownButton.TabIndex = 3;
            this.m_MoveDownButton.Click += new System.EventHandler(this.m_MoveDownButton_Click);
            // 
            // m_MoveUpButton
            // 
            this.m_MoveUpButton.ImageAlignment = ((DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Center));
            this.m_MoveUpButton.ImageIndex = 0;
            this.m_MoveUpButton.ImageList = this.m_ImageList;
            this.m_MoveUpButton.Location = new System.Drawing.Point(4, 130);
            this.m_MoveUpButton.Name = "m_MoveUpButton";
            this.m_MoveUpButton.Size = new System.Drawing.Size(28, 32);
            this.m_MoveUpButton.TabIndex = 2;
            this.m_MoveUpButton.Click += new System.EventHandler(this.m_MoveUpButton_Click);
            // 
            // GridColumnLayoutEditor
            // 
            this.Controls.Add(this.m_RigtPanel);
            this.Controls.Add(this.m_MidButtonsPanel);
            this.Controls.Add(this.m_LeftPanel);
            this.Controls.Add(this.m_CentralPanel);
            this.Controls.Add(this.m_BottomPanel);
            this.Controls.Add(this.m_TopPanel);
            this.Name = "GridColumnLayoutEditor";
            this.Size = new System.Drawing.Size(498, 448);
            this.Controls.SetChildIndex(this.m_TopPanel, 0);
            this.Controls.SetChildIndex(this.m_BottomPanel, 0);
            this.Controls.SetChildIndex(this.m_CentralPanel, 0);
            this.Controls.SetChildIndex(this.m_LeftPanel, 0);
            this.Controls.SetChildIndex(this.m_MidButtonsPanel, 0);
            this.Controls.SetChildIndex(this.m_RigtPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanel)).EndInit();
            this.m_BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_CentralPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LeftPanel)).EndInit();
            this.m_LeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_AvailableFiledsTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MidButtonsPanel)).EndInit();
            this.m_MidButtonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_RigtPanel)).EndInit();
            this.m_RigtPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_SelectedDataFieldsTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RightButtonHolderPanel)).EndInit();
            this.m_RightButtonHolderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// This is the layout's own list, not a copy, so every edit here changes the layout passed
        /// to Initialize whether or not the dialog is confirmed.
        /// </summary>
        public List<GridColumnDescriptor> ListOfSelectedFields
        {   get { return ((GridViewLayout)EditObject).GridColumnDescriptorsList; }
        }

        /// <summary>
        /// Only builds the controls. Initialize must run before any button or drag is used, because
        /// ListOfSelectedFields casts EditObject to GridViewLayout.
        /// </summary>
        public GridColumnLayoutEditor()
        {   InitializeComponent();
        }

        /// <summary>
        /// The available fields are loaded before EditObject is assigned, and assigning EditObject
        /// binds the selected list to the layout's descriptor list.
        /// </summary>
        public void Initialize(List<string> a_ListOfSupportedObjectTypeNames, GridViewLayout a_ExistingGridViewLayout)
        {   m_ListOfSupportedObjectTypeNames = a_ListOfSupportedObjectTypeNames;
            // Each type appends its own class branch to the same tree. Nothing clears the tree
            // first, so calling Initialize again adds the nodes a second time.
            foreach (string l_TypeName in m_ListOfSupportedObjectTypeNames)
            {   SetupAvailableFieldsForType(l_TypeName);
            }
            EditObject = a_ExistingGridViewLayout;
        }
		#endregion

        /// <summary>
        /// Joins the two strings with nothing between them. For example, class "Order" with group
        /// "Dates" gives the key "OrderDates".
        /// </summary>
        private static string GetClassGroupName(string a_Class, string a_Group)
        {   return a_Class + a_Group;
        }

        /// <summary>
        /// Builds a three-level branch for one type: a class node, then one node per distinct class
        /// and group pair, then one leaf per bound property. Each leaf's Tag is the attribute's own
        /// descriptor object, which AddField and InsertField later place into the selected list as
        /// is.
        /// </summary>
        private void SetupAvailableFieldsForType(string a_TypeFullName)
        {   TreeListNode l_ClassNode = null;
            TreeListNode l_GroupNode = null;
            TreeListNode l_ColumnNode = null;
            // This map is local to one call, so group nodes are never shared between two types,
            // even when their class and group match.
            Dictionary<string, TreeListNode> l_GroupNodeByClassGroup = new Dictionary<string, TreeListNode>();

            Type l_Type = TypeHelper.FindType(a_TypeFullName);
            // A type name that cannot be resolved adds nothing and does not start an unbound load.
            if (l_Type == null) { return; }
            Type l_GridAttributeType = typeof(GridColumnBindingAttribute);
            object[] l_Attributes = null;
            string l_ColClass = null;
            string l_ColGroup = null;
            string l_ClsGrpName = null;
            GridColumnBindingAttribute l_GridColumnBindingAttribute = null;
            // Nodes are appended inside an unbound load that is closed by the EndUnboundLoad at
            // the end of the method.
            m_AvailableFiledsTreeList.BeginUnboundLoad();
            // Type.GetProperties returns only public properties, so non-public properties are
            // never listed, even when they carry the attribute.
            PropertyInfo[] l_PropertyInfoArray = l_Type.GetProperties();
            // Returning here would skip EndUnboundLoad after BeginUnboundLoad was already called.
            if (l_PropertyInfoArray == null) { return; }
            foreach (PropertyInfo l_PropertyOfA_Type in l_PropertyInfoArray)
            {   l_Attributes = l_PropertyOfA_Type.GetCustomAttributes(l_GridAttributeType, true);
                // Only properties carrying exactly one binding attribute, inherited ones included,
                // are listed.
                if (l_Attributes != null && l_Attributes.Length == 1)
                {   l_GridColumnBindingAttribute = l_Attributes[0] as GridColumnBindingAttribute;
                    if (l_GridColumnBindingAttribute != null)
                    {   l_GridColumnBindingAttribute.GridColumnDescriptor.DataField = l_PropertyOfA_Type.Name;
                        l_ColClass = l_GridColumnBindingAttribute.GridColumnDescriptor.Class;
                        l_ColGroup = l_GridColumnBindingAttribute.GridColumnDescriptor.Group;
                        // The dictionary key joins class and group with no separator, so class
                        // "AB" with group "C" and class "A" with group "BC" would share one group
                        // node.
                        l_ClsGrpName = GetClassGroupName(l_ColClass, l_ColGroup);
                        // One class node is made per type, titled with the class of the first
                        // bound property. Later properties are grouped under it even if their
                        // class differs.
                        if (l_ClassNode == null)
                        {   l_ClassNode = m_AvailableFiledsTreeList.AppendNode(new object[] { l_ColClass }, -1);
                        }
                        // A second property with the same class and group reuses the existing
                        // group node, so its column lands beside the first one.
                        if (l_GroupNodeByClassGroup.ContainsKey(l_ClsGrpName))
                        {   l_GroupNode = l_GroupNodeByClassGroup[l_ClsGrpName];
                        }
                        else
                        {   l_GroupNode = m_AvailableFiledsTreeList.AppendNode(new object[] { l_ColGroup }, l_ClassNode.Id);
                            l_GroupNodeByClassGroup.Add(l_ClsGrpName, l_GroupNode);
                        }
                        // The value array fills the tree's single column, so each leaf displays
                        // the descriptor's ColumnName.
                        l_ColumnNode = m_AvailableFiledsTreeList.AppendNode(new object[] { l_GridColumnBindingAttribute.GridColumnDescriptor.ColumnName }, l_GroupNode.Id);
                        // AddField and InsertField act only on nodes whose Tag is a descriptor, so
                        // class and group nodes are ignored when they are added or dropped.
                        l_ColumnNode.Tag = l_GridColumnBindingAttribute.GridColumnDescriptor;
                    }
                }
            }
            // ExpandAll covers the whole tree, so branches loaded for earlier types are expanded
            // again on every call.
            m_AvailableFiledsTreeList.ExpandAll();
            m_AvailableFiledsTreeList.EndUnboundLoad();
        }

        /// <summary>
        /// Binds the selected tree to the descriptor list of the GridViewLayout held in EditObject.
        /// The argument is not read.
        /// </summary>
        private void SetupSelectedGridColumnFields(GridView a_ExistingGridView)
        {   m_SelectedDataFieldsTreeList.BeginUpdate();
            // The data source is bound only once. Later changes rebind through
            // RefreshAfterSelectedFieldsChanged.
            if (m_SelectedDataFieldsTreeList.DataSource == null)
            {   GridViewLayout l_GridViewLayout = EditObject as GridViewLayout;
                // The tree is bound to the list object itself rather than to a copy, so later
                // edits to the list decide what the rows show.
                m_SelectedDataFieldsTreeList.DataSource = l_GridViewLayout.GridColumnDescriptorsList;
            }
            m_SelectedDataFieldsTreeList.EndUpdate();
        }

		/// <summary>
		/// Appends the tagged descriptor to the end of the layout list and then rebinds. A null
		/// node, or a class or group node, changes nothing. Nothing checks for duplicates, so
		/// adding the same field twice puts the same descriptor object in the list twice.
		/// </summary>
		private void AddField(TreeListNode a_SelectedTreeNode)
		{   if (a_SelectedTreeNode == null) { return; }
            if (a_SelectedTreeNode.Tag is GridColumnDescriptor)
            {   GridColumnDescriptor l_SelectedData = a_SelectedTreeNode.Tag as GridColumnDescriptor;
                m_SelectedDataFieldsTreeList.BeginUpdate();
                ListOfSelectedFields.Add(l_SelectedData);
                m_SelectedDataFieldsTreeList.EndUpdate();
                RefreshAfterSelectedFieldsChanged();
            }
		}

		/// <summary>
		/// Inserts the dragged descriptor in front of the item at the given index. Example: with
		/// three items and index 1, the new item becomes index 1 and the old items 1 and 2 shift to
		/// 2 and 3.
		/// </summary>
		private void InsertField(TreeListNode a_NewTreeNode, int l_InsertAtIndex)
		{   if (a_NewTreeNode == null) { return; }
            List<GridColumnDescriptor> l_ListOfSelectedFields = ListOfSelectedFields;
            // An index equal to Count is rejected here, so a drop can only insert before an
            // existing row; appending goes through AddField instead.
            if (l_InsertAtIndex < l_ListOfSelectedFields.Count)
            {   if (a_NewTreeNode.Tag is GridColumnDescriptor)
                {   GridColumnDescriptor l_SelectedData = a_NewTreeNode.Tag as GridColumnDescriptor;
                    m_SelectedDataFieldsTreeList.BeginUpdate();
                    l_ListOfSelectedFields.Insert(l_InsertAtIndex, l_SelectedData);
                    m_SelectedDataFieldsTreeList.EndUpdate();
                }
                // This call sits outside the type check, so a drop of a class or group node within
                // range still rebinds even though the list did not change.
                RefreshAfterSelectedFieldsChanged();
            }
		}

        /// <summary>
        /// Moves one descriptor from the source index to the target index and then rebinds. Equal
        /// indices return at once without a refresh.
        /// </summary>
        private void MoveField(int l_SourceIndex, int l_TargetIndex)
        {   if (l_TargetIndex == l_SourceIndex) { return; }
            List<GridColumnDescriptor> l_ListOfSelectedFields = ListOfSelectedFields;
            // A target equal to Count is rejected, so a move cannot place an item after the last
            // one.
            if (l_SourceIndex < l_ListOfSelectedFields.Count && l_TargetIndex < l_ListOfSelectedFields.Count)
            {   GridColumnDescriptor l_MovingGridColumnDescriptor = l_ListOfSelectedFields[l_SourceIndex];
                m_SelectedDataFieldsTreeList.BeginUpdate();
                l_ListOfSelectedFields.RemoveAt(l_SourceIndex);
                // After RemoveAt, every item past the source shifts down one, so a target beyond
                // the source is decremented first. Example: source 1, target 4 in a list of six,
                // the item lands at index 3, just before the item that was at 4.
                if (l_SourceIndex < l_TargetIndex) { l_TargetIndex--; }
                l_ListOfSelectedFields.Insert(l_TargetIndex, l_MovingGridColumnDescriptor);
                m_SelectedDataFieldsTreeList.EndUpdate();
                RefreshAfterSelectedFieldsChanged();
            }
        }

        /// <summary>
        /// Uses whichever node has focus in the available tree. Only leaf nodes carry a descriptor,
        /// so only they are added.
        /// </summary>
        private void AddHighlightedField()
        {   AddField(m_AvailableFiledsTreeList.FocusedNode);
        }

        /// <summary>
        /// The argument is cast to GridView, but SetupSelectedGridColumnFields takes its list from
        /// EditObject instead.
        /// </summary>
        protected override void SetEditObjectToUserInterface(object a_EditObject)
        {   SetupSelectedGridColumnFields(a_EditObject as GridView);
            Nop.Line();
        }

        protected override void FocusEditObjectControl()
        {   Nop.Line();
        }

        public override void UpdateEditObjectControl()
        {   Nop.Line();
        }

        /// <summary>
        /// AddField, InsertField and MoveField finish with this call. The move up and move down
        /// handlers do not call it and rely on BeginUpdate and EndUpdate instead.
        /// </summary>
        private void RefreshAfterSelectedFieldsChanged()
        {   m_SelectedDataFieldsTreeList.BeginInit();
            // The binding is cleared and then set again so the tree list rebuilds its rows from
            // the list. The list is changed in place, so its reference stays the same.
            m_SelectedDataFieldsTreeList.DataSource = null;
            m_SelectedDataFieldsTreeList.EndInit();
            m_SelectedDataFieldsTreeList.DataSource = ListOfSelectedFields;
        }

        public GridView GenerateGridView()
        {   throw new Exception("ToDo $$$$$$$ Fix me Reimplemet this method!!!!!");
        }

        private void m_AddButton_Click(object sender, System.EventArgs e)
        {   AddHighlightedField();
        }

        /// <summary>
        /// Nothing happens when no row has focus.
        /// </summary>
        private void m_RemoveButton_Click(object sender, System.EventArgs e)
        {   TreeListNode l_ToBeDeletedNode = m_SelectedDataFieldsTreeList.FocusedNode;
            if (l_ToBeDeletedNode == null) { return; }
            // The node is removed through the tree list's node collection, not through
            // ListOfSelectedFields.
            m_SelectedDataFieldsTreeList.Nodes.Remove(l_ToBeDeletedNode);
        }

        /// <summary>
        /// Clears the tree's nodes, not ListOfSelectedFields.
        /// </summary>
        private void m_ClearAllButton_Click(object sender, System.EventArgs e)
        {   m_SelectedDataFieldsTreeList.Nodes.Clear();
        }

        private void m_MoveUpButton_Click(object sender, System.EventArgs e)
        {   List<GridColumnDescriptor> l_FieldsCollection = ListOfSelectedFields;
            // A missing or empty list returns before any node lookup is made.
            if (l_FieldsCollection == null || l_FieldsCollection.Count == 0) { return; }
            TreeListNode l_ToBeMovedUpNode = m_SelectedDataFieldsTreeList.FocusedNode;
            // The index comes from the node's position among the root nodes and is used directly
            // as the list index, so rows and list items must stay in the same order.
            int l_CurrentFocusedNodeIndex = m_SelectedDataFieldsTreeList.Nodes.IndexOf(l_ToBeMovedUpNode);
            // Index 0 is the first row, which cannot move up. A focused node that is not among the
            // root nodes gives -1, which is excluded as well. Example: with focus on index 2,
            // entries 2 and 1 swap and focus moves to row 1.
            if (l_CurrentFocusedNodeIndex > 0) 
            {   TreeListNode l_NewFocusedNode = l_ToBeMovedUpNode.PrevNode;
                m_SelectedDataFieldsTreeList.BeginUpdate();
                GridColumnDescriptor l_TempGridColumnDescriptor = ListOfSelectedFields[l_CurrentFocusedNodeIndex];
                // The two list entries are swapped. Focus is moved to the previous node object,
                // which after the swap shows the moved item.
                l_FieldsCollection[l_CurrentFocusedNodeIndex] = l_FieldsCollection[l_CurrentFocusedNodeIndex - 1];
                l_FieldsCollection[l_CurrentFocusedNodeIndex - 1] = l_TempGridColumnDescriptor; 
                m_SelectedDataFieldsTreeList.EndUpdate();
                // Focus is set after EndUpdate so that the assignment applies to the refreshed
                // rows, and the tree is then given keyboard focus.
                m_SelectedDataFieldsTreeList.FocusedNode = l_NewFocusedNode;
                m_SelectedDataFieldsTreeList.Focus();
            }
        }

        private void m_MoveDownButton_Click(object sender, System.EventArgs e)
        {   List<GridColumnDescriptor> l_FieldsCollection = ListOfSelectedFields;
            if (l_FieldsCollection == null || l_FieldsCollection.Count == 0) { return; }
            TreeListNode l_ToBeMovedDownNode = m_SelectedDataFieldsTreeList.FocusedNode;
            int l_CurrentFocusedNodeIndex = m_SelectedDataFieldsTreeList.Nodes.IndexOf(l_ToBeMovedDownNode);
            // The last row cannot move down. A node that is not found gives -1 and is excluded as
            // well.
            if (l_CurrentFocusedNodeIndex >= 0 && l_CurrentFocusedNodeIndex < m_SelectedDataFieldsTreeList.Nodes.Count - 1) 
            {   TreeListNode l_NewFocusedNode = l_ToBeMovedDownNode.NextNode;
                m_SelectedDataFieldsTreeList.BeginUpdate();
                GridColumnDescriptor l_TempGridColumnDescriptor = ListOfSelectedFields[l_CurrentFocusedNodeIndex];
                l_FieldsCollection[l_CurrentFocusedNodeIndex] = l_FieldsCollection[l_CurrentFocusedNodeIndex + 1];
                l_FieldsCollection[l_CurrentFocusedNodeIndex + 1] = l_TempGridColumnDescriptor; 
                m_SelectedDataFieldsTreeList.EndUpdate();
                m_SelectedDataFieldsTreeList.FocusedNode = l_NewFocusedNode;
                m_SelectedDataFieldsTreeList.Focus();
            }
        }

        /// <summary>
        /// The button's DialogResult is also set in the designer. This handler sets the result only
        /// when the direct parent is a Form, and does nothing otherwise.
        /// </summary>
        private void m_OKButton_Click(object sender, System.EventArgs e)
        {   if (this.Parent is Form)
            {   (this.Parent as Form).DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Because the list is edited in place, this only reports Cancel to the host form. It does
        /// not restore the earlier descriptor order.
        /// </summary>
        private void m_CancelButton_Click(object sender, System.EventArgs e)
        {   if (this.Parent is Form)
            {   (this.Parent as Form).DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Double-clicking the available tree does the same as the add button.
        /// </summary>
        private void m_AvailableFiledsTreeList_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {   AddHighlightedField();
        }

        /// <summary>
        /// Shared by both trees. It sets the cell's appearance just before the cell is drawn, and a
        /// null tree leaves the default appearance unchanged.
        /// </summary>
        private void DrawFocusedNodeCell(TreeList a_TreeList, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {   if (a_TreeList == null) { return; }

            // Only the focused node gets the highlighted gradient. All other cells get dark grey
            // text.
            if (e.Node == a_TreeList.FocusedNode)
            {
                e.Appearance.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(86, 161, 255);
                e.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 16, 64);
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else
            {
                e.Appearance.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            }
        }

        /// <summary>
        /// Forwards to the shared painter only when the sender is a TreeList.
        /// </summary>
        private void m_SelectedDataFieldsTreeList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {   TreeList l_TreeList = sender as TreeList;
            if (l_TreeList != null)
            {   DrawFocusedNodeCell(l_TreeList, e);
            }
        }

        private void m_AvailableFiledsTreeList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {   TreeList l_TreeList = sender as TreeList;
            if (l_TreeList != null)
            {   DrawFocusedNodeCell(l_TreeList, e);
            }
        }

        /// <summary>
        /// Resets the control's cursor. OnDragDrop calls this as its last step.
        /// </summary>
        private void SetDefaultCursor()
        {   this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void OnDragLeave(object sender, System.EventArgs e)
        {   Nop.Line();
        }

        /// <summary>
        /// Returns the dragged TreeListNode payload, or null when the data is not a node.
        /// </summary>
        private TreeListNode GetDragNode(IDataObject data)
        {   return data.GetData(typeof(TreeListNode)) as TreeListNode;
        }

        private void OnDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {   TreeListNode l_DragNode = GetDragNode(e.Data);
            // Dragging from the available list copies the descriptor in, and dragging within the
            // selected list reorders it. Any other source with a node leaves the effect unchanged.
            if(l_DragNode != null)
            {   if(l_DragNode.TreeList == m_AvailableFiledsTreeList) { e.Effect = DragDropEffects.Copy; }
                else if(l_DragNode.TreeList == m_SelectedDataFieldsTreeList) { e.Effect = DragDropEffects.Move; }
            }
            else { e.Effect = DragDropEffects.None; }
        }

        private void OnDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {   if (!(sender is TreeList)) { return; }
            string[] l_DataFormats = e.Data.GetFormats();
            // A drop is ignored when it carries more than one format and the first one is not the
            // tree-node type name. With a single format it goes through to the GetData check
            // below.
            if (l_DataFormats != null && l_DataFormats.Length > 1 && l_DataFormats[0].CompareTo("DevExpress.XtraTreeList.Nodes.TreeListNode") != 0)
            {   return;
            }
            // Only drops whose payload is a TreeListNode reach the hit test. Any other payload
            // ends with the cursor reset.
            TreeListNode l_OldNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            if(l_OldNode != null)
            {   TreeListHitInfo l_TreeListHitInfo = m_SelectedDataFieldsTreeList.CalcHitInfo(m_SelectedDataFieldsTreeList.PointToClient(new Point(e.X, e.Y)));
                // The hit node's Id is passed as the list index for both insert and move, and a
                // move uses the dragged node's Id as the source. Example: a copy dropped on the
                // row whose Id is 2 inserts before the item at index 2.
                TreeListNode l_HitNode = l_TreeListHitInfo.Node;
                // Cell, select image and empty space count as drop targets. Empty space arrives
                // with no node and is handled as an append when copying; a move there is ignored.
                if (l_TreeListHitInfo.HitInfoType == HitInfoType.Cell || l_TreeListHitInfo.HitInfoType == HitInfoType.SelectImage || l_TreeListHitInfo.HitInfoType == HitInfoType.Empty)
                {   if (e.Effect == DragDropEffects.Copy)
                    {   if (l_HitNode != null)
                        {   InsertField(l_OldNode, l_TreeListHitInfo.Node.Id);
                        }
                        else { AddField(l_OldNode); }
                    }
                    else if(e.Effect == DragDropEffects.Move)
                    {   if (l_HitNode != null) { MoveField(l_OldNode.Id, l_HitNode.Id); }
                    }
                }
            }
            // This runs whether or not the drop changed anything.
            SetDefaultCursor();
        }

        private void OnDragLeaveSelectedFields(object sender, System.EventArgs e)
        {   TreeListNode l_HighlightedNode = m_SelectedDataFieldsTreeList.FocusedNode;
        }
	}
}
