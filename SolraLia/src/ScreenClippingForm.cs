using System;
using System.Drawing;
using System.Windows.Forms;

using LibCore;

namespace SolraLia
{
    /// <summary>
    /// The screen clipper: shows a still of the whole screen, the user drags a rectangle over it
    /// and the clipped part goes to the clipboard. Escape or a click without a drag cancels.
    /// </summary>
    public class ScreenClippingForm : Form
    {
        private Image m_ScreenImage;
        private Point m_StartPoint;
        private Rectangle m_Selection = Rectangle.Empty;
        private bool m_Selecting = false;

        public static void ShowForm()
        {
            // The menu that started the clipper is closed by now, but the windows under it are
            // drawn again only when their paint messages run: they run first.
            Application.DoEvents();
            Rectangle l_Screen = SystemInformation.VirtualScreen;
            ScreenClippingForm l_Form = new ScreenClippingForm(Desktop.GetBitmap(l_Screen.X, l_Screen.Y, l_Screen.Width, l_Screen.Height), l_Screen);
            l_Form.Show();
            l_Form.Activate();
        }

        private ScreenClippingForm(Image a_ScreenImage, Rectangle a_ScreenBounds)
        {
            m_ScreenImage = a_ScreenImage;

            Text = "Screen Clipper";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = a_ScreenBounds;
            TopMost = true;
            ShowInTaskbar = false;
            KeyPreview = true;
            Cursor = Cursors.Cross;
            DoubleBuffered = true;
            BackgroundImage = m_ScreenImage;
            BackgroundImageLayout = ImageLayout.None;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;

            m_Selecting = true;
            m_StartPoint = e.Location;
            m_Selection = new Rectangle(e.Location, Size.Empty);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_Selecting == false)
                return;

            m_Selection = Rectangle.FromLTRB(Math.Min(m_StartPoint.X, e.X), Math.Min(m_StartPoint.Y, e.Y),
                Math.Max(m_StartPoint.X, e.X), Math.Max(m_StartPoint.Y, e.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_Selecting == false)
                return;

            m_Selecting = false;
            m_Selection.Intersect(ClientRectangle);
            if (m_Selection.Width > 0 && m_Selection.Height > 0)
            {
                // Not disposed: under Mono the clipboard keeps the bitmap itself, not a copy.
                Bitmap l_Clip = new Bitmap(m_Selection.Width, m_Selection.Height);
                using (System.Drawing.Graphics l_Graphics = System.Drawing.Graphics.FromImage(l_Clip))
                {
                    l_Graphics.DrawImage(m_ScreenImage, new Rectangle(Point.Empty, m_Selection.Size), m_Selection, GraphicsUnit.Pixel);
                }
                Clipboard.SetImage(l_Clip);
                Log.Info("Screen clipping copied to the clipboard.");
            }
            Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Selecting && m_Selection.Width > 0 && m_Selection.Height > 0)
            {
                using (Pen l_Pen = new Pen(Color.Red, 2))
                    e.Graphics.DrawRectangle(l_Pen, m_Selection);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            m_ScreenImage.Dispose();
        }
    }
}
