/*
 * Paints a DevExpress track bar's background as a gradient that depends on which color component
 * the bar edits. For Brightness it draws a vertical fade from Color at the top to black at the
 * bottom. For Alpha it draws a horizontal fade from fully transparent Color to fully opaque Color
 * over white. For every other component it draws a horizontal fade from black to MaxColor. The
 * component starts as Red and the stored color as white.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace LibControls.ColorSelector
{
    public partial class ColorTrackBar : DevExpress.XtraEditors.TrackBarControl
    {
        private Color m_Color = Color.White;
        private ColorComponentEnum m_ColorComponentEnum = ColorComponentEnum.Red;
        public ColorTrackBar()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.m_ColorComponentEnum == ColorComponentEnum.Brightness)
            {
                using (LinearGradientBrush brhVertical = new LinearGradientBrush(this.ClientRectangle, this.Color, Color.Black, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brhVertical, this.ClientRectangle);
                }
            }
            else if (this.m_ColorComponentEnum == ColorComponentEnum.Alpha)
            {
                // White goes down first so the transparent left end shows white, and the ramp
                // blends toward it. For Color (200,10,10), the ends are (0,200,10,10) and
                // (255,200,10,10), so the bar runs from white to solid red.
                e.Graphics.FillRectangle(Brushes.White, this.ClientRectangle);
                var transparentColor = Color.FromArgb(0, (int) this.Color.R, (int) this.Color.G, (int) this.Color.B);
                var opaqueColor = Color.FromArgb(255, (int) this.Color.R, (int) this.Color.G, (int) this.Color.B);
                using (LinearGradientBrush brhHorizontal =
                    new LinearGradientBrush(this.ClientRectangle, transparentColor, opaqueColor,
                        LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(brhHorizontal, this.ClientRectangle);
                }
            }
            else
            {
                // For a single channel such as Red, the left end is black, where the channel is
                // zero, and the right end shows the channel at its maximum.
                using (LinearGradientBrush brhHorizontal = new LinearGradientBrush(this.ClientRectangle, Color.Black, this.MaxColor, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(brhHorizontal, this.ClientRectangle);
                }
            }
        }
    }
}
