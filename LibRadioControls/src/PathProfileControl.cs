/*
 * Hosts a path profile study: a terrain graph on the right and a profile definition editor on the
 * left, with File menu items to open, save, clear and print. The profile comes in through the
 * constructor, which subscribes to its calculated event, builds a single ZedGraph pane whose five
 * curves are backed by PointPairList fields, and hands the profile to the editor. Each time the
 * profile reports a calculation, DrawTerrainData refills those lists from the terrain samples,
 * antenna heights and obstruction points, and computes a Fresnel zone curve between each pair of
 * consecutive obstructions. Open and save go through file dialogs and remember the last paths in
 * user settings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using LibCore;
using LibCore.Helpers;
using LibCore.Units;

using ZedGraph;
using LibGraphs;
using LibPointCollections;
using LibPropagation;
using LibRasterEngine;
using LibRadioControls.Printing;

namespace LibRadioControls
{
    public partial class PathProfileControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Data Members

        /// <summary>
        /// The profile being shown and edited. With the parameterless constructor it stays null and
        /// the graph lists are never created, so the redraw and menu paths depend on the
        /// constructor that takes a profile.
        /// </summary>
        private PathProfile m_PathProfile = null;

        private PointPairList m_FSDataList;
        private GraphPane m_FSPane;
        /// <summary>
        /// Data behind the curves of m_TerrainPane. Each list is created once in
        /// InitializeGraphControl and afterwards only cleared and refilled in place, so the curves
        /// holding them show new points without being rebuilt.
        /// </summary>
        private PointPairList m_ElevationDataList;
        private PointPairList m_TxRxLineDataList;
        private PointPairList m_EartBulgeDataList;
        private PointPairList m_ObstructionPointsDataList;
        private PointPairList m_FresnelZoneDataList;
        /// <summary>
        /// The only pane in the master pane; GraphTitle reads and writes its title.
        /// </summary>
        private GraphPane m_TerrainPane;

        #endregion

        #region Private Methods
        //-------------------------------------------------------

        public PathProfileControl()
        {
            // Builds the child controls only; no profile is attached and no curves exist yet.
            InitializeComponent();
        }
        //-------------------------------------------------------

        public PathProfileControl(PathProfile a_PathProfile) : this()
        {
            // The profile must be stored first: Initialize subscribes to its event and
            // InitializeGraphControl reads its Name for the pane title.
            m_PathProfile = a_PathProfile;
            Initialize();
            InitializeGraphControl();

            m_PathProfileDefinitionEditor.Initialize(m_PathProfile);
        }

        private void Initialize()
        {
            // The event may be raised on any thread; OnPathProfileCalculated moves the work to the
            // UI thread before drawing.
            m_PathProfile.PathProfileCalculatedEvent += this.OnPathProfileCalculatedEvent;
        }

        private void InitializeGraphControl()
        {
            //--------------------
            MasterPane masterPane = m_GraphControl.MasterPane;
            // Removes any existing pane so the terrain pane built below is the only one.
            masterPane.PaneList.Clear();

            masterPane.Margin.All = 10;
            masterPane.InnerPaneGap = 3;
            masterPane.IsFontsScaled = true;
            masterPane.IsCommonScaleFactor = true;

            // The title starts as the profile name; GraphTitle can replace it later.
            string titleStr = m_PathProfile.Name;
            //--------------------
            // Create a terrain pane
            m_TerrainPane = new GraphPane(new RectangleF(40, 40, m_GraphControl.Width, m_GraphControl.Height),
                                          titleStr, "Distance (kMeters)", "Terrain Height (Meters)");

            m_TerrainPane.Fill.IsVisible = false;
            m_TerrainPane.BaseDimension = 3;
            m_TerrainPane.XAxis.Title.IsVisible = false;
            m_TerrainPane.XAxis.Scale.IsVisible = false;
            m_TerrainPane.Legend.IsVisible = false;
            m_TerrainPane.Border.IsVisible = false;

            m_TerrainPane.Title.IsVisible = true;

            m_TerrainPane.XAxis.MajorTic.IsOutside = false;
            m_TerrainPane.XAxis.MinorTic.IsOutside = false;

            m_TerrainPane.XAxis.MajorGrid.IsVisible = true;
            m_TerrainPane.XAxis.MinorGrid.IsVisible = true;

            // Only the top and bottom margins are set again below, so the left and right margins
            // stay at 0.
            m_TerrainPane.Margin.All = 0;

            // These override the hidden x axis title and scale set a few lines above, so the
            // distance axis is shown.
            m_TerrainPane.XAxis.Title.IsVisible = true;
            m_TerrainPane.XAxis.Scale.IsVisible = true;

            m_TerrainPane.Margin.Top = 10;
            m_TerrainPane.Margin.Bottom = 10;

            m_TerrainPane.YAxis.Scale.IsSkipLastLabel = true;
            m_TerrainPane.YAxis.MinSpace = 40;
            m_TerrainPane.Y2Axis.MinSpace = 20;

            m_ElevationDataList = new PointPairList();
            // Terrain silhouette: the elevation line is filled solid below in semi-transparent
            // green.
            LineItem myCurve = m_TerrainPane.AddCurve("Elevation", m_ElevationDataList, System.Drawing.Color.Green, SymbolType.Default);
            myCurve.Symbol.Fill = new Fill(System.Drawing.Color.White);
            myCurve.Line.Fill.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Green);
            myCurve.Line.Fill.Type = FillType.Solid;

            m_TxRxLineDataList = new PointPairList();
            // Filled in DrawTerrainData with four points: up from the start ground to the start
            // antenna, across to the end antenna, and down to the end ground.
            LineItem myCurve2 = m_TerrainPane.AddCurve("TxRxLine", m_TxRxLineDataList, System.Drawing.Color.Red, SymbolType.Default);
            myCurve2.Line.Width = 2;
            myCurve2.Symbol.Fill = new Fill(System.Drawing.Color.White);

            m_EartBulgeDataList = new PointPairList();
            // Earth bulge line, filled below in translucent brown, sharing the x values of the
            // elevation curve.
            LineItem myCurve3 = m_TerrainPane.AddCurve("EarthBulgeLine", m_EartBulgeDataList, System.Drawing.Color.Brown, SymbolType.Default);
            myCurve3.Line.Width = 2;
            myCurve3.Line.Fill.Color = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Brown);
            myCurve3.Line.Fill.Type = FillType.Solid;

            m_ObstructionPointsDataList = new PointPairList();
            // Dashed line with diamond markers joining the start height, each obstruction and the
            // end height.
            LineItem myCurve4 = m_TerrainPane.AddCurve("ObstructionPoints", m_ObstructionPointsDataList, System.Drawing.Color.FromArgb(34, 176, 222), SymbolType.Diamond);
            myCurve4.Symbol.Fill.Color = System.Drawing.Color.FromArgb(34, 176, 222);
            myCurve4.Symbol.Fill.IsVisible = true;
            myCurve4.Symbol.Border.Color = System.Drawing.Color.FromArgb(34, 176, 222);
            myCurve4.Symbol.Border.IsVisible = true;
            myCurve4.Symbol.Size = 7.5f;
            myCurve4.Line.Width = 1.5f;
            myCurve4.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            myCurve4.Line.StackWithNextLine = true;

            m_FresnelZoneDataList = new PointPairList();
            m_TerrainPane.AddCurve("FresnelZone", m_FresnelZoneDataList, System.Drawing.Color.FromArgb(100, 220, 34, 222), SymbolType.Default);

            //--------------------
            // Add the master pane to the control
            masterPane.Add(m_TerrainPane);

            //--------------------
            using (Graphics g = m_GraphControl.CreateGraphics())
            {
                // SetLayout needs a Graphics for font scaling; the temporary Graphics is disposed
                // when the using block ends.
                masterPane.SetLayout(g, PaneLayout.SingleColumn);
                m_GraphControl.AxisChange();

                // InitializeComponent sets these options to false; they are switched on here,
                // after the first layout.
                m_GraphControl.IsAutoScrollRange = true;
                m_GraphControl.IsShowHScrollBar = true;
                m_GraphControl.IsShowVScrollBar = true;
                m_GraphControl.IsSynchronizeXAxes = true;
            }
            //--------------------
            m_GraphControl.AxisChange();
        }
        //-------------------------------------------------------

        public void Save(string a_FullFileName)
        {
            // A null or empty name skips the save and leaves the remembered path unchanged;
            // DoEvents still runs.
            if (!(String.IsNullOrEmpty(a_FullFileName)))
            {
                m_PathProfile.Save(a_FullFileName);
                // Remembered so the Save dialog starts at this file next time.
                AppSettings.Set(AppSettingsTypeEnum.User, "PathProfile.LastSavedFullFileName", a_FullFileName);
            }

            Application.DoEvents();
        }
        //-------------------------------------------------------

        public void LoadFromFile(string a_FullFileName)
        {
            if (!(String.IsNullOrEmpty(a_FullFileName)))
            {
                // The file is read into a separate object and copied into the current
                // m_PathProfile, the instance this control subscribed to. A null result leaves the
                // current profile as it was, yet the path is still remembered.
                PathProfile path_profile = PathProfile.Load(a_FullFileName);
                if (path_profile != null) m_PathProfile.CopyFrom(path_profile);

                AppSettings.Set(AppSettingsTypeEnum.User, "PathProfile.LastOpenedFullFileName", a_FullFileName);
            }
            Application.DoEvents();
        }

        public void Save()
        {
            // The dialog starts from the last saved file; with none the name is empty, and a name
            // without an extension falls back to the pattern "*.rcprf".
            string file_name = AppSettings.Get("PathProfile.LastSavedFullFileName", string.Empty);
            string extension = Path.GetExtension(file_name);
            if (String.IsNullOrEmpty(extension))
            {
                extension = "*.rcprf";
            }

            string filter = "(Path Profile Files *.rcprf)|*.rcprf|(All Files *.*)|*.*";
            // An empty result from the dialog skips the save.
            string full_file_name = FileHelper.SelectFileName_Save(file_name, "Save Path Profile As...", extension, filter);
            if (!String.IsNullOrEmpty(full_file_name))
            {
                Save(full_file_name);
            }
            Application.DoEvents();
        }
        //-------------------------------------------------------

        public void LoadFromFile()
        {
            // Same flow as Save(), but starting from the last opened path.
            string file_name = AppSettings.Get("PathProfile.LastOpenedFullFileName", string.Empty);
            string extension = Path.GetExtension(file_name);
            if (String.IsNullOrEmpty(extension))
            {
                extension = "*.rcprf";
            }

            string filter = "(Path Profile Files *.rcprf)|*.rcprf|(All Files *.*)|*.*";
            string full_file_name = FileHelper.SelectFileName_Open(file_name, "Open Path Profile", extension, filter);
            if (!String.IsNullOrEmpty(extension))
            {
                // LoadFromFile(string) ignores a null or empty name, so an empty dialog result
                // loads nothing.
                LoadFromFile(full_file_name);
            }
            Application.DoEvents();
        }
        //-------------------------------------------------------
        //-------------------------------------------------------

        #endregion

        #region Event Handlers

        private void m_MenuItem_SaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Save();
        }
        //-------------------------------------------------------

        private void m_MenuItem_Load_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.LoadFromFile();
        }

        private void m_MenuItem_Clear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clear acts on the same profile instance the editor and event subscription use.
            m_PathProfile.Clear();
            // A cleared profile has no locations, so no calculation (and no calculated event)
            // follows; the graph is redrawn empty here.
            DrawTerrainData();
        }

        /// <summary>
        /// Subscribed in Initialize; forwards to the parameterless method so that method can be
        /// passed to Invoke as a VoidPrototype.
        /// </summary>
        void OnPathProfileCalculatedEvent(object sender, EventArgs e)
        {
            this.OnPathProfileCalculated();
        }
        //-------------------------------------------------------

        void OnPathProfileCalculated()
        {
            // Handles the calculated event, which may be raised off the UI thread. The work is
            // marshalled with Invoke before the graph is touched, unless the window is gone.
            if (this.InvokeRequired)
            {
                // Without a window handle there is nothing to marshal to, so the redraw is
                // dropped.
                if (!this.IsHandleCreated)
                    return;
                this.Invoke(new VoidPrototype(this.OnPathProfileCalculated));
                return;
            }

            DrawTerrainData();
        }
        //-------------------------------------------------------

        Meter CalculatePseudoEarthLevel()
        {
            // The lowest terrain elevation is the starting point for the rounded base.
            Meter t_span_height = m_PathProfile.TerrainProfile.MinProfileElevation;
            Meter t_max_height = m_PathProfile.TerrainProfile.MaxProfileElevation;

            // A NaN minimum or maximum gives a base of 0.
            if (Double.IsNaN(t_span_height.Value))
            {
                return (Meter)0d;
            }

            if (Double.IsNaN(t_max_height.Value))
            {
                return (Meter)0d;
            }

            // The base is the largest multiple of the step at or below the minimum. If the step
            // came back as 50 for a minimum of 137, the result is floor(137 / 50) * 50 = 100.
            double h_step = ScaleHelper.CalculateHumanReadableStep(t_max_height.Value - t_span_height.Value, 5);
            return (Meter)(Math.Floor(t_span_height.Value / h_step) * h_step);
        }
        //-------------------------------------------------------

        void DrawTerrainData()
        {
            // Re-posts itself to the UI thread when called from another thread, then returns so
            // the lists are touched only on that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new VoidPrototype(this.DrawTerrainData));
                return;
            }

            // Clear all graph data
            m_ElevationDataList.Clear();
            // The Tx/Rx list is not cleared here; each branch below clears it before refilling or
            // leaving it empty.
            m_EartBulgeDataList.Clear();
            m_ObstructionPointsDataList.Clear();
            m_FresnelZoneDataList.Clear();

            //------------------
            // -> 1. Elevation
            TerrainProfile terrainProfile = m_PathProfile.TerrainProfile;
            // With no terrain, the Tx/Rx line is cleared too and the emptied graph is laid out and
            // redrawn before the method returns.
            if (terrainProfile == null || terrainProfile.NumPoints == 0)
            {
                m_TxRxLineDataList.Clear();
                m_GraphControl.AxisChange();
                m_GraphControl.Refresh();
                return;
            }

            // Pre-sizes the list to the sample count so it does not regrow while points are added.
            m_ElevationDataList.Capacity = terrainProfile.NumPoints;

            // Distances are used as kilometers: each is cast to Kilometer for the bulge lookup,
            // and the x axis is titled in kilometers.
            double[] distances = terrainProfile.ProfilePointDistances;
            float[] elevations = terrainProfile.ProfileData;

            for (int i = 0; i < terrainProfile.NumPoints; ++i)
            {
                // Elevation and bulge get one point each per terrain sample, at the same x.
                Meter earth_bulge = terrainProfile.GetEarthBulgeAtDistance((Kilometer)(double)distances[i]);
                m_ElevationDataList.Add(distances[i], elevations[i]);
                m_EartBulgeDataList.Add(distances[i], earth_bulge.Value);
            }
            //------------------
            // -> 2. Tx/Rx Line
            int end_index = m_PathProfile.TerrainProfile.NumPoints - 1;

            m_TxRxLineDataList.Clear();
            // With a single sample end_index is 0 and no Tx/Rx line is drawn. Otherwise the four
            // points are (0, e0), (0, e0 + start height), (dN, eN + end height), (dN, eN).
            if (end_index > 0)
            {
                m_TxRxLineDataList.Add(0, elevations[0]);
                m_TxRxLineDataList.Add(0, elevations[0] + m_PathProfile.StartAntennaHeigh.Value);
                m_TxRxLineDataList.Add(distances[end_index], elevations[end_index] + m_PathProfile.EndAntennaHeigh.Value);
                m_TxRxLineDataList.Add(distances[end_index], elevations[end_index]);
            }

            //------------------
            // -> 3. Obstructions
            PathObstructionPoints path_obstruction_points = m_PathProfile.ObstructionPoints;
            // Obstruction and Fresnel curves are drawn only when the profile has an obstruction
            // set; otherwise those lists stay empty from the clearing above.
            if (path_obstruction_points != null)
            {
                // The end points use the start and end RCAMSL heights; with zero obstruction
                // points the curve is a straight line between them.
                m_ObstructionPointsDataList.Add(0, m_PathProfile.StartRCAMSL.Value);
                for (int i = 0; i < path_obstruction_points.NumPoints; ++i)
                {
                    double obstruction_distance = path_obstruction_points.GetObstructionPointDistance(i).Value;
                    double obstruction_elevation = path_obstruction_points.GetObstructionPointElevation(i).Value;
                    m_ObstructionPointsDataList.Add(obstruction_distance, obstruction_elevation);
                }
                m_ObstructionPointsDataList.Add(distances[end_index], m_PathProfile.EndRCAMSL.Value);

                //------------------
                // -> 4. Fresnel zone
                // Set all obstruction points to the profile
                List<int> obstruction_indexes = new List<int>(path_obstruction_points.NumPoints + 2);
                List<double> obstruction_heights = new List<double>(path_obstruction_points.NumPoints + 2);

                obstruction_indexes.Add(0);
                obstruction_indexes.AddRange(path_obstruction_points.ObstructionPointsList);
                obstruction_indexes.Add(terrainProfile.NumTerrainPoints - 1);

                // End heights are the RCAMSL values; the inner ones are the terrain elevation at
                // each obstruction index.
                obstruction_heights.Add(m_PathProfile.StartRCAMSL.Value);
                for (int i = 1; i < obstruction_indexes.Count - 1; ++i)
                {
                    obstruction_heights.Add(terrainProfile.GetEvelationAtPoint(obstruction_indexes[i]).Value);
                }
                obstruction_heights.Add(m_PathProfile.EndRCAMSL.Value);

                //------------------
                // Add fresnel zone
                int obs1;
                int obs2;
                double d1;
                double d2;
                double d;
                double t3;
                double t1;
                double h;
                double k;
                double t2;
                double c;
                // Frequency in gigahertz, the unit the radius formula below divides by.
                Gigahertz f = (Gigahertz)m_PathProfile.Frequency;

                int n = m_PathProfile.FresnelZoneNumber;
                double r = m_PathProfile.FresnelClearanceRatio;

                // Validate Parameters
                if (n < 1)
                {
                    Log.Error("Incorrect Fresnel Zone Number.");
                    n = 1;
                }
                if (r < 0.05)
                {
                    Log.Error("Incorrect Fresnel Zone Number.");
                    r = 0.05;
                }
                else if (r > 1)
                {
                    Log.Error("Incorrect Fresnel Zone Number.");
                    r = 1;
                }
                // Initialize Fresnel chart and zone calculation
                for (int i = 0; i < obstruction_indexes.Count - 1; ++i)
                {
                    obs1 = obstruction_indexes[i];
                    obs2 = obstruction_indexes[i + 1];
                    d1 = (double)terrainProfile.GetDistanceToPoint(obs1).Value;
                    d2 = (double)terrainProfile.GetDistanceToPoint(obs2).Value;
                    d = d2 - d1;
                    c = obstruction_heights[i];
                    t1 = (obstruction_heights[i + 1] - obstruction_heights[i]) / d;

                    // Inclusive of both ends, so each inner obstruction point is added twice,
                    // ending one span and starting the next.
                    for (int j = obs1; j <= obs2; ++j)
                    {
                        t2 = (double)terrainProfile.GetDistanceToPoint(j).Value;
                        t3 = t2 - d1;

                        // Radius of Fresnel zone n at offset t3 inside a span of length d, in
                        // meters for t3 and d in kilometers and f in GHz. For n=1, f=10, d=10
                        // and t3=5: sqrt(1*25/100)=0.5, and 17.32*0.5 is about 8.66. The radius
                        // is 0 at both span ends, where t3 is 0 or d.
                        h = 17.32 * Math.Sqrt(n * (t3 * (d - t3)) / (f.Value * d));

                        // Height of the straight line between the two obstructions at t3, minus
                        // the part of the zone radius given by r. With r=0.6 and h=8.66, the
                        // curve sits about 5.2 below the line.
                        k = t1 * t3 + c - h * r;
                        // x is the absolute distance t2, while the radius and line height use the
                        // offset t3 from the span start.
                        m_FresnelZoneDataList.Add(t2, k);
                    }
                }
            }
            //------------------
            // Layout the terrain profile after
            m_GraphControl.AxisChange();
            // AxisChange recomputes the scales for the new data before Refresh repaints.
            m_GraphControl.Refresh();
        }
        //-------------------------------------------------------

        private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The new object is not kept; only its constructor runs, with this control and
            // NoDialog.
            new ProfilePrintControl(this, PrintFlag.NoDialog);
            return;
        }
        //-------------------------------------------------------
        //-------------------------------------------------------
        #endregion

        #region Public Methods

        #endregion

        #region Public Properties

        public PathProfile PathProfile
        {
            get { return m_PathProfile; }
            // Replaces the reference only: no event subscription, editor initialization or title
            // change follows for the new profile.
            set { m_PathProfile = value; }
        }

        public Image GetGraphImage
        {
            // Renders the current graph to a new Image on each read.
            get { return m_GraphControl.GetImage(); }
        }

        public string GraphTitle
        {
            // m_TerrainPane exists only after the constructor that takes a profile has run.
            get { return this.m_TerrainPane.Title.Text; }
            set { this.m_TerrainPane.Title.Text = value; }
        }
        //-------------------------------------------------------
        #endregion
    }
}
