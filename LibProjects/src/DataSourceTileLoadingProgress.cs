/*
 * Pairs a project with an optional progress bar. An extension method loads terrain, reporting 0
 * before and 100 after the load, and then either wraps the loaded grid or returns null.
 */
using System;
using System.Windows.Forms;

using LibCore;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibRasterEngine;

namespace LibProjects
{
    /// <summary>
    /// Reports the loading of a project's data source tiles to an optional progress bar.
    /// </summary>
    public class DataSourceTileLoadingProgress
    {
        private Project m_Project;
        private ProgressBar m_ProgressBar;

        public DataSourceTileLoadingProgress(Project a_Project, ProgressBar a_ProgressBar)
        {
            m_Project = a_Project;
            m_ProgressBar = a_ProgressBar;
        }

        public Project Project
        {
            get { return m_Project; }
        }

        public void Report(int a_Percent)
        {
            // A null or disposed bar is skipped, so reporting after the bar is gone does nothing.
            if (m_ProgressBar != null && !m_ProgressBar.IsDisposed)
            {
                // The value is clamped because ProgressBar.Value throws outside Minimum..Maximum:
                // with a 0..100 range, 130 shows 100 and -5 shows 0.
                m_ProgressBar.Value = Math.Max(m_ProgressBar.Minimum, Math.Min(m_ProgressBar.Maximum, a_Percent));
            }
        }
    }

    public static class DataSourceTileLoadingExtensions
    {
        /// <summary>
        /// Loads the group's terrain onto the given grid; null when the group has no data there.
        /// </summary>
        public static RasterMatrix LoadMatrix(this RasterTerrain a_RasterTerrain, string a_GroupName, LatLonCoordinateSystem a_CoordinateSystem, DataSourceTileLoadingProgress a_Progress)
        {
            if (a_Progress != null)
            {
                a_Progress.Report(0);
            }
            // The matrix is built on the given grid, so the result's size follows
            // a_CoordinateSystem.
            GeoMatrixF l_Matrix = new GeoMatrixF(a_CoordinateSystem);
            bool l_Loaded = a_RasterTerrain.LoadRasterMatrix(a_GroupName, l_Matrix);
            // 100 is reported even when the load failed, so the bar never stays partway.
            if (a_Progress != null)
            {
                a_Progress.Report(100);
            }
            if (!l_Loaded)
            {
                Log.Error("Terrain group " + a_GroupName + " could not be loaded");
                return null;
            }
            return new RasterMatrix(l_Matrix);
        }
    }
}
