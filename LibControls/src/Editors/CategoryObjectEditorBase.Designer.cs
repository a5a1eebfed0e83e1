using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Windows.Forms;
namespace LibControls.Editors
{
    partial class CategoryObjectEditorBase
    {
        private const int c_RSObjectImageIndex = 8;
        private const int c_UserObjectImageIndex = 9;
        private const int c_UserDefaultObjectImageIndex = 15;
        private const int c_RSDefaultObjectImageIndex = 16;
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryObjectEditorBase));
            m_ImageList = new ImageList(this.components);
            m_CategoryGroup = new DevExpress.XtraEditors.GroupControl();
            m_BarManager = new DevExpress.XtraBars.BarManager(components);
            m_ButtonBar = new Bar();
            m_ComboBoxEditItem = new DevExpress.XtraBars.BarEditItem();
            this.m_ObjectSelectorComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            m_GetDefault = new DevExpress.XtraBars.BarButtonItem();
            m_SetAsDefault = new DevExpress.XtraBars.BarButtonItem();
            m_RenameButton = new DevExpress.XtraBars.BarButtonItem();
            m_DeleteButton = new DevExpress.XtraBars.BarButtonItem();
            m_UpdateButton = new DevExpress.XtraBars.BarButtonItem();
            m_AddButton = new DevExpress.XtraBars.BarButtonItem();
            this.m_ImportButton = new DevExpress.XtraBars.BarButtonItem();
            this.m_ExportButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_CategoryGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ObjectSelectorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "Plus16x16.png");
            this.m_ImageList.Images.SetKeyName(1, "Update16x16.png");
            this.m_ImageList.Images.SetKeyName(2, "GetDefault16x16C.png");
            this.m_ImageList.Images.SetKeyName(3, "SetDefault16x16C.png");
            this.m_ImageList.Images.SetKeyName(4, "Save16x16.png");
            this.m_ImageList.Images.SetKeyName(5, "RemoveItem16x16.png");
            this.m_ImageList.Images.SetKeyName(6, "Rename16x16.png");
            this.m_ImageList.Images.SetKeyName(7, "Refresh16x16.png");
            this.m_ImageList.Images.SetKeyName(8, "Computer16x16A.png");
            this.m_ImageList.Images.SetKeyName(9, "User16x16.png");
            this.m_ImageList.Images.SetKeyName(10, "Pencil16x16.png");
            this.m_ImageList.Images.SetKeyName(11, "Stamp16x16.png");
            this.m_ImageList.Images.SetKeyName(12, "Import16x16A.png");
            this.m_ImageList.Images.SetKeyName(13, "Export16x16A.png");
            this.m_ImageList.Images.SetKeyName(14, "OriginalObject16x16A.png");
            this.m_ImageList.Images.SetKeyName(c_UserDefaultObjectImageIndex, "User_Selected16x16.png");
            this.m_ImageList.Images.SetKeyName(c_RSDefaultObjectImageIndex, "Computer_Selected16x16.png");
            // 
            // m_CategoryGroup
            // 
            this.m_CategoryGroup.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_CategoryGroup.AppearanceCaption.Options.UseFont = true;
            this.m_CategoryGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CategoryGroup.Location = new System.Drawing.Point(0, 26);
            this.m_CategoryGroup.Name = "m_CategoryGroup";
            this.m_CategoryGroup.Padding = new System.Windows.Forms.Padding(3);
            this.m_CategoryGroup.ShowCaption = false;
            this.m_CategoryGroup.Size = new System.Drawing.Size(450, 412);
            this.m_CategoryGroup.TabIndex = 21;
            this.m_CategoryGroup.Text = "Properties";
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_ButtonBar});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Images = this.m_ImageList;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.m_GetDefault,
            this.m_SetAsDefault,
            this.m_RenameButton,
            this.m_DeleteButton,
            this.m_UpdateButton,
            this.m_AddButton,
            this.m_ComboBoxEditItem,
            this.barEditItem1,
            this.m_ImportButton,
            this.m_ExportButton});
            this.m_BarManager.MaxItemId = 12;
            this.m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_ObjectSelectorComboBox,
            this.repositoryItemTextEdit1,
            this.repositoryItemImageComboBox1});
            // 
            // m_ButtonBar
            // 
            this.m_ButtonBar.BarName = "Custom 2";
            this.m_ButtonBar.DockCol = 0;
            this.m_ButtonBar.DockRow = 0;
            this.m_ButtonBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_ButtonBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_ComboBoxEditItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_ButtonBar.OptionsBar.AllowQuickCustomization = false;
            this.m_ButtonBar.OptionsBar.DisableCustomization = true;
            this.m_ButtonBar.OptionsBar.DrawDragBorder = false;
            this.m_ButtonBar.OptionsBar.UseWholeRow = true;
            this.m_ButtonBar.Text = "Custom 2";
            // 
            // m_ComboBoxEditItem
            // 
            this.m_ComboBoxEditItem.AutoFillWidth = true;
            this.m_ComboBoxEditItem.Edit = this.m_ObjectSelectorComboBox;
            this.m_ComboBoxEditItem.Id = 7;
            this.m_ComboBoxEditItem.Name = "m_ComboBoxEditItem";
            this.m_ComboBoxEditItem.EditValueChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // m_ObjectSelectorComboBox
            // 
            this.m_ObjectSelectorComboBox.AutoHeight = false;
            this.m_ObjectSelectorComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ObjectSelectorComboBox.Name = "m_ObjectSelectorComboBox";
            this.m_ObjectSelectorComboBox.SmallImages = this.m_ImageList;
            // 
            // barSubItem1
            // 
            this.barSubItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSubItem1.Caption = "Default Options";
            this.barSubItem1.Id = 0;
            this.barSubItem1.ImageIndex = 11;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_GetDefault),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_SetAsDefault),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_RenameButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DeleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_UpdateButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_AddButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ImportButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ExportButton)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // m_GetDefault
            // 
            this.m_GetDefault.Caption = "Get Default";
            this.m_GetDefault.Id = 1;
            this.m_GetDefault.ImageIndex = 2;
            this.m_GetDefault.Name = "m_GetDefault";
            this.m_GetDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_GetDefault_ItemClick);
            // 
            // m_SetAsDefault
            // 
            this.m_SetAsDefault.Caption = "Set Current Selection as Default";
            this.m_SetAsDefault.Id = 2;
            this.m_SetAsDefault.ImageIndex = 3;
            this.m_SetAsDefault.Name = "m_SetAsDefault";
            this.m_SetAsDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_SetAsDefault_ItemClick);
            // 
            // m_RenameButton
            // 
            this.m_RenameButton.Caption = "Rename Current Selection";
            this.m_RenameButton.Id = 3;
            this.m_RenameButton.ImageIndex = 10;
            this.m_RenameButton.Name = "m_RenameButton";
            this.m_RenameButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_RenameButton_ItemClick);
            // 
            // m_DeleteButton
            // 
            this.m_DeleteButton.Caption = "Delete Current Selection";
            this.m_DeleteButton.Id = 4;
            this.m_DeleteButton.ImageIndex = 5;
            this.m_DeleteButton.Name = "m_DeleteButton";
            this.m_DeleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_DeleteButton_ItemClick);
            // 
            // m_UpdateButton
            // 
            this.m_UpdateButton.Caption = "Save Changes";
            this.m_UpdateButton.Id = 5;
            this.m_UpdateButton.ImageIndex = 4;
            this.m_UpdateButton.Name = "m_UpdateButton";
            this.m_UpdateButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_UpdateButton_ItemClick);
            // 
            // m_AddButton
            // 
            this.m_AddButton.Caption = "Save Settings as New Selection";
            this.m_AddButton.Id = 6;
            this.m_AddButton.ImageIndex = 0;
            this.m_AddButton.Name = "m_AddButton";
            this.m_AddButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_AddButton_ItemClick);
            // 
            // m_ImportButton
            // 
            this.m_ImportButton.Caption = "Import Selections From File";
            this.m_ImportButton.Id = 10;
            this.m_ImportButton.ImageIndex = 12;
            this.m_ImportButton.Name = "m_ImportButton";
            this.m_ImportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ImportButton_ItemClick);
            // 
            // m_ExportButton
            // 
            this.m_ExportButton.Caption = "Export Selections To File";
            this.m_ExportButton.Id = 11;
            this.m_ExportButton.ImageIndex = 13;
            this.m_ExportButton.Name = "m_ExportButton";
            this.m_ExportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ExportButton_ItemClick);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 8;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // CategoryObjectEditorBase
            // 
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CategoryObjectEditorBase";
            this.Size = new System.Drawing.Size(532, 393);
            ((System.ComponentModel.ISupportInitialize)(this.m_CategoryGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ObjectSelectorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ImageList m_ImageList;
        private GroupControl m_CategoryGroup;

        private BarManager m_BarManager;
        private BarSubItem barSubItem1;

        private BarButtonItem m_GetDefault;
        private BarButtonItem m_SetAsDefault;
        private BarButtonItem m_RenameButton;
        private BarButtonItem m_DeleteButton;
        private BarButtonItem m_UpdateButton;
        private BarButtonItem m_AddButton;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarEditItem m_ComboBoxEditItem;
        private RepositoryItemImageComboBox m_ObjectSelectorComboBox;
        protected Bar m_ButtonBar;
        private BarEditItem barEditItem1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private BarButtonItem m_ImportButton;
        private BarButtonItem m_ExportButton;

    }
}
