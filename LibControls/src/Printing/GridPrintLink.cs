/*
 * Lays out name/value pairs as bordered text cells in vertical columns for a DevExpress print
 * link. CreateDocument sets the shared graphics style before the base class builds the document.
 * Callers then call BeginPrintInfo to reset the top, PrintInfo once per row, and EndPrintInfo to
 * shift right to the next column. Only the first column draws a label cell beside each value, and
 * the value background alternates from one column to the next.
 */
using System.Drawing;

using DevExpress.XtraPrinting;

namespace LibControls.Printing
{
    public class GridPrintLink: Link
    {
        /// <summary>
        /// Cell width is StringWidth times this; for example, a StringWidth of 2.5 gives
        /// 100-unit-wide cells.
        /// </summary>
        const int COLUMN_WIDTH = 40;

        #region Properties

        private float m_StringWidth;
        private float m_StringHeight;
        private int m_NumberOfColumns;
        private int m_ColumnCount;

        private Font m_ScaleFont = new Font("Courier New", 10.0F, FontStyle.Bold | FontStyle.Italic);
        /// <summary>
        /// Stays true only until the first EndPrintInfo, so label cells are drawn in the first
        /// column alone.
        /// </summary>
        private bool m_NeedToDrawColumn = true;

        private float m_Left;
        private float m_Top = 10.0F;
        private Color m_RowColor = Color.LightCyan;
        private Color m_FieldColor = Color.Empty;
        private Color m_ValueColor = Color.Empty;
        private Color m_AltColor = Color.Empty;

        public Font ScaleFont
        {
            get { return m_ScaleFont; }
            set { m_ScaleFont = value; }
        }

        #endregion

        #region Constructors, Destructors

        public GridPrintLink(MapPrintingSettings Options)
            : base()
        {
            ScaleFont = Options.TextFont;
            // The starting row color equals AltColor, so the first EndPrintInfo switches value
            // cells to ValueColor.
            m_RowColor = Options.AltColor;
            m_FieldColor = Options.FieldColor;
            m_ValueColor = Options.ValueColor;
            m_AltColor = Options.AltColor;
        }

        public override void CreateDocument(PrintingSystem ps)
        {
            if (ps != null)
            {
                BrickGraphics Graph = ps.Graph;
                Graph.BackColor = Color.Transparent;
                Graph.BorderColor = Color.Black;
                Graph.PageBackColor = Color.WhiteSmoke;
                Graph.Font = ScaleFont;
                Graph.StringFormat = new BrickStringFormat(StringAlignment.Center, StringAlignment.Center);
                Graph.BorderWidth = 1.0F;
            }

            // When ps is null the styling is skipped, but the base call still runs.
            base.CreateDocument(ps);
        }

        #endregion

        #region Get/Set

        public float Left
        {
            get { return m_Left; }
            set { m_Left = value; }
        }

        public float Top
        {
            get { return m_Top; }
            set { m_Top = value; }
        }

        public float StringWidth
        {
            get { return m_StringWidth; }
            set { m_StringWidth = value; }
        }

        public float StringHeight
        {
            get { return m_StringHeight; }
            set { m_StringHeight = value; }
        }

        /// <summary>
        /// Gives the y position of the row below the current one without moving m_Top.
        /// </summary>
        public float GetNextLine()
        {
            return m_Top + m_StringHeight;
        }

        public Color RowColor
        {
            get { return m_RowColor; }
        }

        #endregion

        /// <summary>
        /// Draws an optional left-aligned label cell and a right-aligned value cell side by side at
        /// m_Top. It then moves m_Top down one StringHeight so the next call fills the next row.
        /// The returned brick is always the value cell, and a null Value prints as empty text.
        /// </summary>
        public TextBrick PrintInfo(BrickGraphics graph, string DisplayName, string Value)
        {
            if (Value == null) Value = string.Empty;

            TextBrick Brick;
            float Left = m_Left;

            if (m_NeedToDrawColumn)
            {
                graph.StringFormat = graph.StringFormat.ChangeAlignment(StringAlignment.Near);
                graph.BackColor = m_FieldColor;

                Brick = graph.DrawString(DisplayName, Color.Black, new RectangleF(Left, m_Top, m_StringWidth * COLUMN_WIDTH, m_StringHeight), BorderSide.All);

                Left += m_StringWidth * COLUMN_WIDTH;
            }

            graph.StringFormat = graph.StringFormat.ChangeAlignment(StringAlignment.Far);
            graph.BackColor = RowColor;

            Brick = graph.DrawString(Value, Color.Black, new RectangleF(Left, m_Top, m_StringWidth * COLUMN_WIDTH, m_StringHeight), BorderSide.All);

            if (m_NeedToDrawColumn)
            {
                m_ColumnCount++;
            }

            m_Top += m_StringHeight;

            return Brick;
        }

        /// <summary>
        /// Reset m_Top before layout begins.
        /// </summary>
        public void BeginPrintInfo()
        {
            m_Top = 10.0F;
        }

        /// <summary>
        /// Set m_Left before next column begins.
        /// </summary>
        public void EndPrintInfo()
        {
            if (m_RowColor == m_AltColor)
            {
                m_RowColor = m_ValueColor;
            }
            else
            {
                m_RowColor = m_AltColor;
            }

            if (m_NeedToDrawColumn)
            {
                // In the first column the cursor must pass both the label and value cells. With
                // StringWidth 2, the first call moves Left by 160 and later calls move it by 80.
                m_Left += m_StringWidth * COLUMN_WIDTH;
            }

            m_Left += m_StringWidth * COLUMN_WIDTH;
            m_NeedToDrawColumn = false;
        }

    }
}
