/*
 * Prints an image and overlays a ruler-style scale along its lower part. CreateDocument sets up
 * the page graphics (transparent fill, ScaleFont, near alignment, no border) and then calls
 * base.CreateDocument, which builds the detail area through CreateDetail. CreateDetail draws the
 * image and then the scale labels and bars. The top edge of the label row is kept in the internal
 * field top.
 */
using System;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace LibControls.Printing
{
    public class ScaleLink : DevExpress.XtraPrinting.Link 
    {
        /// <summary>
        /// Leaves options and ScaleFont at their field initialisers.
        /// </summary>
        public ScaleLink(Image a_Image)
        {
            m_Image = a_Image;
        }
        public ScaleLink(System.Drawing.Image Image, MapPrintingOption Options, Font font)
        {
            this.m_Image = Image;            
            this.options = Options;
            this.ScaleFont = font;
        }
        /// <summary>
        /// Set by CreateDetail to 22 units above the image rectangle's bottom.
        /// </summary>
        internal float top;
        
        private  const int ALPHA_LEVEL = 128;
        private Image m_Image;

        MapPrintingOption options = new MapPrintingOption();
        internal Font ScaleFont = new System.Drawing.Font("Courier New", (Single)8, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold));
        
        public override void CreateDocument(PrintingSystem ps)
        {
            if (ps != null)
            {
                BrickGraphics Graph = ps.Graph;
                Graph.BackColor = Color.Transparent;
                Graph.BorderColor = Color.Black;
				Graph.PageBackColor = Color.WhiteSmoke ;
                Graph.Font = ScaleFont;
                Graph.StringFormat = Graph.StringFormat.ChangeAlignment(StringAlignment.Near);
                Graph.BorderWidth = 0;
                base.CreateDocument(ps);
            }
        }
        protected override void CreateDetail(BrickGraphics graph)
        {
            
            const int SCALE_STEPS = 100;
            int xmychanger = 10;
            float x = 0;
            bool dir = false;
            SizeF sz = new System.Drawing.SizeF(0, 0);
            graph.Font = ScaleFont;
          
            sz = graph.ClientPageSize;
            // Shrinks the height to three quarters of the page only if that still exceeds the
            // image height. Example: page 1000, image 600 gives 750; image 800 keeps 1000.
            if (sz.Height * 0.75 > m_Image.Height)
            {
                sz.Height = ((float)(sz.Height * 0.75));

            }
            sz.Width -= 10;
            RectangleF rs;
            // With AutoScale the image is stretched to the page area; otherwise it is drawn at its
            // own size.
            if ((options & MapPrintingOption.AutoScale) == MapPrintingOption.AutoScale)            
            {
                rs = new RectangleF(new PointF(0, 0), sz);
            }
            else
            {
                rs = new RectangleF(0, 0, m_Image.Width, m_Image.Height);
            }
            graph.DrawImage(m_Image, rs);
            
            top = rs.Height - 22;
            // Each label cell is six characters wide, and the cells sit side by side, one for each
            // of 0, 10, and so on up to 100.
            SizeF textsz = graph.MeasureString("0".PadLeft(6, ' '));
            for (int pos = 0; pos < SCALE_STEPS + 1; pos += xmychanger)
            {
                string txt = "";
                txt = pos.ToString();
                if (pos != 0)
                {
                    txt = txt.PadRight(6, ' ');
                }
                RectangleF txtr = new RectangleF(x, top, textsz.Width, textsz.Height);
                RectangleF r = new RectangleF(x, top + textsz.Height, textsz.Width, 10);
                x += textsz.Width;
                graph.BackColor = Color.FromArgb(ALPHA_LEVEL, Color.White);
                graph.DrawString(txt, Color.FromArgb(ALPHA_LEVEL, Color.Black), txtr, BorderSide.Left);
                Color scaleColor = Color.FromArgb(ALPHA_LEVEL, Color.Brown);
                // dir flips on every pass, so the segments run brown, white, brown, starting with
                // brown.
                if (dir)
                {
                    scaleColor = Color.FromArgb(ALPHA_LEVEL, Color.White);
                }
                dir = !dir;
                graph.DrawRect(r, BorderSide.Top, scaleColor, Color.FromArgb(ALPHA_LEVEL, Color.Black));
            }
            base.CreateDetail(graph);
        }
    }
}
