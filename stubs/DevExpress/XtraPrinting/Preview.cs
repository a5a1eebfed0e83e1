// Stands in for DevExpress.XtraPrinting.Preview.PrintPreviewFormEx (the DevExpress print preview window):
// a window that shows the pages of its printing system's document, one below the other, at screen size.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>
    /// This only shows the pages in a scrolled panel, with no toolbar, zoom or print command, all
    /// of which the DevExpress preview window offers.
    /// </summary>
    public class PrintPreviewFormEx : Form
    {
        private readonly PrintingSystem m_PrintingSystem;
        private readonly PagePanel m_Panel;

        internal PrintPreviewFormEx(PrintingSystem a_PrintingSystem)
        {
            m_PrintingSystem = a_PrintingSystem;
            m_Panel = new PagePanel(a_PrintingSystem);
            Text = "Print Preview";
            Size = new Size(900, 760);
            StartPosition = FormStartPosition.CenterScreen;
            m_Panel.Dock = DockStyle.Fill;
            Controls.Add(m_Panel);
            m_PrintingSystem.DocumentChanged += OnDocumentChanged;
            m_Panel.UpdateScrollSize();
        }

        private void OnDocumentChanged(object a_Sender, EventArgs a_Args)
        {
            m_Panel.UpdateScrollSize();
            m_Panel.Invalidate();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_PrintingSystem.DocumentChanged -= OnDocumentChanged;
            base.OnFormClosed(e);
        }

        private class PagePanel : Panel
        {
            private const int c_Gap = 12;
            // 1/100 inch to screen pixels at 96 dpi.
            private const float c_Scale = 0.96f;
            private readonly PrintingSystem m_PrintingSystem;

            public PagePanel(PrintingSystem a_PrintingSystem)
            {
                m_PrintingSystem = a_PrintingSystem;
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
                AutoScroll = true;
                BackColor = SystemColors.AppWorkspace;
            }

            public void UpdateScrollSize()
            {
                float l_Width = 0, l_Height = c_Gap;
                foreach (PrintPage l_Page in m_PrintingSystem.Pages)
                {
                    l_Width = Math.Max(l_Width, l_Page.Size.Width * c_Scale);
                    l_Height += l_Page.Size.Height * c_Scale + c_Gap;
                }
                AutoScrollMinSize = new Size((int)l_Width + 2 * c_Gap, (int)l_Height);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Graphics l_Graphics = e.Graphics;
                float l_Top = c_Gap + AutoScrollPosition.Y;
                foreach (PrintPage l_Page in m_PrintingSystem.Pages)
                {
                    float l_Width = l_Page.Size.Width * c_Scale, l_Height = l_Page.Size.Height * c_Scale;
                    float l_Left = Math.Max(c_Gap, (ClientSize.Width - l_Width) / 2) + AutoScrollPosition.X;
                    if (l_Top + l_Height >= 0 && l_Top <= ClientSize.Height)
                    {
                        System.Drawing.Drawing2D.GraphicsState l_State = l_Graphics.Save();
                        l_Graphics.TranslateTransform(l_Left, l_Top);
                        // The scale is fixed at 96 dpi, whatever the screen's actual dpi, and
                        // cannot be zoomed.
                        l_Graphics.ScaleTransform(c_Scale, c_Scale);
                        using (Brush l_Brush = new SolidBrush(l_Page.BackColor.A == 0 ? Color.White : l_Page.BackColor))
                            l_Graphics.FillRectangle(l_Brush, 0, 0, l_Page.Size.Width, l_Page.Size.Height);
                        l_Graphics.DrawRectangle(Pens.Black, 0, 0, l_Page.Size.Width, l_Page.Size.Height);
                        foreach (Brick l_Brick in l_Page.Bricks)
                            l_Brick.Draw(l_Graphics);
                        l_Graphics.Restore(l_State);
                    }
                    l_Top += l_Height + c_Gap;
                }
            }
        }
    }
}
