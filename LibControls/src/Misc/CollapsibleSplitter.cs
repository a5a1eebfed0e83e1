/*
 * Extends the standard splitter so that a left-button release on a fixed-size grip centred along
 * the bar hides or shows ControlToHide. The change happens at once, or through a UI-thread timer
 * that shrinks or grows the control's width (for left or right docking) or height step by step.
 * ToggleState records the control's size before collapsing, optionally resizes the parent form by
 * that size, and starts the timer. OnAnimationTimerTick then changes the size on each tick until
 * it reaches zero or the recorded size. While the control is hidden, normal dragging is blocked;
 * OnPaint draws a 3D border and one of several grip patterns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LibControls.Misc
{
	//##################################################################################################################
	/// <summary>
	/// A splitter with a grip in its middle: a click on the grip collapses ControlToHide (or
	/// expands it again), optionally animated.
	/// </summary>
	public class CollapsibleSplitter : Splitter
	{
		#region Constructors --------------------------------------------------------------------------------------------
		/// <summary>
		/// Resize redraw is needed because the grip is centred, so its position changes with the
		/// bar's size; the tick handler is attached once here and reused by every animation.
		/// </summary>
		public CollapsibleSplitter()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			m_AnimationTimer.Tick += new EventHandler(OnAnimationTimerTick);
		}

		#endregion

		#region Properties ----------------------------------------------------------------------------------------------
		/// <summary>
		/// While this is null the splitter acts as a plain splitter: grip clicks are ignored and no
		/// grip cursor is shown.
		/// </summary>
		[Category("Collapsing Options"), DefaultValue(null)]
		public Control ControlToHide
		{
			get { return m_ControlToHide; }
			set { m_ControlToHide = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		[Category("Collapsing Options"), DefaultValue(true)]
		public bool UseAnimations
		{
			get { return m_UseAnimations; }
			set { m_UseAnimations = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>Milliseconds between animation steps.</summary>
		[Category("Collapsing Options"), DefaultValue(20)]
		public int AnimationDelay
		{
			get { return m_AnimationTimer.Interval; }
			// Windows Forms timers reject an interval of zero or less, so values below 1 become 1.
			set { m_AnimationTimer.Interval = Math.Max(1, value); }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>Pixels the hidden control shrinks or grows per animation step.</summary>
		[Category("Collapsing Options"), DefaultValue(20)]
		public int AnimationStep
		{
			get { return m_AnimationStep; }
			// Clamped to at least 1 so every tick changes the size and an animation always ends.
			set { m_AnimationStep = Math.Max(1, value); }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>When set, the parent form grows or shrinks by the hidden control's size.</summary>
		[Category("Collapsing Options"), DefaultValue(false)]
		public bool ExpandParentForm
		{
			get { return m_ExpandParentForm; }
			set { m_ExpandParentForm = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		[Category("Collapsing Options"), DefaultValue(VisualStyles.Mozilla)]
		public VisualStyles VisualStyle
		{
			get { return m_VisualStyle; }
			set { m_VisualStyle = value; Invalidate(); }
		}
		//-------------------------------------------------------------------------------------------------------------
		[Category("Collapsing Options"), DefaultValue(Border3DStyle.Flat)]
		public Border3DStyle BorderStyle3D
		{
			get { return m_BorderStyle3D; }
			set { m_BorderStyle3D = value; Invalidate(); }
		}
		//-------------------------------------------------------------------------------------------------------------
		private bool IsCollapsed
		{
			// Judged from the control's visibility, not from the animation state: during a
			// collapse animation the control is still visible, so this stays false until the last
			// tick hides it.
			get { return m_ControlToHide != null && !m_ControlToHide.Visible; }
		}

		#endregion

		#region Implementation ------------------------------------------------------------------------------------------
		private bool IsVertical
		{
			// Left or right docking gives an upright bar that resizes the hidden control's width;
			// every other docking resizes its height.
			get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
		}
		//-------------------------------------------------------------------------------------------------------------
		private Rectangle GripRectangle
		{
			get
			{
				// The grip is 115 pixels long, spans the bar's full depth and is centred. For an
				// upright bar 300 pixels tall, Y = (300 - 115) / 2 = 92, so rows 92 to 206 react
				// to the grip.
				if (IsVertical)
					return new Rectangle(0, (Height - 115) / 2, Width, 115);
				return new Rectangle((Width - 115) / 2, 0, 115, Height);
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		private int HiddenControlSize
		{
			// Reads and writes width or height according to orientation; callers must first make
			// sure ControlToHide is not null.
			get { return IsVertical ? m_ControlToHide.Width : m_ControlToHide.Height; }
			set
			{
				if (IsVertical)
					m_ControlToHide.Width = value;
				else
					m_ControlToHide.Height = value;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Collapses the hidden control when it shows, else expands it.
		/// </summary>
		private void ToggleState()
		{
			// Clicks are ignored while an animation runs, so a second click cannot start the
			// opposite direction halfway through.
			if (m_ControlToHide == null || m_AnimationTimer.Enabled)
				return;

			bool collapse = m_ControlToHide.Visible;
			// The size is recorded only when collapsing; an expansion restores the last recorded
			// size.
			if (collapse)
				m_ExpandedSize = HiddenControlSize;
			// The form changes by the full recorded size at once, before any animation: collapsing
			// a 150-pixel panel makes the form 150 pixels narrower or shorter.
			if (m_ExpandParentForm && FindForm() != null)
			{
				Form form = FindForm();
				int delta = collapse ? -m_ExpandedSize : m_ExpandedSize;
				if (IsVertical)
					form.Width += delta;
				else
					form.Height += delta;
			}

			if (!m_UseAnimations)
			{
				m_ControlToHide.Visible = !collapse;
				m_SplitterState = collapse ? SplitterState.Collapsed : SplitterState.Expanded;
				Invalidate();
				return;
			}
			if (collapse)
			{
				m_SplitterState = SplitterState.Collapsing;
			}
			else
			{
				m_SplitterState = SplitterState.Expanding;
				// The size is set to zero before the control becomes visible, so it grows from
				// nothing instead of flashing at full size.
				HiddenControlSize = 0;
				m_ControlToHide.Visible = true;
			}
			m_AnimationTimer.Start();
		}
		//-------------------------------------------------------------------------------------------------------------
		private void OnAnimationTimerTick(object a_Sender, EventArgs a_EventArgs)
		{
			if (m_SplitterState == SplitterState.Collapsing)
			{
				// Each tick removes AnimationStep pixels. From 150 with a step of 20 the sizes run
				// 130, 110, … 10, and the eighth tick, reaching -10, ends the collapse.
				int size = HiddenControlSize - m_AnimationStep;
				if (size <= 0)
				{
					m_AnimationTimer.Stop();
					// The control is hidden first and then given back its full size, so it keeps
					// that size while hidden and a later non-animated expand shows it at full
					// size.
					m_ControlToHide.Visible = false;
					HiddenControlSize = m_ExpandedSize;
					m_SplitterState = SplitterState.Collapsed;
					Invalidate();
					return;
				}
				HiddenControlSize = size;
			}
			else
			{
				// Any state other than collapsing grows the control. From 0 with a step of 20 and
				// a recorded size of 150, the sizes run 20 … 140, and the next tick clamps 160 to
				// 150 and stops.
				int size = HiddenControlSize + m_AnimationStep;
				if (size >= m_ExpandedSize)
				{
					m_AnimationTimer.Stop();
					HiddenControlSize = m_ExpandedSize;
					m_SplitterState = SplitterState.Expanded;
					Invalidate();
					return;
				}
				HiddenControlSize = size;
			}
		}

		#endregion

		#region Overrides -----------------------------------------------------------------------------------------------
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press on the grip collapses/expands; elsewhere the splitter drags as usual
			// (not while collapsed).
			if (m_ControlToHide != null && GripRectangle.Contains(e.Location))
				return;
			if (!IsCollapsed)
				base.OnMouseDown(e);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Base handling runs first so the splitter finishes any drag; the toggle fires only
			// for a left-button release inside the grip.
			if (m_ControlToHide != null && e.Button == MouseButtons.Left && GripRectangle.Contains(e.Location))
				ToggleState();
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// A hand cursor shows over the grip, and over the whole bar while collapsed since
			// dragging is then blocked; otherwise the split cursor matches the bar's direction.
			Cursor = (m_ControlToHide != null && GripRectangle.Contains(e.Location)) || IsCollapsed
				? Cursors.Hand
				: (IsVertical ? Cursors.VSplit : Cursors.HSplit);
			base.OnMouseMove(e);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle grip = GripRectangle;
			// The border covers the whole bar and is drawn before the grip pattern, which lies on
			// top of it.
			ControlPaint.DrawBorder3D(g, ClientRectangle, m_BorderStyle3D);
			using (Brush brush = new SolidBrush(ControlPaint.Dark(BackColor)))
			{
				switch (m_VisualStyle)
				{
					case VisualStyles.Lines:
						// Draws 39 lines, one every 3 pixels across the 115-pixel grip, each inset
						// by a pixel from the grip's edges.
						for (int i = 0; i < 115; i += 3)
						{
							if (IsVertical)
								g.DrawLine(SystemPens.ControlDark, grip.X + 1, grip.Y + i, grip.Right - 2, grip.Y + i);
							else
								g.DrawLine(SystemPens.ControlDark, grip.X + i, grip.Y + 1, grip.X + i, grip.Bottom - 2);
						}
						break;
					case VisualStyles.Win9x:
						ControlPaint.DrawBorder3D(g, grip, Border3DStyle.Raised);
						break;
					default:
						// Mozilla, XP and DoubleDots: a column (or row) of small dots.
						int step = (m_VisualStyle == VisualStyles.DoubleDots) ? 3 : 5;
						for (int i = 8; i < 107; i += step)
						{
							if (IsVertical)
							{
								g.FillRectangle(brush, grip.X + grip.Width / 2 - 1, grip.Y + i, 2, 2);
								if (m_VisualStyle == VisualStyles.DoubleDots)
									g.FillRectangle(brush, grip.X + grip.Width / 2 + 1, grip.Y + i + 1, 2, 2);
							}
							else
							{
								g.FillRectangle(brush, grip.X + i, grip.Y + grip.Height / 2 - 1, 2, 2);
								if (m_VisualStyle == VisualStyles.DoubleDots)
									g.FillRectangle(brush, grip.X + i + 1, grip.Y + grip.Height / 2 + 1, 2, 2);
							}
						}
						break;
				}
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_AnimationTimer.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Data members --------------------------------------------------------------------------------------------
		private Control m_ControlToHide;
		private bool m_UseAnimations = true;
		private int m_AnimationStep = 20;
		private bool m_ExpandParentForm;
		private VisualStyles m_VisualStyle = VisualStyles.Mozilla;
		private Border3DStyle m_BorderStyle3D = Border3DStyle.Flat;
		private SplitterState m_SplitterState = SplitterState.Expanded;
		/// <summary>
		/// Width or height recorded at the last collapse; it stays zero until a collapse has
		/// happened.
		/// </summary>
		private int m_ExpandedSize;
		/// <summary>
		/// The interval of 20 matches the AnimationDelay default.
		/// </summary>
		private Timer m_AnimationTimer = new Timer() { Interval = 20 };

		#endregion
	}
	//##################################################################################################################
}
