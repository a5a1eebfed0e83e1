/*
 * Shows a map of an analyzed propagation study's combined matrix, next to a side panel holding an
 * object selector, a combiner selector and two buttons. Construction builds a 2D map control with
 * five named layers and docks it in the map panel. SetupCompositeMap later passes the analyzed
 * study, colour tables and radio labels and contours to those layers. The map is held in a
 * suppressed state during setup and released after the radio dialog closes, or on the first
 * Application.Idle after the visible map panel lays out. Picking a combiner replaces the study's
 * combiner, swaps the layer's colour table and redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LibControls.Maps;
using LibCore;
using LibCore.Helpers;
using LibInterfaces;
using LibMapPoint;
using LibPluginInterfaces.Layer;
using LibPointCollections.CoordinateSystems;
using LibPropagation;
using LibRadioEngineering;

namespace LibRadioControls
{
	public class CompositeMapControl : XtraUserControl
	{
	#region Private Attributes

		/// <summary>
		/// The study whose PropagationStudy_Analyzed feeds every layer; when it or its analyzed
		/// study is null, the setup methods return without doing anything.
		/// </summary>
		private LibPropagation.MacroPropagationStudy m_MacroPropagationStudy;
		private MapControl2D m_MapControl2D;
		private RadioBrowserAndCalculatorForm m_RadioBrowserAndCalculatorForm;
		/// <summary>
		/// Set once in InitializeCompositeMapControl; the other layers are not kept in fields and
		/// are looked up by name in MainLayer.
		/// </summary>
		private ILayerPlugin m_CompositeMatrixLayer;

	#endregion

	#region Public Properties

		public MacroPropagationStudy MacroPropagationStudy
		{
			get { return m_MacroPropagationStudy; }
			// Forwards the study to the map when the map exists; it does not rebuild the layers,
			// so SetupCompositeMap must be called afterwards.
			set { if (m_MapControl2D != null) m_MapControl2D.MacroPropagationStudy = value; m_MacroPropagationStudy = value; }
		}

	#endregion

	#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public CompositeMapControl()
			: base()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it uses m_MatrixListPanel and
			// m_CompositeMapPanel, which are created there.
			InitializeCompositeMapControl();
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="a_MacroPropagationStudy">MacroPropagationStudy</param>
		public CompositeMapControl(MacroPropagationStudy a_MacroPropagationStudy)
			: base()
		{
			// Stored before initialization so that InitializeCompositeMapControl hands this study
			// to the new map control.
			m_MacroPropagationStudy = a_MacroPropagationStudy;
			InitializeComponent();
			InitializeCompositeMapControl();
		}

	#endregion

	#region Public Methods

		public void RedrawCompositeMap()
		{
			if (m_CompositeMatrixLayer != null) m_CompositeMatrixLayer.ForceRedraw();
		}

		public void SetupCompositeMap()
		{
			if (m_MapControl2D == null) return;
			if (m_MacroPropagationStudy == null) return;
			if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null) return;

			// Suppression is not cleared here; OnRadioBrowserAndCalculatorButtonClick or OnIdle
			// clears it later.
			m_MapControl2D.InSuppressedState = true;

			m_PropagationObjectSelector.Setup(m_MacroPropagationStudy, m_MapControl2D);

		// Set map center.
			LatLonBoundingBox 	BBox = m_MacroPropagationStudy.PropagationStudy_Analyzed.GetStudyBoundigBox();
			// An empty box leaves the current map centre unchanged.
			if (BBox.IsEmpty == false) m_MapControl2D.MapCenter = BBox.CenterLocation;

		// Setup composite map.
			ILayerPlugin LayerPlugin_CompositeMatrixLayer = m_MapControl2D.MainLayer["Composite Matrix Layer"];
			// If no layer with this name exists, no matrix data is passed, but the labels,
			// contours, active layer and combiner are still set below.
			if (LayerPlugin_CompositeMatrixLayer != null)
			{
				Dictionary<string, object> Data_CompositeMatrixLayer = new Dictionary<string, object>();
				Data_CompositeMatrixLayer.Add("CompositeMatrixDataSource", m_MacroPropagationStudy.PropagationStudy_Analyzed);
				// "FSColorTable" always gets the fixed composite scale, while "ColorTable" follows
				// the current combiner.
				Data_CompositeMatrixLayer.Add("FSColorTable", GetCompositeFSColorTable());
				Data_CompositeMatrixLayer.Add("ColorTable", GetCombinerColorTable());
				LayerPlugin_CompositeMatrixLayer.SetupLayerData(Data_CompositeMatrixLayer);
			}

		// Setup radio labels.
			SetupRadioLabels();
			// Labels and contours both go to "Radio Layer"; each method sets a different property,
			// so their order does not matter.
			SetupRadioContours();

		// Set active layer.
			m_MapControl2D.ActiveDataLayerName = "Composite Matrix Layer";

		// Setup matrix combiner.
			m_MatrixCombinerSelector.EditObject = m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner;
		}

	#endregion

	#region Helper Methods

		/// <summary>
		/// Eight ascending dBu levels from 0 to 128, each created with the flag true and white at
		/// both ends.
		/// </summary>
		private ColorTable GetCompositeFSColorTable()
		{
			ColorTable ColorTable_Result = new ColorTable();
			ColorTable_Result.Unit = "dBu";
			ColorTable_Result.AddLevel(new ColorLevel((float)0.0, Color.FromArgb(255, 255, 255), true));
			ColorTable_Result.AddLevel(new ColorLevel((float)10.0, Color.FromArgb(128, 128, 128), true));
			ColorTable_Result.AddLevel(new ColorLevel((float)30.0, Color.FromArgb(0, 0, 255), true));
			ColorTable_Result.AddLevel(new ColorLevel((float)40.0, Color.FromArgb(0, 255, 255), true));
			ColorTable_Result.AddLevel(new ColorLevel((float)50.0, Color.FromArgb(0, 255, 0), true));
			ColorTable_Result.AddLevel(new ColorLevel((float)60.0, Color.FromArgb(255, 255, 0), true));
			ColorTable_Result.AddLevel(new ColorLevel((float)70.0, Color.FromArgb(255, 0, 0), true));
			ColorTable_Result.AddLevel(new ColorLevel((float)128.0, Color.FromArgb(255, 255, 255), true));
			return ColorTable_Result;
		}
		/// <summary>
		/// Nine dBu levels from -50 to 50, all created with the flag false; this table starts at
		/// negative values.
		/// </summary>
		private ColorTable GetDiffFSColorTable()
		{
			ColorTable ColorTable_Result = new ColorTable();
			ColorTable_Result.Unit = "dBu";
			ColorTable_Result.AddLevel(new ColorLevel((float)(-50.0), Color.FromArgb(183, 90, 223), false));
			ColorTable_Result.AddLevel(new ColorLevel((float)(-30.0), Color.FromArgb(010, 008, 255), false));
			ColorTable_Result.AddLevel(new ColorLevel((float)(-20.0), Color.FromArgb(130, 122, 255), false));
			ColorTable_Result.AddLevel(new ColorLevel((float)(-10.0), Color.FromArgb(000, 254, 255), false));
			ColorTable_Result.AddLevel(new ColorLevel((float)0.0, Color.Yellow, false));
			ColorTable_Result.AddLevel(new ColorLevel((float)10.0, Color.FromArgb(237, 169, 042), false));
			ColorTable_Result.AddLevel(new ColorLevel((float)20.0, Color.FromArgb(250, 135, 132), false));
			ColorTable_Result.AddLevel(new ColorLevel((float)30.0, Color.FromArgb(254, 001, 000), false));
			ColorTable_Result.AddLevel(new ColorLevel((float)50.0, Color.FromArgb(206, 090, 090),false));
			return ColorTable_Result;
		}
		/// <summary>
		/// A single level at 0 dBu, whose colour comes from RadioColors.RandomColor.
		/// </summary>
		private ColorTable GetMaxFSColorTable()
		{
			ColorTable ColorTable_Result = new ColorTable();
			ColorTable_Result.Unit = "dBu";
			ColorTable_Result.AddLevel(new ColorLevel((float)0.0, RadioColors.RandomColor(), true));
			return ColorTable_Result;
		}

		/// <summary>
		/// The colour scale for the study's combiner, as choosing it and each calculation set it.
		/// </summary>
		private ColorTable GetCombinerColorTable()
		{
			// Matches the combiner name exactly and case-sensitively, so "difference max-min"
			// falls through to the composite table. The study, its analyzed study and its combiner
			// must all be non-null.
			if (m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner.Name == "Difference Max-Min")
			{
				return GetDiffFSColorTable();
			}
			else if (m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner.Name == "Most Likely Server")
			{
				return GetMaxFSColorTable();
			}
			else
			{
				return GetCompositeFSColorTable();
			}
		}

		/// <summary>
		/// True while OnIdle is subscribed to Application.Idle; it keeps OnMapPanelLayout from
		/// subscribing twice.
		/// </summary>
		private bool m_IsOnIdleActive;

		private void InitializeCompositeMapControl()
		{
			// Makes the method run only once, even when both constructors' paths reach it.
			if(m_MapControl2D!=null) return;

			m_MatrixListPanel.SuspendLayout();

			m_MapControl2D = new MapControl2D();
			// Hidden while its layers are created; shown again once docking and the delegates are
			// set.
			m_MapControl2D.Visible = false;
			m_MapControl2D.Parent = this;
			m_MapControl2D.MacroPropagationStudy = m_MacroPropagationStudy;

			m_CompositeMatrixLayer=m_MapControl2D.CreateAndAddLayerToMap("Composite Matrix Layer");

			ILayerPlugin LayerPlugin_Roads = m_MapControl2D.CreateAndAddLayerToMap("Road Layer");

			ILayerPlugin LayerPlugin_Terrain3Sec = m_MapControl2D.CreateAndAddLayerToMap("Terrain 3 sec");
			// Only the terrain layer's alpha is changed; the other layers keep their defaults.
			LayerPlugin_Terrain3Sec.Alpha = 42;

			ILayerPlugin LayerPlugin_RadioLayer = m_MapControl2D.CreateAndAddLayerToMap("Radio Layer");

			ILayerPlugin LayerPlugin_LinearScaleLayerBuilding = m_MapControl2D.CreateAndAddLayerToMap("Linear Scale Layer");

			m_MapControl2D.Location = new Point(0, 0);
			m_MapControl2D.Name = "m_CompositeMapControl";
			m_MapControl2D.Resizing = true;
			m_MapControl2D.TabIndex = 0;
			m_MapControl2D.Dock=DockStyle.Fill;
			m_MapControl2D.Visible = true;
			// The map calls these delegates for its 3D surface and for place lookups.
			m_MapControl2D.Provide3DMapSurfaceMethod=Map3DSurfaceProviders.Provide3DMapTerrainSurface;
			m_MapControl2D.LookupPlaceMethod = MapPointHelper.LocationLookup;
		
			// Adding the map to the panel re-parents it away from this control, so the panel's
			// Fill docking decides the map's size.
			m_CompositeMapPanel.Controls.Add(m_MapControl2D);

		#region Wait for map to appear
			// Processes pending window messages so the map can create and paint itself before the
			// constructor returns.
			Application.DoEvents();
		#endregion

			m_MatrixListPanel.ResumeLayout();
		}

		private void m_RecalculateCompositeMap_Click(object sender, EventArgs e)
		{
			RecalculateCompositeMap();
		}
		private void SetupRadioLabels()
		{
		// Sanity checks.
			if (m_MacroPropagationStudy == null) return;
			if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null) return;

		// Get radio labels.
			List<MapLabel> MapLabels = m_MacroPropagationStudy.PropagationStudy_Analyzed.ExtractRadioLabels(true);
			// A null or empty list leaves whatever labels the radio layer already holds.
			if (MapLabels == null || MapLabels.Count == 0) return;

		// Get radio layer.
			ILayerPlugin LayerPlugin_RadioLayer = m_MapControl2D.MainLayer["Radio Layer"];
			if (LayerPlugin_RadioLayer == null) return;

		// Set radio labels in the radio layer.
			ObjectHelper.SetPropertyValue(LayerPlugin_RadioLayer, "RadioLabels", MapLabels);
		}
		private void SetupRadioContours()
		{
		// Sanity checks.
			if (m_MacroPropagationStudy == null) return;
			if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null) return;

		// Get Radio Contours.
			List<IDrawableCanvas> LRadioContours = m_MacroPropagationStudy.PropagationStudy_Analyzed.ExtractRadioContours(true);

		// Get radio layer.
			ILayerPlugin LayerPlugin_RadioLayer = m_MapControl2D.MainLayer["Radio Layer"];
			if (LayerPlugin_RadioLayer == null) return;

		// Set radio contours in the radio layer.
			ObjectHelper.SetPropertyValue(LayerPlugin_RadioLayer, "RadioContours", LRadioContours);
		}

		private void OnNewObjectSelectedEvent(object sender, EventArgs e)
		{
			CompositeCombinerControl CompositeCombinerControl_Sender = sender as CompositeCombinerControl;
			if (CompositeCombinerControl_Sender != null)
			{
				// Anything that is not a Combiner, including null, is replaced by a new combiner
				// of type Max.
				Combiner Cominer_May = CompositeCombinerControl_Sender.EditObject as Combiner;
				if (Cominer_May == null)
				{
					 Cominer_May = new Combiner();
					 Cominer_May.CombinerType=CombinerTypeEnum.Max;
				}

				// Must come before the colour table lookup, because GetCombinerColorTable reads
				// this combiner's name.
				m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner=Cominer_May;

				m_CompositeMatrixLayer.ColorTable = GetCombinerColorTable();

				RecalculateCompositeMap();
				// RecalculateCompositeMap already redraws the layer, so ForceRedraw runs twice on
				// each selection.
				RedrawCompositeMap();
			}
		}

		private void OnRadioBrowserAndCalculatorButtonClick(object sender, EventArgs e)
		{
			// Closes the previous instance before creating a new one.
			if (m_RadioBrowserAndCalculatorForm != null) m_RadioBrowserAndCalculatorForm.Close();
			m_RadioBrowserAndCalculatorForm = new RadioBrowserAndCalculatorForm();
			m_RadioBrowserAndCalculatorForm.MacroPropagationStudy = m_MacroPropagationStudy;
			// Modal: the map is rebuilt and released from suppression only after the dialog
			// closes.
			m_RadioBrowserAndCalculatorForm.ShowDialog();
			SetupCompositeMap();
			m_MapControl2D.InSuppressedState = false;
		}

		private void OnMapPanelLayout(object sender, LayoutEventArgs e)
		{
			// Subscribing only while the control is visible means the first idle after the map is
			// shown clears suppression.
			if (Visible)
			{
				if (m_IsOnIdleActive == false)
				{
					Application.Idle += new EventHandler(this.OnIdle);
					m_IsOnIdleActive=true;
				}
			}
		}
		private void OnIdle(object sender, EventArgs a)		
		{
			if (m_IsOnIdleActive==true)
			{
				// Unsubscribing here makes the handler run once per subscription; removal works
				// because delegates with the same target and method compare equal.
				Application.Idle-=new EventHandler(this.OnIdle);
				m_IsOnIdleActive=false;
				m_MapControl2D.InSuppressedState=false;
			}
		}

		/// <summary>
		/// Refreshes only the labels, contours and drawing; the layer's matrix data and colour
		/// tables stay as SetupCompositeMap left them.
		/// </summary>
		private void RecalculateCompositeMap()
		{
			SetupRadioLabels();
			SetupRadioContours();
			RedrawCompositeMap();
		}

	#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit Dispose, not during
			// finalization.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ButtonHolderPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_MatrixListPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_PropagationObjectSelector = new LibRadioControls.PropagationObjectSelector();
			this.m_MatrixCombinerSelector = new LibRadioControls.CompositeCombinerControl();
			this.m_ButtonBarPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_RecalculateCompositeMap = new DevExpress.XtraEditors.SimpleButton();
			this.m_CombinerPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_RadioBrowserAndCalculatorButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_CompositeMapPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_CollapsibleSplitter = new LibControls.Misc.CollapsibleSplitter();
			((System.ComponentModel.ISupportInitialize)(this.m_ButtonHolderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_MatrixListPanel)).BeginInit();
			this.m_MatrixListPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ButtonBarPanel)).BeginInit();
			this.m_ButtonBarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_CombinerPanel)).BeginInit();
			this.m_CombinerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_CompositeMapPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ButtonHolderPanel
			// 
			this.m_ButtonHolderPanel.Location = new System.Drawing.Point(0, 334);
			this.m_ButtonHolderPanel.Name = "m_ButtonHolderPanel";
			this.m_ButtonHolderPanel.Size = new System.Drawing.Size(524, 37);
			this.m_ButtonHolderPanel.TabIndex = 1;
			// 
			// m_MatrixListPanel
			// 
			this.m_MatrixListPanel.Controls.Add(this.m_PropagationObjectSelector);
			this.m_MatrixListPanel.Controls.Add(this.m_MatrixCombinerSelector);
			this.m_MatrixListPanel.Controls.Add(this.m_ButtonBarPanel);
			this.m_MatrixListPanel.Controls.Add(this.m_CombinerPanel);
			this.m_MatrixListPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_MatrixListPanel.Location = new System.Drawing.Point(0, 0);
			this.m_MatrixListPanel.Name = "m_MatrixListPanel";
			this.m_MatrixListPanel.Size = new System.Drawing.Size(204, 371);
			this.m_MatrixListPanel.TabIndex = 4;
			// 
			// m_PropagationObjectSelector
			// 
			this.m_PropagationObjectSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PropagationObjectSelector.Location = new System.Drawing.Point(2, 103);
			this.m_PropagationObjectSelector.Name = "m_PropagationObjectSelector";
			this.m_PropagationObjectSelector.Size = new System.Drawing.Size(200, 220);
			this.m_PropagationObjectSelector.TabIndex = 3;
			// 
			// m_MatrixCombinerSelector
			// 
			this.m_MatrixCombinerSelector.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_MatrixCombinerSelector.EditObject = null;
			this.m_MatrixCombinerSelector.Location = new System.Drawing.Point(2, 36);
			this.m_MatrixCombinerSelector.Name = "m_MatrixCombinerSelector";
			this.m_MatrixCombinerSelector.Size = new System.Drawing.Size(200, 67);
			this.m_MatrixCombinerSelector.TabIndex = 0;
			this.m_MatrixCombinerSelector.NewObjectSelectedEvent += new System.EventHandler(this.OnNewObjectSelectedEvent);
			// 
			// m_ButtonBarPanel
			// 
			this.m_ButtonBarPanel.Controls.Add(this.m_RecalculateCompositeMap);
			this.m_ButtonBarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_ButtonBarPanel.Location = new System.Drawing.Point(2, 323);
			this.m_ButtonBarPanel.Name = "m_ButtonBarPanel";
			this.m_ButtonBarPanel.Size = new System.Drawing.Size(200, 46);
			this.m_ButtonBarPanel.TabIndex = 4;
			// 
			// m_RecalculateCompositeMap
			// 
			this.m_RecalculateCompositeMap.Location = new System.Drawing.Point(10, 11);
			this.m_RecalculateCompositeMap.Name = "m_RecalculateCompositeMap";
			this.m_RecalculateCompositeMap.Size = new System.Drawing.Size(181, 23);
			this.m_RecalculateCompositeMap.TabIndex = 0;
			this.m_RecalculateCompositeMap.Text = "Update Composite Matrix";
			this.m_RecalculateCompositeMap.Click += new System.EventHandler(this.m_RecalculateCompositeMap_Click);
			// 
			// m_CombinerPanel
			// 
			this.m_CombinerPanel.Controls.Add(this.m_RadioBrowserAndCalculatorButton);
			this.m_CombinerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_CombinerPanel.Location = new System.Drawing.Point(2, 2);
			this.m_CombinerPanel.Name = "m_CombinerPanel";
			this.m_CombinerPanel.Size = new System.Drawing.Size(200, 34);
			this.m_CombinerPanel.TabIndex = 2;
			// 
			// m_RadioBrowserAndCalculatorButton
			// 
			this.m_RadioBrowserAndCalculatorButton.Image = global::LibRadioControls.Properties.Resources.ComStudyTower;
			this.m_RadioBrowserAndCalculatorButton.Location = new System.Drawing.Point(5, 5);
			this.m_RadioBrowserAndCalculatorButton.Name = "m_RadioBrowserAndCalculatorButton";
			this.m_RadioBrowserAndCalculatorButton.Size = new System.Drawing.Size(25, 23);
			this.m_RadioBrowserAndCalculatorButton.TabIndex = 0;
			this.m_RadioBrowserAndCalculatorButton.Text = "simpleButton1";
			this.m_RadioBrowserAndCalculatorButton.Click += new System.EventHandler(this.OnRadioBrowserAndCalculatorButtonClick);
			// 
			// m_CompositeMapPanel
			// 
			this.m_CompositeMapPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_CompositeMapPanel.Location = new System.Drawing.Point(212, 0);
			this.m_CompositeMapPanel.Name = "m_CompositeMapPanel";
			this.m_CompositeMapPanel.Size = new System.Drawing.Size(312, 371);
			this.m_CompositeMapPanel.TabIndex = 6;
			this.m_CompositeMapPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnMapPanelLayout);
			// 
			// m_CollapsibleSplitter
			// 
			this.m_CollapsibleSplitter.AnimationDelay = 20;
			this.m_CollapsibleSplitter.AnimationStep = 20;
			this.m_CollapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.m_CollapsibleSplitter.ControlToHide = this.m_MatrixListPanel;
			this.m_CollapsibleSplitter.ExpandParentForm = false;
			this.m_CollapsibleSplitter.Location = new System.Drawing.Point(204, 0);
			this.m_CollapsibleSplitter.Name = "collapsibleSplitter1";
			this.m_CollapsibleSplitter.TabIndex = 5;
			this.m_CollapsibleSplitter.TabStop = false;
			this.m_CollapsibleSplitter.UseAnimations = false;
			this.m_CollapsibleSplitter.VisualStyle = LibControls.Misc.VisualStyles.XP;
			// 
			// CompositeMapControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_CompositeMapPanel);
			this.Controls.Add(this.m_CollapsibleSplitter);
			this.Controls.Add(this.m_MatrixListPanel);
			this.Controls.Add(this.m_ButtonHolderPanel);
			this.Name = "CompositeMapControl";
			this.Size = new System.Drawing.Size(524, 371);
			((System.ComponentModel.ISupportInitialize)(this.m_ButtonHolderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_MatrixListPanel)).EndInit();
			this.m_MatrixListPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ButtonBarPanel)).EndInit();
			this.m_ButtonBarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_CombinerPanel)).EndInit();
			this.m_CombinerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_CompositeMapPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl m_ButtonHolderPanel;
		private DevExpress.XtraEditors.PanelControl m_MatrixListPanel;
		private DevExpress.XtraEditors.PanelControl m_ButtonBarPanel;
		/// <summary>
		/// Given the study and the map in SetupCompositeMap.
		/// </summary>
		private PropagationObjectSelector m_PropagationObjectSelector;
		private DevExpress.XtraEditors.PanelControl m_CombinerPanel;
		private LibControls.Misc.CollapsibleSplitter m_CollapsibleSplitter;
		private DevExpress.XtraEditors.PanelControl m_CompositeMapPanel;
		private DevExpress.XtraEditors.SimpleButton m_RecalculateCompositeMap;
		/// <summary>
		/// SetupCompositeMap fills its EditObject with the study's combiner, and its selection
		/// event drives OnNewObjectSelectedEvent.
		/// </summary>
		private CompositeCombinerControl m_MatrixCombinerSelector;
		private DevExpress.XtraEditors.SimpleButton m_RadioBrowserAndCalculatorButton;
	}
}
