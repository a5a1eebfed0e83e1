/*
 * Hosts a propagation study in a user control: a constructor assigns a MacroPropagationStudy, then
 * Initialize builds a 2D map in the right split panel, adds named layers, binds the combiner
 * editor to the analyzed study's MatrixCombiner and sets up the designer and selector panels.
 * Toolbar handlers decide which of three panels fills the left group box. SetupMap centres the map
 * on the study and feeds the "Composite Matrix Layer" with the analyzed study and a color table
 * chosen by combiner name, while the label and contour helpers push lists into the "Radio Layer".
 * Layer lookups go by the exact names used when the layers were created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LibCore;
using LibCore.Helpers;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibGeotools;
using LibPropagation;
using LibPointCollections.CoordinateSystems;
using LibRasterEngine;
using LibInterfaces;
using LibPluginInterfaces;
using LibPluginInterfaces.Layer;
using LibSharedHelpers;
using LibControls.Maps;
using LibMapPoint;

namespace LibRadioControls.Propagation
  {
  public partial class PropagationAnalyzerControl : UserControl
    {
    #region Delegates

    /// <summary>
    /// Used by UpdateUserInterface to call itself again on the UI thread through Invoke.
    /// </summary>
    public delegate void UpdateUserInterfacePrototype();
    #endregion

    #region Constructors

    /// <summary>
    /// Builds the child controls but never calls Initialize, so no map or study exists; RedrawMap,
    /// SetupMap and UpdateCompositeMap then return without doing anything.
    /// </summary>
    public PropagationAnalyzerControl()
      {
      InitializeComponent();
      }

    /// <summary>
    /// Creates a new field strength study for the given country and band before the controls are
    /// built, so Initialize finds it assigned.
    /// </summary>
    public PropagationAnalyzerControl(string a_BandName, string a_Country)
      {
      m_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.FieldStrength, a_Country, a_BandName);
      InitializeComponent();
      Initialize( a_BandName, a_Country );
      }
     
    /// <summary>
    /// Uses the caller's study as is; if it is null, Initialize throws.
    /// </summary>
    public PropagationAnalyzerControl(MacroPropagationStudy a_MacroPropagationStudy, string a_BandName, string a_Country)
      {
      m_MacroPropagationStudy = a_MacroPropagationStudy;
      InitializeComponent();
      Initialize( a_BandName, a_Country );
      }

    /// <summary>
    /// The two-argument overload does not read its parameters, so passing nulls gives the same
    /// result.
    /// </summary>
    private void Initialize()
      {
      Initialize(null, null);
      }

    private void Initialize(string a_BandName, string a_Country)
      {
      // m_MapControl2D is assigned further down, so a second call returns here and no second map
      // or second set of layers is created.
      if(m_MapControl2D != null)
        { 
        return; // only run once
        }

      // The study must be assigned before this runs. Both constructors that take a band and a
      // country assign it, before InitializeComponent; the two-argument one makes a field strength study.
      if (m_MacroPropagationStudy == null)
        {
        throw new Exception("Should never be here");
        }

      /////////////
      // Map
      //
      m_MacroPropagationStudy.AssociatedUIEditorFullClassName = typeof(PropagationAnalyzerControl).FullName;

      // The map stays hidden until every layer and property is set, and is shown at the end of
      // this block.
      m_MapControl2D = new LibControls.Maps.MapControl2D();
      m_MapControl2D.Visible = false;
      m_MapControl2D.Parent = this;
      m_MapControl2D.MacroPropagationStudy = m_MacroPropagationStudy;

      // Only the composite layer is kept in a field, for redraws and color table changes; the
      // other layers are found later through MainLayer by name.
      m_CompositeMatrixLayer = m_MapControl2D.CreateAndAddLayerToMap("Composite Matrix Layer");
      ILayerPlugin v = m_MapControl2D.CreateAndAddLayerToMap("Road Layer");
      v = m_MapControl2D.CreateAndAddLayerToMap("Terrain 3 sec");
      // v is reused for each new layer; only the terrain layer gets an alpha value.
      v.Alpha = 42;
      v = m_MapControl2D.CreateAndAddLayerToMap("Radio Layer");
      v = m_MapControl2D.CreateAndAddLayerToMap("Linear Scale Layer");
      m_MapControl2D.ActiveDataLayerName = "Composite Matrix Layer";

      m_MapControl2D.Location = new Point(0, 0);
      m_MapControl2D.Name = "m_MapControl";
      m_MapControl2D.Resizing = true;
      m_MapControl2D.TabIndex = 0;
      m_MapControl2D.Dock = DockStyle.Fill;
      m_MapControl2D.Visible = true;
      m_MapControl2D.Provide3DMapSurfaceMethod = new LibControls.Maps.Provide3DMapSurfacePrototype( Map3DSurfaceProviders.Provide3DMapTerrainSurface );
      m_MapControl2D.LookupPlaceMethod = new LibControls.Maps.LookupPlacePrototype(MapPointHelper.LocationLookup);
      // Panel2 also holds m_ControlHelpersControl, which is hidden and disabled, so the docked map
      // fills the panel.
      this.m_SplitContainerControl.Panel2.Controls.Add(m_MapControl2D);

      //////////////////
      // Setup UI
      //
      m_CompositeCombinerControl.EditObject = m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner;
      // On the UI thread this call does nothing, because UpdateUserInterface only marshals across
      // threads.
      UpdateUserInterface();
      m_PropagationContourDesigner.Setup( m_MacroPropagationStudy, false, true);
      m_PropagationMatrixCalculatorDesigner.Setup( m_MacroPropagationStudy, false );
      // The "Define Radios" view is the starting one. SetupRadioObjects runs after the map exists,
      // because it calls SetupMap, which returns early without a map.
      ShowDefineRadiosControls();
      SetupRadioObjects();
      // The selector is set up last, once the study and map are both ready.
      m_PropagationObjectSelector.Setup(m_MacroPropagationStudy, m_MapControl2D);

      ////////////////////////
      // Force complete draw
      //
      Application.DoEvents();
      }
    #endregion

    
    #region Public methods and properties



    public PropagationMatrixCalculatorDesigner PropagationMatrixCalculatorDesigner
      {
      get
        {
        return m_PropagationMatrixCalculatorDesigner;
        }
      }

    public PropagationContourDesigner PropagationContourDesigner
      {
      get
        {
        return m_PropagationContourDesigner;
        }
      }

    /// <summary>
    /// The toolbar handlers overwrite this caption each time they switch panels.
    /// </summary>
    public string GroupControlText
      {
      get
        {
        return m_GroupControl2.Text;
        }

      set
        {
        m_GroupControl2.Text = value;
        }
      }

    public PropagationObjectSelector PropagationObjectSelector
      {
      get
        {
        return m_PropagationObjectSelector;
        }
      }

    public void RedrawMap()
      {
      if (m_MapControl2D != null)
        {
        m_MapControl2D.MainLayer.Redraw();
        }
      }

    public void OnClosing()
      {
      }

    /// <summary>
    /// Only forwards the call to the UI thread when needed; on the UI thread the body does nothing
    /// further.
    /// </summary>
    public void UpdateUserInterface()
      {
      if (this.InvokeRequired)
        {
        this.Invoke(new UpdateUserInterfacePrototype(UpdateUserInterface));
        }
      }

    /// <summary>
    /// From another thread it re-enters itself through Invoke and returns; on the UI thread it
    /// pushes the study data into the map first and then forces the composite layer to redraw.
    /// </summary>
    public void UpdateAfterCalculationsAreDone()
      {
      if (this.InvokeRequired)
        {
        this.Invoke(new VoidPrototype(UpdateAfterCalculationsAreDone));
        return;
        }

      UpdateUserInterface();
      SetupMap();
      UpdateCompositeMap();
      }

    /// <summary>
    /// Does nothing until Initialize has cached the composite layer.
    /// </summary>
    public void UpdateCompositeMap()
      {
      if (m_CompositeMatrixLayer != null)
        {
        m_CompositeMatrixLayer.ForceRedraw();
        }
      }

    /// <summary>
    /// Returns early when the map, the study or its analyzed study is missing.
    /// </summary>
    public void SetupMap()
      {
      if (m_MapControl2D == null)
        {
        return;
        }
      if (m_MacroPropagationStudy == null)
        {
        return;
        }
      if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null)
        {
        return;
        }

      // Redraw of the main layer is held off while several layers are updated, and released at the
      // end of the method.
      m_MapControl2D.MainLayer.SuppressRedraw = true;

      LatLonBoundingBox b = m_MacroPropagationStudy.PropagationStudy_Analyzed.GetStudyBoundigBox();
      // An empty bounding box leaves the current map centre unchanged.
      if (!b.IsEmpty)
        {
        m_MapControl2D.MapCenter = b.CenterLocation;
        }

      ILayerPlugin l = m_MapControl2D.MainLayer["Composite Matrix Layer"];
      if (l != null)
        {
        // The data source and color table reach the layer as named entries of this dictionary.
        Dictionary<string, object> d = new Dictionary<string, object>();
        d.Add("CompositeMatrixDataSource", m_MacroPropagationStudy.PropagationStudy_Analyzed);
        d.Add("ColorTable", GetCombinerColorTable());
        l.SetupLayerData(d);
        }

      SetupRadioLabels();
      SetupRadioContours();
      m_MapControl2D.ActiveDataLayerName = "Composite Matrix Layer";
      // Rebinds the combiner editor, since the study's combiner may have been replaced since the
      // last call.
      m_CompositeCombinerControl.EditObject = m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner;

      m_MapControl2D.MainLayer.SuppressRedraw = false;
      }

    // Static fields
    public static string StudyTitle = "Study Title";
    #endregion

    #region Event Handlers
    /// <summary>
    /// Does the same as RecalculateCompositeMap except that it does not set up the object selector
    /// again.
    /// </summary>
    private void m_RecalculateCompositeMap_Click(object sender, EventArgs e)
      {
      SetupRadioLabels();
      SetupRadioContours();
      UpdateCompositeMap();
      }
    #endregion


    #region Event Handlers

    /// <summary>
    /// A null or empty label list returns early, so the Radio Layer keeps whatever labels it had.
    /// The property is named by a string.
    /// </summary>
    private void SetupRadioLabels()
      {
      if (m_MacroPropagationStudy == null)
        {
        return;
        }
      if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null)
        {
        return;
        }

      List<MapLabel> v = m_MacroPropagationStudy.PropagationStudy_Analyzed.ExtractRadioLabels(true);
      if ((v == null) || (v.Count == 0))
        {
        return;
        }

      ILayerPlugin l = m_MapControl2D.MainLayer["Radio Layer"];
      if (l == null)
        {
        return;
        }

      ObjectHelper.SetPropertyValue(l, "RadioLabels", v);
      }

    /// <summary>
    /// Unlike SetupRadioLabels, the contour list is passed on even when it is null or empty.
    /// </summary>
    private void SetupRadioContours()
      {
      if (m_MacroPropagationStudy == null)
        {
        return;
        }
      if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null)
        {
        return;
        }

      List<IDrawableCanvas> v = m_MacroPropagationStudy.PropagationStudy_Analyzed.ExtractRadioContours(true);

      ILayerPlugin l = m_MapControl2D.MainLayer["Radio Layer"];
      if(l == null)
        {
        return;
        }

      ObjectHelper.SetPropertyValue(l, "RadioContours", v);
      }



    /// <summary>
    /// Replaces the Radio Layer's labels with one radio's label plus the labels of every radio in
    /// its interfering study. A missing label is skipped, and an empty list is still set, which
    /// clears the labels.
    /// </summary>
    public void DisplayRadioLabels(SingleRadioPropagation a_SingleRadioPropagation)
      {
      if (a_SingleRadioPropagation == null)
        {
        return;
        }

      // The 100 is only the starting capacity; the list grows as needed.
      List<MapLabel> v = new List<MapLabel>(100);
      MapLabel main = m_MacroPropagationStudy.PropagationStudy_Analyzed.ExtractRadioLabel(a_SingleRadioPropagation);
      if (main != null)
        { 
        v.Add(main);
        }

      InterferingStudy ist = a_SingleRadioPropagation.InterferingStudy;
      if (ist != null)
        {
        List<SingleRadioPropagation> s = ist.GetSingleRadioPropagationList( false );
        if (s != null)
          {
          List<MapLabel> w = ist.ExtractRadioLabels( s);
          if (w != null)
            {
            v.AddRange(w);
            }
          }
        }

      ILayerPlugin l = m_MapControl2D.MainLayer[ "Radio Layer" ];
      if (l == null)
        {
        return;
        }

      ObjectHelper.SetPropertyValue( l, "RadioLabels", v );
      }


    /// <summary>
    /// Recentres on the radio when it lies outside the current map extent, or always when
    /// a_OnlyIfNotVisible is false. For example, a radio inside the view with a_OnlyIfNotVisible
    /// true leaves the map alone. MapCenter is only assigned when it differs from the radio's
    /// location.
    /// </summary>
    public void CenterMapOnRadio(SingleRadioPropagation a_SingleRadioPropagation, 
        bool a_OnlyIfNotVisible)
      {
      if (a_SingleRadioPropagation == null)
        {
        return;
        }
      IRadio r =  a_SingleRadioPropagation.Radio;
      if (r == null)
        {
        return;
        }
      LatLonBoundingBox e = m_MapControl2D.CoordinateSystem.Extent;
      bool isFullyInside = e.Contains(a_SingleRadioPropagation.Radio.LocationLatLon);
      if ((isFullyInside == false) || (a_OnlyIfNotVisible == false))
        {
        if (m_MapControl2D.MapCenter != a_SingleRadioPropagation.Radio.LocationLatLon)
          {
          m_MapControl2D.MapCenter = a_SingleRadioPropagation.Radio.LocationLatLon;
          }
        }
      }

    public void Save()
      {
      if (m_MacroPropagationStudy == null)
        { 
        return;
        }

      // The study is saved under the control's Text, not under the static StudyTitle field.
      string studyTitle = this.Text;
      // A specific title sends the study to the clipboard
      if (string.Equals(studyTitle, "SaveObjectToClipboard"))
        {
        m_MacroPropagationStudy.SaveToClipboard();
        }
      else
        {
        m_MacroPropagationStudy.SaveStudy(studyTitle);
        }
      }

    /// <summary>
    /// The calculator designer builds its radio objects first, and then the map is set up from the
    /// study.
    /// </summary>
    private void SetupRadioObjects()
      {
      m_PropagationMatrixCalculatorDesigner.SetupRadioObjects();
      SetupMap();
      }

    #endregion

    #region Event Handlers

    private void m_btnPropagationMatrix_Highlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
      }

    private void m_btnPropagationMatrix_Displayed_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
      }

    private void m_btnPropagationMatrix_All_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
      }

    /// <summary>
    /// Refresh runs the full recalculation, including a fresh setup of the object selector.
    /// </summary>
    private void m_ButtonRefresh_Click(object sender, EventArgs e)
      {
      RecalculateCompositeMap();
      }

    /// <summary>
    /// Matrix view: the calculate button panel is shown, the descriptor editor is hidden, and only
    /// Panel1 of the designer's splitter stays visible. This is the opposite of
    /// ShowDefineRadiosControls.
    /// </summary>
    void m_ProppagationMatricesButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
      m_GroupControl2.Text = "Propagation Matrices";
      m_PropagationMatrixCalculatorDesigner.Show();
      m_PropagationMatrixCalculatorDesigner.PropagationMatrixCalculator.MatrixCalculateButtonPanel.Show();
      m_PropagationMatrixCalculatorDesigner.PropagationMatrixCalculator.RadioBrowser.MenuBarVisibility = true;
      m_PropagationMatrixCalculatorDesigner.PropagationMatrixDescriptorEditor.Hide();
      m_PropagationMatrixCalculatorDesigner.SplitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
      m_PropagationContourDesigner.Hide();
      m_PropagationObjectSelector.Hide();
      }

    /// <summary>
    /// Only the object selector stays visible; the other two panels, docked in the same spot, are
    /// hidden.
    /// </summary>
    void m_btnAddRadios_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
      m_GroupControl2.Text = "Analyzed Radios";
      m_PropagationObjectSelector.Show(); 
      m_PropagationContourDesigner.Hide();
      m_PropagationMatrixCalculatorDesigner.Hide();
      }  

    void m_btnPropagationContour_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
      m_GroupControl2.Text = "Propagation Contours";
      m_PropagationContourDesigner.Show();
      m_PropagationMatrixCalculatorDesigner.Hide();
      m_PropagationObjectSelector.Hide();
      }  

    void m_PropagationMatrixButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
      ShowDefineRadiosControls();
      }
    #endregion

    /// <summary>
    /// Labels, contours and a forced redraw of the composite layer, then a new selector setup with
    /// the current study and map.
    /// </summary>
    public void RecalculateCompositeMap()
      {
      SetupRadioLabels();
      SetupRadioContours();
      UpdateCompositeMap();
      m_PropagationObjectSelector.Setup(m_MacroPropagationStudy, m_MapControl2D);
      }

    /// <summary>
    /// Radio definition view: the calculate buttons are hidden and the descriptor editor is shown,
    /// with both splitter panels visible.
    /// </summary>
    private void ShowDefineRadiosControls()
      {
      m_GroupControl2.Text = "Define Radios";
      m_PropagationMatrixCalculatorDesigner.Show();
      m_PropagationMatrixCalculatorDesigner.PropagationMatrixCalculator.MatrixCalculateButtonPanel.Hide();
      m_PropagationMatrixCalculatorDesigner.PropagationMatrixDescriptorEditor.Show();
      m_PropagationMatrixCalculatorDesigner.PropagationMatrixCalculator.RadioBrowser.MenuBarVisibility = true;
      m_PropagationMatrixCalculatorDesigner.SplitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
      m_PropagationContourDesigner.Hide();
      m_PropagationObjectSelector.Hide();
      }

    #region Composite calculation methods

    /// <summary>
    /// Refreshes contours and redraws without touching the labels.
    /// </summary>
    public void AnimateUpdateRadioContours()
      {
      SetupRadioContours();
      UpdateCompositeMap();
      }
    #endregion

    #region Color tables

    /// <summary>
    /// Default table for any combiner not matched by name: eight levels from 0 to 128 dBu.
    /// </summary>
    private ColorTable GetCompositeFSColorTable()
      {
      ColorTable t = new ColorTable();
      t.Unit = "dBu";
      t.AddLevel(new ColorLevel(0.0f, Color.FromArgb(255, 255, 255), true));
      t.AddLevel(new ColorLevel(10f, Color.FromArgb(128, 128, 128), true));
      t.AddLevel(new ColorLevel(30.0f, Color.FromArgb(0, 0, 255), true));
      t.AddLevel(new ColorLevel(40.0f, Color.FromArgb(0, 255, 255), true));
      t.AddLevel(new ColorLevel(50.0f, Color.FromArgb(0, 255, 0), true));
      t.AddLevel(new ColorLevel(60.0f, Color.FromArgb(255, 255, 0), true));
      t.AddLevel(new ColorLevel(70.0f, Color.FromArgb(255, 0, 0), true));
      t.AddLevel(new ColorLevel(128.0f, Color.FromArgb(255, 255, 255), true));
      return t;
      }

    /// <summary>
    /// Single level whose color comes from RandomColor, so each call can give the layer a different
    /// color.
    /// </summary>
    private ColorTable GetMaxFSColorTable()
      {
      ColorTable t = new ColorTable();
      t.Unit = "dBu";
      t.AddLevel(new ColorLevel(0f, RadioColors.RandomColor(), true));
      return t;
      }

    /// <summary>
    /// Nine levels from -50 to 50 dBu, with Yellow at 0.
    /// </summary>
    private ColorTable GetDiffFSColorTable()
      {
      ColorTable t = new ColorTable();
      t.Unit = "dBu";
      t.AddLevel(new ColorLevel(-50.0f, Color.FromArgb(183, 90, 223), false));
      t.AddLevel(new ColorLevel(-30.0f, Color.FromArgb(10, 8, 255), false));
      t.AddLevel(new ColorLevel(-20f, Color.FromArgb(130, 122, 255), false));
      t.AddLevel(new ColorLevel(-10.0f, Color.FromArgb(0, 254, 255), false));
      t.AddLevel(new ColorLevel(0.0f, Color.Yellow, false));
      t.AddLevel(new ColorLevel(10.0f, Color.FromArgb(237, 169, 42), false));
      t.AddLevel(new ColorLevel(20f, Color.FromArgb(250, 135, 132), false));
      t.AddLevel(new ColorLevel(30.0f, Color.FromArgb(254, 1, 0), false));
      t.AddLevel(new ColorLevel(50.0f, Color.FromArgb(206, 90, 90), false));
      return t;
      }

    /// <summary>
    /// The table for the study's combiner, as choosing it and each SetupMap set it.
    /// </summary>
    private ColorTable GetCombinerColorTable()
      {
      // Names are compared exactly. Any other name, for example "Max", falls through to the
      // composite table.
      if ( this.m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner.Name == "Difference Max-Min" )
        {
        return GetDiffFSColorTable();
        } 
      else if ( this.m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner.Name == "Most Likely Server" )
        {
        return GetMaxFSColorTable();
        } 
      else
        {
        return GetCompositeFSColorTable();
        }
      }
    #endregion

    /// <summary>
    /// Stores the selected combiner on the analyzed study, or a new Max combiner when the editor
    /// does not hold a Combiner. The cached layer's color table is swapped before the recalculation
    /// so the redraw uses the new colors.
    /// </summary>
    private void m_CompositeCombinerControl_NewObjectSelectedEvent(object sender, EventArgs e)
      {
      CompositeCombinerControl ctrl = sender as CompositeCombinerControl;
      if (ctrl != null)
        {
        Combiner scc = ctrl.EditObject as Combiner;
        if(scc == null)
          {
          scc = new Combiner();
          scc.CombinerType = CombinerTypeEnum.Max;
          }

        this.m_MacroPropagationStudy.PropagationStudy_Analyzed.MatrixCombiner = scc;

        m_CompositeMatrixLayer.ColorTable = GetCombinerColorTable();

        // RecalculateCompositeMap already forces a redraw of the composite layer;
        // RedrawCompositeMap then forces a second one.
        RecalculateCompositeMap();
        RedrawCompositeMap();
        }
      }

    /// <summary>
    /// Same effect as UpdateCompositeMap: forces a redraw of the cached composite layer, or does
    /// nothing before Initialize.
    /// </summary>
    public void RedrawCompositeMap()
      {
      if (m_CompositeMatrixLayer != null)
        {
        m_CompositeMatrixLayer.ForceRedraw();
        }
      }
    }
  }
