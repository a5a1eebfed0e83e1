/*
 * Plots a west-east profile of a propagation matrix. IntroduceMatrix stores the map control and
 * the matrix, then calls UpdateProfile, which samples the matrix along the latitude of the map
 * centre and replaces the single curve on the ZedGraph pane. The Refresh button reruns
 * UpdateProfile, so the profile follows the map centre only when asked, not on every pan.
 * Visibility changes are copied to the optional menu check item. Until IntroduceMatrix is called,
 * or while the matrix is empty, the title reads "No matrix".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using ZedGraph;

using LibCore;
using LibCore.Geo;
using LibControls.Maps;
using LibPointCollections.Geo;
using LibPropagation;

namespace LibRadioControls
{
    /// <summary>
    /// Shows the values of a propagation matrix along the west-east line through the centre of
    /// the map (e.g. field strength against longitude). PropagationMatrixProfileInspactor hosts
    /// it in a tool window and feeds it the inspected matrix; Refresh re-reads the map centre.
    /// </summary>
    public class ProfileInspectorControl : UserControl
    {
        /// <summary>
        /// Samples per profile. The step divisor is c_NumSamples - 1, so this must stay at least 2
        /// for the first and last samples to land on the west and east edges.
        /// </summary>
        private const int c_NumSamples = 200;

        private BarCheckItem m_MenuBarItem = null;
        private MapControl2D m_MapControl2D;
        private PropagationMatrix m_PropagationMatrix;

        private Panel m_TopPanel;
        private System.Windows.Forms.Label m_TitleLabel;
        private Button m_RefreshButton;
        private ZedGraphControl m_GraphControl;

        public ProfileInspectorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Menu check item kept in step with this control's visibility.
        /// </summary>
        public BarCheckItem MenuBarItem
        {
            get { return m_MenuBarItem; }
            set { m_MenuBarItem = value; }
        }

        public void IntroduceMatrix(MapControl2D a_MapControl2D, PropagationMatrix a_InspectedMatrix)
        {
            m_MapControl2D = a_MapControl2D;
            m_PropagationMatrix = a_InspectedMatrix;
            UpdateProfile();
        }

        /// <summary>
        /// Samples the matrix at c_NumSamples points from its west to its east edge at the
        /// latitude of the map centre. Points outside the matrix or without a value are left out.
        /// </summary>
        private void UpdateProfile()
        {
            GraphPane l_Pane = m_GraphControl.GraphPane;
            // Old curves are cleared first, so each call leaves at most one curve. The "No matrix"
            // path below therefore shows an empty graph rather than a stale one.
            l_Pane.CurveList.Clear();

            GeoMatrixF l_Matrix = (m_PropagationMatrix == null) ? null : m_PropagationMatrix.Matrix;
            if (l_Matrix == null || l_Matrix.IsEmpty || l_Matrix.CoordinateSystem == null || m_MapControl2D == null)
            {
                m_TitleLabel.Text = "No matrix";
                // AxisChange recomputes the axis ranges for the current curves, and Invalidate
                // asks for a repaint with them.
                m_GraphControl.AxisChange();
                m_GraphControl.Invalidate();
                return;
            }

            LatLon l_Center = m_MapControl2D.MapCenter;
            double l_West = l_Matrix.CoordinateSystem.Left;
            double l_East = l_Matrix.CoordinateSystem.Right;
            m_TitleLabel.Text = string.Format("{0}  (latitude {1:0.0000})", m_PropagationMatrix.Name, l_Center.Lat);

            PointPairList l_Points = new PointPairList();
            for (int i = 0; i < c_NumSamples; i++)
            {
                // Worked example: with West 10 and East 12, i = 0 gives 10, and i = 199 gives 10 +
                // 2 * 199 / 199 = 12. The step between samples is 2 / 199 ≈ 0.01005 degrees.
                double l_Lon = l_West + (l_East - l_West) * i / (c_NumSamples - 1);
                float l_Value = l_Matrix.GetValue(new LatLon(l_Center.Lat, l_Lon));
                // NaN marks a sample without a value. Skipping it makes the curve join the
                // neighbouring valid points, and a latitude wholly outside the matrix plots
                // nothing.
                if (!float.IsNaN(l_Value))
                {
                    l_Points.Add(l_Lon, l_Value);
                }
            }

            l_Pane.Title.Text = m_PropagationMatrix.Name;
            l_Pane.AddCurve("West-East", l_Points, Color.Blue, SymbolType.None);
            m_GraphControl.AxisChange();
            m_GraphControl.Invalidate();
        }

        private void m_RefreshButton_Click(object sender, EventArgs e)
        {
            UpdateProfile();
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // MenuBarItem may be left unset, in which case visibility changes are not mirrored
            // anywhere.
            if (m_MenuBarItem != null)
                m_MenuBarItem.Checked = this.Visible;
        }

        private void InitializeComponent()
        {
            this.m_TopPanel = new Panel();
            this.m_TitleLabel = new System.Windows.Forms.Label();
            this.m_RefreshButton = new Button();
            this.m_GraphControl = new ZedGraphControl();
            this.m_TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TopPanel
            // 
            this.m_TopPanel.Controls.Add(this.m_TitleLabel);
            this.m_TopPanel.Controls.Add(this.m_RefreshButton);
            this.m_TopPanel.Dock = DockStyle.Top;
            this.m_TopPanel.Height = 30;
            // 
            // m_TitleLabel
            // 
            this.m_TitleLabel.Dock = DockStyle.Fill;
            this.m_TitleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.m_TitleLabel.Text = "No matrix";
            // 
            // m_RefreshButton
            // 
            this.m_RefreshButton.Dock = DockStyle.Right;
            this.m_RefreshButton.Width = 75;
            this.m_RefreshButton.Text = "Refresh";
            this.m_RefreshButton.Click += new EventHandler(this.m_RefreshButton_Click);
            // 
            // m_GraphControl
            // 
            this.m_GraphControl.Dock = DockStyle.Fill;
            this.m_GraphControl.GraphPane.XAxis.Title.Text = "Longitude";
            this.m_GraphControl.GraphPane.YAxis.Title.Text = "Value";
            this.m_GraphControl.GraphPane.Legend.IsVisible = false;
            // 
            // ProfileInspectorControl
            // 
            this.Controls.Add(this.m_GraphControl);
            this.Controls.Add(this.m_TopPanel);
            this.Name = "ProfileInspectorControl";
            this.Size = new Size(580, 400);
            this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
            this.m_TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
