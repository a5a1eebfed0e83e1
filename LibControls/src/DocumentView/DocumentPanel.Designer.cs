#pragma warning disable 1591
namespace LibControls.DocumentView
{
  partial class DocumentPanel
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
      if( disposing && components != null) components.Dispose();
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentPanel));
      this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
      this.m_TopPanel = new DevExpress.XtraEditors.PanelControl();
      this.m_OpenInDesignerMode = new DevExpress.XtraEditors.SimpleButton();
      this.m_PinButton = new DevExpress.XtraEditors.SimpleButton();
      this.m_MinimizeMaximizeButton = new DevExpress.XtraEditors.SimpleButton();
      this.m_HideButton = new DevExpress.XtraEditors.SimpleButton();
      this.m_CloseButton = new DevExpress.XtraEditors.SimpleButton();
      this.m_LabelButtonBackGround = new DevExpress.XtraEditors.SimpleButton();
      this.m_ContentPanel = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.m_TopPanel)).BeginInit();
      this.m_TopPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_ContentPanel)).BeginInit();
      this.SuspendLayout();
      // 
      // m_ImageList
      // 
      this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
      this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.m_ImageList.Images.SetKeyName(0, "AreaExtent16x16.png");
      this.m_ImageList.Images.SetKeyName(1, "CloseCross16x16.png");
      // 
      // m_TopPanel
      // 
      this.m_TopPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.m_TopPanel.Appearance.ForeColor = System.Drawing.Color.Black;
      this.m_TopPanel.Appearance.Options.UseBackColor = true;
      this.m_TopPanel.Appearance.Options.UseForeColor = true;
      this.m_TopPanel.Controls.Add(this.m_OpenInDesignerMode);
      this.m_TopPanel.Controls.Add(this.m_PinButton);
      this.m_TopPanel.Controls.Add(this.m_MinimizeMaximizeButton);
      this.m_TopPanel.Controls.Add(this.m_HideButton);
      this.m_TopPanel.Controls.Add(this.m_CloseButton);
      this.m_TopPanel.Controls.Add(this.m_LabelButtonBackGround);
      this.m_TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_TopPanel.Location = new System.Drawing.Point(3, 3);
      this.m_TopPanel.Name = "m_TopPanel";
      this.m_TopPanel.Size = new System.Drawing.Size(370, 25);
      this.m_TopPanel.TabIndex = 6;
      this.m_TopPanel.Text = "panelControl1";
      // 
      // m_OpenInDesignerMode
      // 
      this.m_OpenInDesignerMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.m_OpenInDesignerMode.Appearance.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.m_OpenInDesignerMode.Appearance.ForeColor = System.Drawing.Color.DarkRed;
      this.m_OpenInDesignerMode.Appearance.Options.UseFont = true;
      this.m_OpenInDesignerMode.Appearance.Options.UseForeColor = true;
      this.m_OpenInDesignerMode.Image = global::LibControls.Properties.Resources.Pencil16x16;
      this.m_OpenInDesignerMode.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.m_OpenInDesignerMode.ImageList = this.m_ImageList;
      this.m_OpenInDesignerMode.Location = new System.Drawing.Point(270, 1);
      this.m_OpenInDesignerMode.Name = "m_OpenInDesignerMode";
      this.m_OpenInDesignerMode.Size = new System.Drawing.Size(20, 23);
      this.m_OpenInDesignerMode.TabIndex = 12;
      this.m_OpenInDesignerMode.Text = "´";
      this.m_OpenInDesignerMode.ToolTip = "Close this Document Panel";
      this.m_OpenInDesignerMode.Click += new System.EventHandler(this.m_OpenInDesignerMode_Click);
      // 
      // m_PinButton
      // 
      this.m_PinButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.m_PinButton.Appearance.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.m_PinButton.Appearance.Options.UseFont = true;
      this.m_PinButton.ImageList = this.m_ImageList;
      this.m_PinButton.Location = new System.Drawing.Point(290, 1);
      this.m_PinButton.Name = "m_PinButton";
      this.m_PinButton.Size = new System.Drawing.Size(20, 23);
      this.m_PinButton.TabIndex = 11;
      this.m_PinButton.Text = "\u00AD";
      this.m_PinButton.ToolTip = "Pin/Unpin Document Panel";
      this.m_PinButton.Click += new System.EventHandler(this.m_PinButton_Click);
      // 
      // m_MinimizeMaximizeButton
      // 
      this.m_MinimizeMaximizeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.m_MinimizeMaximizeButton.Appearance.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.m_MinimizeMaximizeButton.Appearance.Options.UseFont = true;
      this.m_MinimizeMaximizeButton.ImageList = this.m_ImageList;
      this.m_MinimizeMaximizeButton.Location = new System.Drawing.Point(310, 1);
      this.m_MinimizeMaximizeButton.Name = "m_MinimizeMaximizeButton";
      this.m_MinimizeMaximizeButton.Size = new System.Drawing.Size(20, 23);
      this.m_MinimizeMaximizeButton.TabIndex = 10;
      this.m_MinimizeMaximizeButton.Text = "¾";
      this.m_MinimizeMaximizeButton.ToolTip = "Minimize this Document Panel";
      this.m_MinimizeMaximizeButton.Click += new System.EventHandler(this.m_MinimizeMaximizeButton_Click);
      // 
      // m_HideButton
      // 
      this.m_HideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.m_HideButton.Appearance.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.m_HideButton.Appearance.Options.UseFont = true;
      this.m_HideButton.ImageList = this.m_ImageList;
      this.m_HideButton.Location = new System.Drawing.Point(329, 1);
      this.m_HideButton.Name = "m_HideButton";
      this.m_HideButton.Size = new System.Drawing.Size(20, 23);
      this.m_HideButton.TabIndex = 9;
      this.m_HideButton.Text = "Æ";
      this.m_HideButton.ToolTip = "Hide";
      this.m_HideButton.Click += new System.EventHandler(this.m_HideButton_Click);
      // 
      // m_CloseButton
      // 
      this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.m_CloseButton.Appearance.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.m_CloseButton.Appearance.ForeColor = System.Drawing.Color.DarkRed;
      this.m_CloseButton.Appearance.Options.UseFont = true;
      this.m_CloseButton.Appearance.Options.UseForeColor = true;
      this.m_CloseButton.ImageList = this.m_ImageList;
      this.m_CloseButton.Location = new System.Drawing.Point(348, 1);
      this.m_CloseButton.Name = "m_CloseButton";
      this.m_CloseButton.Size = new System.Drawing.Size(20, 23);
      this.m_CloseButton.TabIndex = 8;
      this.m_CloseButton.Text = "´";
      this.m_CloseButton.ToolTip = "Close this Document Panel";
      this.m_CloseButton.Click += new System.EventHandler(this.OnCloseButtonClick);
      // 
      // m_LabelButtonBackGround
      // 
      this.m_LabelButtonBackGround.AllowFocus = false;
      this.m_LabelButtonBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.m_LabelButtonBackGround.Appearance.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
      this.m_LabelButtonBackGround.Appearance.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
      this.m_LabelButtonBackGround.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.m_LabelButtonBackGround.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.m_LabelButtonBackGround.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.m_LabelButtonBackGround.Appearance.Options.UseBackColor = true;
      this.m_LabelButtonBackGround.Appearance.Options.UseFont = true;
      this.m_LabelButtonBackGround.Appearance.Options.UseForeColor = true;
      this.m_LabelButtonBackGround.Appearance.Options.UseTextOptions = true;
      this.m_LabelButtonBackGround.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.m_LabelButtonBackGround.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.m_LabelButtonBackGround.Location = new System.Drawing.Point(0, 0);
      this.m_LabelButtonBackGround.Name = "m_LabelButtonBackGround";
      this.m_LabelButtonBackGround.Size = new System.Drawing.Size(268, 23);
      this.m_LabelButtonBackGround.TabIndex = 7;
      this.m_LabelButtonBackGround.Text = "This is a title";
      this.m_LabelButtonBackGround.MouseLeave += new System.EventHandler(this.m_PanButton_MouseLeave);
      this.m_LabelButtonBackGround.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_PanButton_MouseDown);
      this.m_LabelButtonBackGround.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_PanButton_MouseMove);
      this.m_LabelButtonBackGround.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_PanButton_MouseUp);
      // 
      // m_ContentPanel
      // 
      this.m_ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ContentPanel.Location = new System.Drawing.Point(3, 28);
      this.m_ContentPanel.Name = "m_ContentPanel";
      this.m_ContentPanel.Padding = new System.Windows.Forms.Padding(3);
      this.m_ContentPanel.Size = new System.Drawing.Size(370, 277);
      this.m_ContentPanel.TabIndex = 7;
      this.m_ContentPanel.Text = "panelControl1";
      // 
      // DocumentPanel
      // 
      this.Appearance.BackColor = System.Drawing.SystemColors.Control;
      this.Appearance.Options.UseBackColor = true;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.m_ContentPanel);
      this.Controls.Add(this.m_TopPanel);
      this.Name = "DocumentPanel";
      this.Padding = new System.Windows.Forms.Padding(3);
      this.Size = new System.Drawing.Size(376, 308);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DocumentPanel_MouseDown);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DocumentPanel_MouseMove);
      this.MouseLeave += new System.EventHandler(this.DocumentPanel_MouseLeave);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DocumentPanel_MouseUp);
      ((System.ComponentModel.ISupportInitialize)(this.m_TopPanel)).EndInit();
      this.m_TopPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_ContentPanel)).EndInit();
      this.ResumeLayout(false);

		}
    #endregion

    private System.Windows.Forms.ImageList m_ImageList;
    private DevExpress.XtraEditors.PanelControl m_TopPanel;
    private DevExpress.XtraEditors.SimpleButton m_PinButton;
    private DevExpress.XtraEditors.SimpleButton m_MinimizeMaximizeButton;
    private DevExpress.XtraEditors.SimpleButton m_HideButton;
    private DevExpress.XtraEditors.PanelControl m_ContentPanel;
    private DevExpress.XtraEditors.SimpleButton m_LabelButtonBackGround;
    private DevExpress.XtraEditors.SimpleButton m_CloseButton;
    private DevExpress.XtraEditors.SimpleButton m_OpenInDesignerMode;
  }
}
#pragma warning restore 1591
