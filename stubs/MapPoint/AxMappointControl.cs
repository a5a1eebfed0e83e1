// Stands in for the MapPoint ActiveX control wrapper (AxInterop.MapPoint): a plain WinForms control that holds one
// MapPoint.Map and paints it.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxMapPoint
{
    public class AxMappointControl : Control, ISupportInitialize
    {
        private MapPoint.Map m_ActiveMap;
        private readonly MapPoint.Toolbars m_Toolbars = new MapPoint.Toolbars();

        /// <summary>
        /// MapPoint's setup leaves HKLM\SOFTWARE\Microsoft\MapPoint, which LibMapPoint checks before
        /// opening a map; the stand-in writes it where the registry can be written (under Mono,
        /// /etc/mono/registry).
        /// </summary>
        static AxMappointControl()
        {
            try
            {
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\MapPoint").Close();
            }
            catch (System.Exception)
            {
            }
        }

        public AxMappointControl()
        {
            m_ActiveMap = new MapPoint.Map(this, MapPoint.GeoMapRegion.geoMapNAmerica);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AxHost.State OcxState { get; set; }

        public MapPoint.GeoUnits Units { get; set; }

        public MapPoint.GeoMapBorderStyle BorderStyle { get; set; }

        public MapPoint.GeoPaneState PaneState { get; set; }

        public string Version
        {
            get { return "MapPoint stand-in"; }
        }

        public MapPoint.Toolbars Toolbars
        {
            get { return m_Toolbars; }
        }

        public MapPoint.Map ActiveMap
        {
            get { return m_ActiveMap; }
        }

        public MapPoint.Map NewMap(MapPoint.GeoMapRegion a_Region)
        {
            m_ActiveMap = new MapPoint.Map(this, a_Region);
            Invalidate();
            return m_ActiveMap;
        }

        /// <summary>
        /// No map file format is kept; the map only counts as saved.
        /// </summary>
        public void SaveMapAs(string a_FileName)
        {
            m_ActiveMap.Saved = true;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            m_ActiveMap.Draw(e.Graphics);
            base.OnPaint(e);
        }
    }
}
