/*
 * Cursor tool that puts the map in normal mode with the default cursor.
 */
using System.Windows.Forms;

namespace LibControls.Maps.CursorTools
{
    public class PointerCursorTool : CursorTool
    {
        public PointerCursorTool()
        {
            m_CursorToolMapMode = MapControl2D.MapModes.Normal;
            m_Cursor = Cursors.Default;
        }
    }
}
