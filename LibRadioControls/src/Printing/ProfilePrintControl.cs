using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using LibCore;

namespace LibRadioControls.Printing
{
    /// <summary>
    /// Prints the graph of a path profile on one page, its title at the top and the graph image
    /// scaled to the rest of the page. The work happens in the constructor: with ReportDialog the
    /// print preview is shown first, with NoDialog the page goes straight to the default printer.
    /// </summary>
    internal class ProfilePrintControl
    {
        private PathProfileControl m_PathProfileControl;
        private Image m_GraphImage;
        private string m_Title;

        public ProfilePrintControl(PathProfileControl a_PathProfileControl, PrintFlag a_PrintFlag)
        {
            m_PathProfileControl = a_PathProfileControl;
            if (m_PathProfileControl == null)
            {
                return;
            }

            m_GraphImage = m_PathProfileControl.GetGraphImage;
            m_Title = m_PathProfileControl.GraphTitle;

            PrintDocument l_Document = new PrintDocument();
            l_Document.DocumentName = string.IsNullOrEmpty(m_Title) ? "Path Profile" : m_Title;
            l_Document.DefaultPageSettings.Landscape = true;
            l_Document.PrintPage += new PrintPageEventHandler(OnPrintPage);

            try
            {
                if (a_PrintFlag == PrintFlag.ReportDialog)
                {
                    PrintPreviewDialog l_Preview = new PrintPreviewDialog();
                    l_Preview.Document = l_Document;
                    l_Preview.ShowDialog();
                }
                else
                {
                    l_Document.Print();
                }
            }
            catch (Exception E)
            {
                Log.Error("Error while printing the path profile", E);
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            RectangleF l_Bounds = e.MarginBounds;
            float l_Top = l_Bounds.Top;

            if (!string.IsNullOrEmpty(m_Title))
            {
                using (Font l_Font = new Font("Tahoma", 14f, FontStyle.Bold))
                {
                    e.Graphics.DrawString(m_Title, l_Font, Brushes.Black, l_Bounds.Left, l_Top);
                    l_Top += l_Font.GetHeight(e.Graphics) + 10f;
                }
            }

            if (m_GraphImage != null && m_GraphImage.Width > 0 && m_GraphImage.Height > 0)
            {
                // Keeps the graph's aspect ratio inside the space left below the title.
                float l_Width = l_Bounds.Width;
                float l_Height = l_Bounds.Bottom - l_Top;
                float l_Scale = Math.Min(l_Width / m_GraphImage.Width, l_Height / m_GraphImage.Height);
                e.Graphics.DrawImage(m_GraphImage, l_Bounds.Left, l_Top, m_GraphImage.Width * l_Scale, m_GraphImage.Height * l_Scale);
            }
            e.HasMorePages = false;
        }
    }
}
