/*
 * A cursor tool that switches the map to ZoomOut mode and loads its cursor from a resource
 * embedded in its own assembly.
 */
using System.Windows.Forms;

namespace LibControls.Maps.CursorTools
{
    public class ZoomOutCursorTool: CursorTool
    {

        public ZoomOutCursorTool():base()
        {
            m_CursorToolMapMode = MapControl2D.MapModes.ZoomOut;
            m_Cursor= new Cursor(this.GetType().Module.Assembly.GetManifestResourceStream("LibControls.Cursors.ZoomOut.cur"));
            
        }
    }
}
