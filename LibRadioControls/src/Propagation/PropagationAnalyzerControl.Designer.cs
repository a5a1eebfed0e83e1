using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LibCore;
using LibControls.Maps;
using LibInterfaces;
using LibPluginInterfaces.Layer;
using LibSharedHelpers;
using LibRadioEngineering.Interfaces;
using LibRadioDatabases;
using LibPropagation;

namespace LibRadioControls.Propagation
  {
  partial class PropagationAnalyzerControl
    {
    #region Initialization


    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    #region Windows Form Designer generated code

    private void InitializeComponent()
      {
      this.components = new System.ComponentModel.Container();
      this.m_SplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
      this.m_GroupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.m_PropagationMatrixCalculatorDesigner = new LibRadioControls.PropagationMatrixCalculatorDesigner();
      this.m_PropagationContourDesigner = new LibRadioControls.PropagationContourDesigner();
      this.m_PropagationObjectSelector = new LibRadioControls.PropagationObjectSelector();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.m_CompositeCombinerControl = new LibRadioControls.CompositeCombinerControl();
      this.m_ButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
      this.m_ControlHelpersControl = new LibSharedHelpers.ControlHelpersControl();
      this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.m_PropagationMatrixButton = new DevExpress.XtraBars.BarButtonItem();
      this.m_ProppagationMatricesButton = new DevExpress.XtraBars.BarButtonItem();
      this.m_btnPropagationContour = new DevExpress.XtraBars.BarButtonItem();
      this.m_btnAddRadios = new DevExpress.XtraBars.BarButtonItem();
      this.bar3 = new DevExpress.XtraBars.Bar();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
      this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
      this.m_btnPropagationMatrix_Highlighted = new DevExpress.XtraBars.BarButtonItem();
      this.m_btnPropagationMatrix_Displayed = new DevExpress.XtraBars.BarButtonItem();
      this.m_btnPropagationMatrix_All = new DevExpress.XtraBars.BarButtonItem();
      ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).BeginInit();
      this.m_SplitContainerControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_GroupControl2)).BeginInit();
      this.m_GroupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
      this.SuspendLayout();
      //
      //m_SplitContainerControl
      //
      this.m_SplitContainerControl.AutoSize = true;
      this.m_SplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_SplitContainerControl.Location = new System.Drawing.Point(0, 26);
      this.m_SplitContainerControl.Name = "m_SplitContainerControl";
      //
      //m_SplitContainerControl.Panel1
      //
      this.m_SplitContainerControl.Panel1.Controls.Add(this.m_GroupControl2);
      this.m_SplitContainerControl.Panel1.Controls.Add(this.groupControl1);
      this.m_SplitContainerControl.Panel1.Text = "Panel1";
      //
      //m_SplitContainerControl.Panel2
      //
      this.m_SplitContainerControl.Panel2.Controls.Add(this.m_ControlHelpersControl);
      this.m_SplitContainerControl.Panel2.Text = "Panel2";
      this.m_SplitContainerControl.Size = new System.Drawing.Size(795, 514);
      this.m_SplitContainerControl.SplitterPosition = 411;
      this.m_SplitContainerControl.TabIndex = 0;
      this.m_SplitContainerControl.Text = "splitContainerControl1";
      //
      //m_GroupControl2
      //
      this.m_GroupControl2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_GroupControl2.AppearanceCaption.ForeColor = System.Drawing.Color.Navy;
      this.m_GroupControl2.AppearanceCaption.Options.UseFont = true;
      this.m_GroupControl2.AppearanceCaption.Options.UseForeColor = true;
      this.m_GroupControl2.Controls.Add(this.m_PropagationMatrixCalculatorDesigner);
      this.m_GroupControl2.Controls.Add(this.m_PropagationContourDesigner);
      this.m_GroupControl2.Controls.Add(this.m_PropagationObjectSelector);
      this.m_GroupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_GroupControl2.Location = new System.Drawing.Point(0, 98);
      this.m_GroupControl2.Name = "m_GroupControl2";
      this.m_GroupControl2.Size = new System.Drawing.Size(407, 412);
      this.m_GroupControl2.TabIndex = 2;
      this.m_GroupControl2.Text = "Radios";
      //
      //m_PropagationMatrixCalculatorDesigner
      //
      this.m_PropagationMatrixCalculatorDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_PropagationMatrixCalculatorDesigner.Location = new System.Drawing.Point(2, 20);
      this.m_PropagationMatrixCalculatorDesigner.Name = "m_PropagationMatrixCalculatorDesigner";
      this.m_PropagationMatrixCalculatorDesigner.Size = new System.Drawing.Size(403, 390);
      this.m_PropagationMatrixCalculatorDesigner.TabIndex = 2;
      //
      //m_PropagationContourDesigner
      //
      this.m_PropagationContourDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_PropagationContourDesigner.Location = new System.Drawing.Point(2, 20);
      this.m_PropagationContourDesigner.Name = "m_PropagationContourDesigner";
      this.m_PropagationContourDesigner.Size = new System.Drawing.Size(403, 390);
      this.m_PropagationContourDesigner.TabIndex = 1;
      this.m_PropagationContourDesigner.Visible = false;
      //
      //m_PropagationObjectSelector
      //
      this.m_PropagationObjectSelector.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_PropagationObjectSelector.Location = new System.Drawing.Point(2, 20);
      this.m_PropagationObjectSelector.Name = "m_PropagationObjectSelector";
      this.m_PropagationObjectSelector.Size = new System.Drawing.Size(403, 390);
      this.m_PropagationObjectSelector.TabIndex = 0;
      //
      //groupControl1
      //
      this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.groupControl1.AppearanceCaption.ForeColor = System.Drawing.Color.Navy;
      this.groupControl1.AppearanceCaption.Options.UseFont = true;
      this.groupControl1.AppearanceCaption.Options.UseForeColor = true;
      this.groupControl1.Controls.Add(this.m_CompositeCombinerControl);
      this.groupControl1.Controls.Add(this.m_ButtonRefresh);
      this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupControl1.Location = new System.Drawing.Point(0, 0);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(407, 98);
      this.groupControl1.TabIndex = 1;
      this.groupControl1.Text = "Matrix Type";
      //
      //m_CompositeCombinerControl
      //
      this.m_CompositeCombinerControl.EditObject = null;
      this.m_CompositeCombinerControl.Location = new System.Drawing.Point(5, 32);
      this.m_CompositeCombinerControl.Name = "m_CompositeCombinerControl";
      this.m_CompositeCombinerControl.Size = new System.Drawing.Size(288, 63);
      this.m_CompositeCombinerControl.TabIndex = 1;
      this.m_CompositeCombinerControl.NewObjectSelectedEvent += new System.EventHandler(this.m_CompositeCombinerControl_NewObjectSelectedEvent);
      //
      //m_ButtonRefresh
      //
      this.m_ButtonRefresh.Image = global::LibRadioControls.Properties.Resources.Refresh16x16;
      this.m_ButtonRefresh.Location = new System.Drawing.Point(317, 33);
      this.m_ButtonRefresh.Name = "m_ButtonRefresh";
      this.m_ButtonRefresh.Size = new System.Drawing.Size(69, 24);
      this.m_ButtonRefresh.TabIndex = 2;
      this.m_ButtonRefresh.Text = "Refresh";
      this.m_ButtonRefresh.Click += new System.EventHandler(this.m_ButtonRefresh_Click);
      //
      //m_ControlHelpersControl
      //
      this.m_ControlHelpersControl.Enabled = false;
      this.m_ControlHelpersControl.Location = new System.Drawing.Point(5, 4);
      this.m_ControlHelpersControl.Name = "m_ControlHelpersControl";
      this.m_ControlHelpersControl.Size = new System.Drawing.Size(317, 31);
      this.m_ControlHelpersControl.TabIndex = 3;
      this.m_ControlHelpersControl.Visible = false;
      //
      //m_BarManager
      //
      this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
      this.m_BarManager.DockControls.Add(this.barDockControlTop);
      this.m_BarManager.DockControls.Add(this.barDockControlBottom);
      this.m_BarManager.DockControls.Add(this.barDockControlLeft);
      this.m_BarManager.DockControls.Add(this.barDockControlRight);
      this.m_BarManager.Form = this;
      this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_btnAddRadios,
            this.barButtonItem3,
            this.m_btnPropagationContour,
            this.barSubItem1,
            this.m_btnPropagationMatrix_Highlighted,
            this.m_btnPropagationMatrix_Displayed,
            this.m_btnPropagationMatrix_All,
            this.m_PropagationMatrixButton,
            this.m_ProppagationMatricesButton});
      this.m_BarManager.MaxItemId = 14;
      this.m_BarManager.StatusBar = this.bar3;
      //
      //bar1
      //
      this.bar1.BarName = "Tools";
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 0;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_PropagationMatrixButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_ProppagationMatricesButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_btnPropagationContour, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_btnAddRadios, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
      this.bar1.OptionsBar.AllowQuickCustomization = false;
      this.bar1.OptionsBar.DisableCustomization = true;
      this.bar1.OptionsBar.DrawDragBorder = false;
      this.bar1.OptionsBar.UseWholeRow = true;
      this.bar1.Text = "Tools";
      //
      //m_PropagationMatrixButton
      //
      this.m_PropagationMatrixButton.Caption = "Define Radios";
      this.m_PropagationMatrixButton.Glyph = global::LibRadioControls.Properties.Resources.PerRedTransmitter16x16;
      this.m_PropagationMatrixButton.Id = 11;
      this.m_PropagationMatrixButton.Name = "m_PropagationMatrixButton";
      this.m_PropagationMatrixButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_PropagationMatrixButton_ItemClick);
      //
      //m_ProppagationMatricesButton
      //
      this.m_ProppagationMatricesButton.Caption = "Propagation Matrices";
      this.m_ProppagationMatricesButton.Glyph = global::LibRadioControls.Properties.Resources.FSMap16x16;
      this.m_ProppagationMatricesButton.Id = 12;
      this.m_ProppagationMatricesButton.Name = "m_ProppagationMatricesButton";
      this.m_ProppagationMatricesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ProppagationMatricesButton_ItemClick);
      //
      //m_btnPropagationContour
      //
      this.m_btnPropagationContour.Caption = "Propagation Contours";
      this.m_btnPropagationContour.Glyph = global::LibRadioControls.Properties.Resources.Contour16x16E;
      this.m_btnPropagationContour.Id = 6;
      this.m_btnPropagationContour.Name = "m_btnPropagationContour";
      this.m_btnPropagationContour.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnPropagationContour_ItemClick);
      //
      //m_btnAddRadios
      //
      this.m_btnAddRadios.Caption = "Analyzed Radios";
      this.m_btnAddRadios.Glyph = global::LibRadioControls.Properties.Resources.RedTransmitter16x16;
      this.m_btnAddRadios.Id = 0;
      this.m_btnAddRadios.Name = "m_btnAddRadios";
      this.m_btnAddRadios.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnAddRadios_ItemClick);
      //
      //bar3
      //
      this.bar3.BarName = "Status bar";
      this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
      this.bar3.DockCol = 0;
      this.bar3.DockRow = 0;
      this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      this.bar3.OptionsBar.AllowQuickCustomization = false;
      this.bar3.OptionsBar.DrawDragBorder = false;
      this.bar3.OptionsBar.UseWholeRow = true;
      this.bar3.Text = "Status bar";
      //
      //barButtonItem3
      //
      this.barButtonItem3.Caption = "Calculate Propagation Matrix (Highlighted Radios)";
      this.barButtonItem3.Id = 4;
      this.barButtonItem3.Name = "barButtonItem3";
      //
      //barSubItem1
      //
      this.barSubItem1.Caption = "Propagation Matrix";
      this.barSubItem1.Id = 7;
      this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnPropagationMatrix_Highlighted),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnPropagationMatrix_Displayed),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnPropagationMatrix_All)});
      this.barSubItem1.Name = "barSubItem1";
      this.barSubItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      //
      //m_btnPropagationMatrix_Highlighted
      //
      this.m_btnPropagationMatrix_Highlighted.Caption = "For Selected Radios";
      this.m_btnPropagationMatrix_Highlighted.Id = 8;
      this.m_btnPropagationMatrix_Highlighted.Name = "m_btnPropagationMatrix_Highlighted";
      this.m_btnPropagationMatrix_Highlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnPropagationMatrix_Highlighted_ItemClick);
      //
      //m_btnPropagationMatrix_Displayed
      //
      this.m_btnPropagationMatrix_Displayed.Caption = "For Displayed Radios";
      this.m_btnPropagationMatrix_Displayed.Id = 9;
      this.m_btnPropagationMatrix_Displayed.Name = "m_btnPropagationMatrix_Displayed";
      this.m_btnPropagationMatrix_Displayed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnPropagationMatrix_Displayed_ItemClick);
      //
      //m_btnPropagationMatrix_All
      //
      this.m_btnPropagationMatrix_All.Caption = "For All Radios";
      this.m_btnPropagationMatrix_All.Id = 10;
      this.m_btnPropagationMatrix_All.Name = "m_btnPropagationMatrix_All";
      this.m_btnPropagationMatrix_All.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnPropagationMatrix_All_ItemClick);
      //
      //PropagationAnalyzerControl
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_SplitContainerControl);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "PropagationAnalyzerControl";
      this.Size = new System.Drawing.Size(795, 562);
      ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).EndInit();
      this.m_SplitContainerControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_GroupControl2)).EndInit();
      this.m_GroupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
      }

    #endregion

    #endregion
    // Private fields

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SplitContainerControl m_SplitContainerControl;
    private PropagationObjectSelector m_PropagationObjectSelector;
    private DevExpress.XtraBars.BarManager m_BarManager;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.Bar bar3;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem m_btnAddRadios;
    private DevExpress.XtraBars.BarButtonItem barButtonItem3;
    private DevExpress.XtraBars.BarButtonItem m_btnPropagationContour;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private CompositeCombinerControl m_CompositeCombinerControl;
    private DevExpress.XtraEditors.GroupControl m_GroupControl2;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem m_btnPropagationMatrix_Highlighted;
    private DevExpress.XtraBars.BarButtonItem m_btnPropagationMatrix_Displayed;
    private DevExpress.XtraBars.BarButtonItem m_btnPropagationMatrix_All;
    private DevExpress.XtraEditors.SimpleButton m_ButtonRefresh;
    private PropagationContourDesigner m_PropagationContourDesigner;
    private PropagationMatrixCalculatorDesigner m_PropagationMatrixCalculatorDesigner;
    private DevExpress.XtraBars.BarButtonItem m_PropagationMatrixButton;
    private ControlHelpersControl m_ControlHelpersControl;
    private DevExpress.XtraBars.BarButtonItem m_ProppagationMatricesButton;
    private MacroPropagationStudy m_MacroPropagationStudy; // this study
    private MapControl2D m_MapControl2D;
    private ILayerPlugin m_CompositeMatrixLayer;  // maintain cache
    }
  }
