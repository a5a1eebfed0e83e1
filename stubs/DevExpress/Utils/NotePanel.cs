// Stands in for DevExpress.Utils.Frames.NotePanel: a panel showing a wrapped note text.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils.Frames
{
    public class NotePanel : Panel
    {
        private BorderStyles m_BorderStyle;
        private bool m_ParentAutoHeight;

        public NotePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
        }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None :
                    value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>True: the parent grows or shrinks so that the whole note shows.</summary>
        public bool ParentAutoHeight
        {
            get { return m_ParentAutoHeight; }
            set { m_ParentAutoHeight = value; FitParent(); }
        }

        private Rectangle TextBounds { get { return Rectangle.Inflate(ClientRectangle, -4, -4); } }

        private void FitParent()
        {
            if (!m_ParentAutoHeight || Parent == null || TextBounds.Width <= 0)
                return;
            int l_Needed = TextRenderer.MeasureText(Text, Font, new Size(TextBounds.Width, int.MaxValue), TextFormatFlags.WordBreak).Height + 8 + (Height - ClientSize.Height);
            if (l_Needed != Height)
                Parent.Height += l_Needed - Height;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitParent();
            Invalidate();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            FitParent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, TextBounds, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }
}
