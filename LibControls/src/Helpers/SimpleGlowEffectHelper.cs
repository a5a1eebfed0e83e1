/*
 * Draws a 5-pixel border around registered controls, cycling a glow color on the active control
 * and on always-glow controls and drawing gray on the others. AddControl hooks each control's
 * Paint and Disposed events and starts a background thread that invalidates every registered
 * control every 250 ms. Each repaint runs PaintHandler, which draws the border and moves a color
 * index up and down through Colors. The lists, the index and the direction are shared through the
 * single Instance. Removal or disposal draws a gray border once, and the thread stops when no
 * control is left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace LibControls.Helpers {
    /// <summary>
    /// Really simple oscillating border glow effect
    /// </summary>
    public class SimpleGlowEffectHelper {

        private Color[] m_colors;
        public Color[] Colors {
            get {
                return m_colors;
            }
            // Caches the length that serves as the upper bound for index stepping; a null array
            // throws here.
            set {
                m_ColorLength = value.Length;
                m_colors = value;
            }
        }

        private int m_colorStep = 20;

        /// <summary>
        /// Steps between the color tones. Default is 20
        /// </summary>
        public int ColorStep {
            get {
                return m_colorStep;
            }
            set {
                // Only the constructor reads the step, so setting it later does not rebuild
                // Colors.
                m_colorStep = value;
            }
        }

        private int m_Direction;
        private int m_Index;
        private int m_ColorLength;
        private List<Control> m_ControlsToPaint = new List<Control>();
        private List<Control> m_ControlsToAlwaysPaint = new List<Control>();
        private Thread m_Timer;
        private Control m_LastActiveControl;

        private SimpleGlowEffectHelper() {
            // Default palette of five greens, each step lower by ColorStep: 255, 235, 215, 195 and
            // 175 with the default step of 20.
            Color[] l_Colors = new Color[5];
            for (int i = 0; i < 5; i++) {
                l_Colors[i] = Color.FromArgb(0, 255 - i * ColorStep, 0);
            }
            this.Colors = l_Colors;
        }

        private static SimpleGlowEffectHelper m_Singleton;
        /// <summary>
        /// Created lazily on first access; the null check is not locked.
        /// </summary>
        public static SimpleGlowEffectHelper Instance {
            get {
                if (m_Singleton == null) {
                    m_Singleton = new SimpleGlowEffectHelper();
                }
                return m_Singleton;
            }
        }


        public void AddControl(Control a_Control) {
            AddControl(a_Control, false);
        }

        /// <summary>
        /// With Always set, the control joins the always-glow list; otherwise it becomes the single
        /// active control whose border cycles. Either happens even for a control that is already
        /// registered, so calling again switches the active glow, while the Paint hookup below
        /// happens only once per registered control.
        /// </summary>
        public void AddControl(Control a_Control, bool Always) {
            if (Always) {
                m_ControlsToAlwaysPaint.Add(a_Control);
            } else {
                m_LastActiveControl = a_Control;
            }

            if (m_ControlsToPaint.Contains(a_Control)) {
                return;
            }

            a_Control.Paint += new PaintEventHandler(PaintHandler);

            lock (m_ControlsToPaint) {
                m_ControlsToPaint.Add(a_Control);
            }

            // The invalidation thread is created on the first registration, and created again
            // after removing the last control has cleared it.
            if (m_Timer == null) {
                m_Timer = new Thread(TimerCallback);
                m_Timer.IsBackground = true;
                m_Timer.Start();
            }
            a_Control.Disposed += new EventHandler(a_Control_Disposed);
        }

        /// <summary>
        /// Invalidation runs under the same lock as adding and removing, so the list cannot change
        /// during enumeration.
        /// </summary>
        private void TimerCallback(object state) {
            while (true) {
                lock (m_ControlsToPaint) {
                    foreach (Control l_Control in m_ControlsToPaint) {
                        l_Control.Invalidate();
                    }
                }

                Thread.Sleep(250);
            }
        }

        public void RemoveControl(Control a_Control) {
            this.a_Control_Disposed(a_Control, EventArgs.Empty);
        }

        /// <summary>
        /// Shared by RemoveControl and by disposal. A control that is not registered is skipped; a
        /// registered one is removed, overdrawn once with a gray 5-pixel rectangle and then
        /// invalidated.
        /// </summary>
        private void a_Control_Disposed(object sender, EventArgs e) {
            Control l_Control = sender as Control;
            lock (m_ControlsToPaint) {
                if (m_ControlsToPaint.Contains(l_Control)) {
                    m_ControlsToPaint.Remove(l_Control);

                    l_Control.ForeColor = l_Control.ForeColor; // Recalculates inherited properties
                    Graphics l_Graphics = l_Control.CreateGraphics();
                    System.Drawing.Pen l_Pen = new System.Drawing.Pen(Color.LightGray, 5);

                    l_Graphics.DrawRectangle(l_Pen, l_Control.DisplayRectangle);
                    l_Pen.Dispose();
                    l_Graphics.Dispose();

                    l_Control.Invalidate(); // Causes repaint
                }
            }
            // With no controls left, the thread is stopped and cleared so that the next AddControl
            // starts a fresh one.
            if ((m_ControlsToPaint.Count == 0) && (m_Timer != null)) {
                m_Timer.Abort();
                m_Timer = null;
            }
        }


        /// <summary>
        /// Paint handler responsible for, as the name indicates, painting the effects to the controls Graphics surface
        /// </summary>
        /// <param name="sender">Sender (Control) object as supplied by the event</param>
        /// <param name="e">PaniEntArgs e which contain the Graphics surface and Cliprectangle</param>
        private void PaintHandler(object sender, System.Windows.Forms.PaintEventArgs e) {
            // No border is drawn while fewer than two controls are registered.
            if (m_ControlsToPaint.Count < 2) {
                return;
            }

            Graphics g = e.Graphics;
            Control sc = sender as Control; //because it's just an object
            Pen p = null;
            if ((sc == m_LastActiveControl) || m_ControlsToAlwaysPaint.Contains(sc)) {
                // Math.Min keeps the index inside the palette.
                p = new Pen(m_colors[Math.Min(m_Index, m_colors.Length - 1)], 5f);
            } else {
                p = new Pen(Color.LightGray, 5f);
            }
            Rectangle rect = e.ClipRectangle;
            g.DrawRectangle(p, rect);
            p.Dispose();
            p = null;

            // The index rises only on paints of the active control while the direction is 0; any
            // other paint steps it down. With five colors, active paints move it from 0 to 4; the
            // next step reaches 5, flips the direction to 1 and settles back at 4. Later paints
            // walk it down to 0, where it flips back and becomes 1.
            if (m_Direction == 0 && (sc == m_LastActiveControl)) {
                m_Index++;
                if (m_Index >= m_ColorLength) {
                    m_Direction = 1;
                    m_Index--;
                    return;
                }
            } else {
                m_Index--;
                if (m_Index <= 0) {
                    m_Direction = 0;
                    m_Index++;
                }
            }
        }

    }
}
