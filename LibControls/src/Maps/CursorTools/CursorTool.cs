/*
 * Describes a map cursor tool as a bundle of cursor, toolbar text, small and large images,
 * separator flag and map mode, all fixed at construction and exposed through read-only virtual
 * properties. The public constructors chain upward, each adding one or two values to the previous
 * overload. The protected parameterless constructor keeps every default, so subclasses can assign
 * the protected fields themselves.
 */
using System.Windows.Forms;
using System.Drawing;

namespace LibControls.Maps.CursorTools
{
    public class CursorTool
    {

        #region Variables

        /// <summary>
        /// Defaults to CursorTool mode; subclasses assign another mode in their constructor, and
        /// MapMode returns this field.
        /// </summary>
        internal MapControl2D.MapModes m_CursorToolMapMode = MapControl2D.MapModes.CursorTool;
        protected Cursor m_Cursor = Cursors.Default;
        protected string m_ToolbarText = "Cursor Tool";
        protected bool m_InsertToolbarSeperator = false;
        protected Image m_ToolbarImageLarge = null;
        protected Image m_ToolbarImageSmall = null;
        #endregion

        #region Constructors

        protected CursorTool()
        {
        }

        /// <summary>
        /// Every other public overload reaches this one first, so the cursor is set before the
        /// text, images and separator flag.
        /// </summary>
        public CursorTool(Cursor a_Cursor)
        {
            m_Cursor = a_Cursor;
        }

       
        public CursorTool(Cursor a_Cursor, string a_ToolbarText):this(a_Cursor)
        {
            m_ToolbarText = a_ToolbarText;
        }

        public CursorTool(Cursor a_Cursor, string a_ToolbarText, Image a_ToolbarImageSmall,Image a_ToolbarImageLarge):this(a_Cursor,a_ToolbarText)
        {
            m_ToolbarImageSmall =a_ToolbarImageSmall;
            m_ToolbarImageLarge = a_ToolbarImageLarge;
        }

        public CursorTool(Cursor a_Cursor, string a_ToolbarText, Image a_ToolbarImageSmall, Image a_ToolbarImageLarge, bool a_InsertToolbarSeperator)
            : this(a_Cursor, a_ToolbarText, a_ToolbarImageSmall, a_ToolbarImageLarge)
        {
            m_InsertToolbarSeperator = a_InsertToolbarSeperator;
        }
        

        #endregion

        #region Properties

        public virtual Cursor Cursor
        {
            get { return m_Cursor; }
        }

        public virtual string ToolbarText
        {
            get { return m_ToolbarText; }
        }

        public virtual Image ToolbarImageLarge
        {
            get { return m_ToolbarImageLarge; }
        }

        public virtual Image ToolbarImageSmall
        {
            get { return m_ToolbarImageSmall; }
        }

        public virtual bool InsertToolbarSeperator
        {
            get { return m_InsertToolbarSeperator; }
        }


        internal virtual MapControl2D.MapModes MapMode
        {
            get { return m_CursorToolMapMode; }
        }
        #endregion

    }
}
