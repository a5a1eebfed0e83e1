using System;
using System.Collections.Generic;


using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LibCore;
using System.Diagnostics;

using LibCore.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LibControls.Helpers;

namespace LibControls.DocumentView
{
  /// <summary>
  /// A DocumentView control with inter-movable Panels
  /// </summary>
  [Serializable]  
  public partial class DocumentPanel : XtraUserControl
  {
    #region Delegates - Events
    /// <summary>
    /// The Closing Event Handler
    /// </summary>
    public delegate void ClosingEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Is called when a Panel is closing
    /// </summary>
    public event ClosingEventHandler OnClosing;
    #endregion Delegates - Events

    #region Private Constants
    /// <summary>
    /// Resize Border Width
    /// </summary>
    private const int c_ResizeBorderWidth = 5;
    #endregion Private Constants

    #region Variables
    [NonSerialized]
    private bool m_Pinned = true;
    [NonSerialized]
    private Point m_MouseDownPoint = Point.Empty;
    [NonSerialized]
    private Rectangle m_MouseDownRectangle = Rectangle.Empty;
    [NonSerialized]
    private bool m_DoNotProcessMouseMove = false;
    [NonSerialized]
    private ResizeDirectionEnum m_ResizeDirectionEnum = ResizeDirectionEnum.None;
    [NonSerialized]
    private bool m_Minimized = false;
    [NonSerialized]
    private int m_PreMinimizedHeight = 0;

    /// <summary>
    /// The Control that belongs to me
    /// </summary>
    private Control m_DocumentViewControl = null;
    /// <summary>
    /// The Embedded Control and it's parent
    /// </summary>
    private UserControl m_EmbeddedControl = null;

    /// <summary>
    /// The float form, when pin is unset
    /// </summary>
    private XtraForm m_FloatForm = null;

    [NonSerialized]
    private Rectangle m_PinnedBoundingBox = Rectangle.Empty;

    /// <summary>
    /// The GroupName
    /// </summary>
    private string m_GroupName = "";
    
    /// <summary>
    /// The Current Document Panel
    /// </summary>
    private static DocumentPanel m_CurrentPanel = null;

    private static List<DocumentPanel> m_ListOfPanels = new List<DocumentPanel>();
    #endregion Variables

    #region Public Methods	
    /// <summary>
    /// Constructor
    /// </summary>
    public DocumentPanel()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Constructor including a control
    /// </summary>
    public DocumentPanel(Control a_Control)
      : this()
    {
      a_Control.Dock = DockStyle.Fill;
      m_ContentPanel.Controls.Add(a_Control);
      a_Control.Visible = true;
    }

    /// <summary>
    /// Constructor including a control and text
    /// </summary>
    public DocumentPanel(Control a_Control, string a_Title, string a_GroupName, Size a_DesiredSize, bool a_IsPinned)
      : this()
    {
      a_Control.Dock = DockStyle.Fill;
      Size = a_DesiredSize;

      Title = a_Title;
      m_GroupName = a_GroupName;

      // Only records the state; this constructor never creates a float form, so an unpinned panel
      // built here has a null HoldingControl.
      m_Pinned = a_IsPinned;

      a_Control.Visible = true;
      m_ContentPanel.Controls.Add(a_Control);

      this.Enter += new EventHandler(DocumentPanel_GotFocus);
    }

    /// <summary>
    /// Constructor including a control and text
    /// </summary>
    public DocumentPanel(Control a_Control, string a_Title, string a_GroupName, Point a_DesiredLocationInScreenCoordinateds, Size a_DesiredSize, bool a_IsPinned, Control a_ParentControl)
     : this()
    {
      a_Control.Dock = DockStyle.Fill;

      // The requested location is in screen coordinates and is converted into the parent's client
      // space before the panel is added to it.
      Location = a_ParentControl.PointToClient(a_DesiredLocationInScreenCoordinateds);
      Size = a_DesiredSize;

      Title = a_Title;
      m_GroupName = a_GroupName;

      m_Pinned = a_IsPinned;

      a_Control.Visible = true;
      m_ContentPanel.Controls.Add(a_Control);
      
      this.Enter += new EventHandler(DocumentPanel_GotFocus);

      a_ParentControl.Controls.Add(this);
      // Lets the parent lay out and create handles for the panel before it may be moved into a
      // float form.
      Application.DoEvents();

      // Floating happens only after the panel has a parent, because UnPinPanel reads Parent and
      // converts Location to screen coordinates.
      if (!a_IsPinned)
      {
        UnPinPanel();
      }
    }

    /// <summary>
    /// Shows the title bar as inactive
    /// </summary>
    public void LoseFocus()
    {
      DocumentPanel_LostFocus(this, new EventArgs());
    }
    #endregion Public Methods	

    #region Private methods	
    /// <summary>
    /// Manages loosing the focus
    /// </summary>
    private void DocumentPanel_LostFocus(object sender, EventArgs e)
    {
      m_LabelButtonBackGround.Appearance.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      m_LabelButtonBackGround.Appearance.BackColor2 = System.Drawing.SystemColors.InactiveCaption;
      m_LabelButtonBackGround.ForeColor = SystemColors.InactiveCaptionText;
      m_LabelButtonBackGround.Invalidate();
      Invalidate();
    }

    /// <summary>
    /// Manages Documentpanel Focus changes
    /// </summary>
    private void DocumentPanel_GotFocus(object sender, EventArgs e)
    {
      // bring myself on top
      {
        // Returning early keeps an already-active panel from being brought to front and repainted
        // again on every Enter.
        if (m_CurrentPanel == this)
        {
          return;
        }

        if (m_CurrentPanel != null)
        {
          // Only one panel shows an active title at a time; the previous current panel is switched
          // to the inactive colours first.
          m_CurrentPanel.LoseFocus();
        }

        BringToFront();
      }

      
      m_LabelButtonBackGround.Appearance.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
      m_LabelButtonBackGround.Appearance.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
      m_LabelButtonBackGround.ForeColor = SystemColors.ActiveCaptionText;
      m_LabelButtonBackGround.Invalidate();
      Invalidate();
      // Static, so the active panel is tracked across every DocumentPanel in the process.
      m_CurrentPanel = this;
    }

    /// <summary>
    /// Is used to determine in which direction the mouse is dragging in order to resize the control
    /// </summary>
    private ResizeDirectionEnum GetResizeDirectionEnum()
    {
      Point l_MousePosition = PointToClient(Control.MousePosition);

      // Order matters: the corner tests must run before the single-edge tests, otherwise a corner
      // would be reported as Right, Left, Bottom or Top. TopRight and BottomLeft corners fall
      // through to Right and Left.
      if (l_MousePosition.X <= c_ResizeBorderWidth && l_MousePosition.Y <= c_ResizeBorderWidth)
      {
        return ResizeDirectionEnum.TopLeft;
      }
      // Edges are measured against HoldingControl's size but with this control's client
      // coordinates; when floating the panel fills the form, so both agree.
      if (l_MousePosition.X >= HoldingControl.Width - c_ResizeBorderWidth && l_MousePosition.Y >= HoldingControl.Height - c_ResizeBorderWidth)
      {
        return ResizeDirectionEnum.BottomRight;
      }
      if (l_MousePosition.X >= HoldingControl.Width - c_ResizeBorderWidth)
      {
        return ResizeDirectionEnum.Right;
      }
      if (l_MousePosition.X <= c_ResizeBorderWidth)
      {
        return ResizeDirectionEnum.Left;
      }
      if (l_MousePosition.Y >= HoldingControl.Height - c_ResizeBorderWidth)
      {
        return ResizeDirectionEnum.Bottom;
      }
      if (l_MousePosition.Y <= c_ResizeBorderWidth)
      {
        return ResizeDirectionEnum.Top;
      }

      return ResizeDirectionEnum.None;
    }

    /// <summary>
    /// Sets the cursor to the appropriate cursor
    /// </summary>
    private void SetResizeCursor(ResizeDirectionEnum a_ResizeDirectionEnum)
    {
      switch (a_ResizeDirectionEnum)
      {
        case ResizeDirectionEnum.Top:
        case ResizeDirectionEnum.Bottom:
          Cursor = Cursors.SizeNS;
          break;
        case ResizeDirectionEnum.Left:
        case ResizeDirectionEnum.Right:
          Cursor = Cursors.SizeWE;
          break;
        case ResizeDirectionEnum.TopLeft:
          Cursor = Cursors.SizeAll;
          break;
        case ResizeDirectionEnum.BottomRight:
          Cursor = Cursors.SizeNWSE;
          break;
        default:
          Cursor = Cursors.Default;
          break;
      }
    }

    /// <summary>
    /// Is the mouse in the area where you can resize the window or not
    /// </summary>
    /// <returns></returns>
    private bool IsInResizeArea()
    {
      // HoldingControl is null when the panel is unpinned before a float form exists.
      if (HoldingControl == null)
      {
        return false;
      }
      Point l_ControlPoint = PointToClient(Control.MousePosition);

      // The resize band is the outer c_ResizeBorderWidth pixels: inside the holder's rectangle but
      // outside the same rectangle shrunk by 5 on every side.
      Rectangle l_ControlRectangle = new Rectangle(0, 0, HoldingControl.Width, HoldingControl.Height);
      Rectangle l_InnerRectangle = l_ControlRectangle;
      l_InnerRectangle.Inflate(-c_ResizeBorderWidth, -c_ResizeBorderWidth);
      return ((l_ControlRectangle.Contains(l_ControlPoint)) && (!l_InnerRectangle.Contains(l_ControlPoint)));
    }

    /// <summary>
    /// Handles resizing
    /// </summary>
    private void HandleResize()
    {
      if (m_DoNotProcessMouseMove)
      {
        return;
      }

      // Deltas are taken in screen coordinates against the point captured at mouse down, so they
      // stay valid while the holder moves under the cursor.
      int l_Deltax = (Control.MousePosition.X - m_MouseDownPoint.X);
      int l_Deltay = (Control.MousePosition.Y - m_MouseDownPoint.Y);

      switch (m_ResizeDirectionEnum)
      {
        case ResizeDirectionEnum.Right:
          HoldingControl.Width = (int)(m_MouseDownRectangle.Width + l_Deltax);
          break;

        case ResizeDirectionEnum.Left:
          // Left and Top shift the origin and shrink the size by the same delta so the opposite
          // edge stays put, e.g. Left 100 Width 300 with delta 20 gives Left 120 Width 280; no
          // minimum size is enforced.
          HoldingControl.Left = (int)(m_MouseDownRectangle.Left + l_Deltax);
          HoldingControl.Width = (int)(m_MouseDownRectangle.Width - l_Deltax);
          break;

        case ResizeDirectionEnum.Bottom:
          HoldingControl.Height = (int)(m_MouseDownRectangle.Height + l_Deltay);
          break;

        case ResizeDirectionEnum.Top:
          HoldingControl.Top = (int)(m_MouseDownRectangle.Top + l_Deltay);
          HoldingControl.Height = (int)(m_MouseDownRectangle.Height - l_Deltay);
          break;

        case ResizeDirectionEnum.BottomRight:
          HoldingControl.Width = (int)(m_MouseDownRectangle.Width + l_Deltax);
          HoldingControl.Height = (int)(m_MouseDownRectangle.Height + l_Deltay);
          break;

        case ResizeDirectionEnum.TopLeft:
          // TopLeft moves the holder without changing its size, so this direction behaves as a
          // move grip, which matches the SizeAll cursor chosen for it.
          HoldingControlLocation = new Point((int)(m_MouseDownRectangle.X + l_Deltax), (int)(m_MouseDownRectangle.Y + l_Deltay));
          break;
      }

      m_DoNotProcessMouseMove = true;
      Stopwatch l_Stopwatch = new Stopwatch();
      l_Stopwatch.Start();

      if(m_DocumentViewControl != null) m_DocumentViewControl.Refresh(); 
      // Pumps messages for at least 50 ms after each resize step so the parent and the floating
      // form can repaint; m_DoNotProcessMouseMove stays true meanwhile, so MouseMove events raised
      // re-entrantly by DoEvents return early in HandleResize instead of nesting a second resize.
      while (l_Stopwatch.ElapsedMilliseconds < 50)
      {
        Application.DoEvents();
      }
      l_Stopwatch.Stop();
      m_DoNotProcessMouseMove = false;
    }

    /// <summary>
    /// Handles mouse up event
    /// </summary>
    private void HandleMouseUp(MouseEventArgs e)
    {
      m_ResizeDirectionEnum = ResizeDirectionEnum.None;
    }

    /// <summary>
    /// Handles mouse down event
    /// </summary>
    private void HandleMouseDown(MouseEventArgs e)
    {
      // The press point is stored even when there is no holder, but bounds and resize direction
      // are only captured when one exists.
      m_MouseDownPoint = Control.MousePosition;
      if (HoldingControl == null)
      {
        return;
      }
      m_MouseDownRectangle = HoldingControl.Bounds;

      if (IsInResizeArea())
      {
        m_ResizeDirectionEnum = GetResizeDirectionEnum();
        SetResizeCursor(m_ResizeDirectionEnum);
      }
    }

    /// <summary>
    /// Event is being called upon MouseMove
    /// </summary>
    private void HandleMouseMove(MouseEventArgs e)
    {
      if (m_ResizeDirectionEnum != ResizeDirectionEnum.None)
      {
        HandleResize();
      }
      else if (IsInResizeArea() && (e.Button != MouseButtons.Left))
      {
        SetResizeCursor(GetResizeDirectionEnum());
      }
      else if (m_ResizeDirectionEnum == ResizeDirectionEnum.None)
      {
        Cursor = Cursors.Default;
      }
    }
    #endregion Private methods

    #region Operators/Properties
    /// <summary>
    /// The current holding icontrol
    /// </summary>
    private Control HoldingControl
    {
      get
      {
        // While pinned the panel itself is moved and resized; once floating, the borderless float
        // form is, since the panel is docked to fill it.
        if(m_Pinned) return this;
        else return m_FloatForm;
      }
    }

    /// <summary>
    /// Location of the Control which is currently holding the panel
    /// </summary>
    private Point HoldingControlLocation 
    {
      get
      {
        if (HoldingControl != null)
        {
          return HoldingControl.Location;
        }
        else
        {
          return Location;
        }
      }
      set
      {
        if (HoldingControl != null)
        {
          HoldingControl.Location = value;
        }
      }
    }

    /// <summary>
    /// The Title
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string Title
    {
      get
      {
        // Strips the two leading spaces the setter adds, so Title round-trips the given text.
        return StringHelper.TrimOutside(m_LabelButtonBackGround.Text);
      }
      set
      {
        // Two spaces indent the text from the left edge of the title bar.
        m_LabelButtonBackGround.Text = "  " + value;
      }
    }
    #endregion Operators/Properties

    #region Events
    /// <summary>
    /// Insures that we focus the control below
    /// </summary>
    public void SetFocus()
    {
      // Focusing the embedded control first and pumping messages lets its Enter handling finish
      // before the title is marked active below.
      if (m_EmbeddedControl != null)
      {
        m_EmbeddedControl.Focus();
        Application.DoEvents();
      }
      DocumentPanel_GotFocus(this, new EventArgs());

    }

    /// <summary>
    /// Triggered when the Mouse is leaving the control area
    /// </summary>
    private void DocumentPanel_MouseLeave(object sender, EventArgs e)
    {
      m_ResizeDirectionEnum = ResizeDirectionEnum.None;
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Triggered when a MouseButton is released
    /// </summary>
    private void DocumentPanel_MouseUp(object sender, MouseEventArgs e)
    {
      HandleMouseUp(e);
    }

    /// <summary>
    /// Triggered when a MousButton is pressed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DocumentPanel_MouseDown(object sender, MouseEventArgs e)
    {
      HandleMouseDown(e);
    }

    /// <summary>
    /// Triggered when the Mouse is moved
    /// </summary>
    private void DocumentPanel_MouseMove(object sender, MouseEventArgs e)
    {
      HandleMouseMove(e);
    }

    /// <summary>
    /// Is called when Mouse is Down
    /// </summary>
    private void PanMouseDown(object sender, MouseEventArgs e)
    {
      // Runs on every title-bar press so the panel becomes the active one before any drag starts;
      // the captured point and bounds are the drag origin used by PanMouseMove.
      SetFocus();
      m_MouseDownPoint = Control.MousePosition;
      if (HoldingControl != null)
      {
        m_MouseDownRectangle = HoldingControl.Bounds;
      }

      BringToFront();
    }

    /// <summary>
    /// Manages Mouse Move
    /// </summary>
    private void PanMouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        Cursor = Cursors.Default;
        if (m_DoNotProcessMouseMove)
        {
          return;
        }
        m_DoNotProcessMouseMove = true;

        // New position is the bounds captured at mouse down plus the screen-space mouse delta,
        // e.g. box at (100, 40), pressed at (500, 300), now at (520, 290) gives (120, 30).
        Point l_Location = new Point(m_MouseDownRectangle.X + (Control.MousePosition.X - m_MouseDownPoint.X), m_MouseDownRectangle.Y + (Control.MousePosition.Y - m_MouseDownPoint.Y));

        // Clamps only the top and left edges at zero; nothing limits dragging past the right or
        // bottom edge.
        if (l_Location.X < 0)
        {
          l_Location.X = 0; 
        }
        if (l_Location.Y < 0)
        {
          l_Location.Y = 0; 
        }

        HoldingControlLocation = l_Location;
        // Any exception thrown while refreshing or pumping messages is swallowed, so
        // m_DoNotProcessMouseMove is still reset below and later drags are not blocked.
        try
        {
          Stopwatch l_Stopwatch = new Stopwatch();
          l_Stopwatch.Start();
          if(m_DocumentViewControl != null) m_DocumentViewControl.Refresh(); 
          // Same 50 ms message pump as in HandleResize; the flag set above makes nested
          // PanMouseMove calls from DoEvents return at once, so a drag moves the holder at most
          // once per 50 ms.
          while (l_Stopwatch.ElapsedMilliseconds < 50)
          {
            Application.DoEvents();
          }
          l_Stopwatch.Stop();
        }
        catch { }

        m_DoNotProcessMouseMove = false;
      }
      else if (e.Button == MouseButtons.None)
      {
        // With no button held, the title bar shows the move cursor as a drag hint.
        Cursor = Cursors.SizeAll;
      }
    }

    /// <summary>
    /// Moval
    /// </summary>
    private void m_PanButton_MouseMove(object sender, MouseEventArgs e)
    {
      PanMouseMove(sender, e);
    }

    /// <summary>
    /// Manages focus
    /// </summary>
    private void m_PanButton_MouseDown(object sender, MouseEventArgs e)
    {
      PanMouseDown(sender, e);
    }

    /// <summary>
    /// Handles mouse up on the title bar
    /// </summary>
    private void m_PanButton_MouseUp(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// Manages MouseLeve
    /// </summary>
    private void m_PanButton_MouseLeave(object sender, EventArgs e)
    {
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Is called when close is pressed
    /// </summary>
    public void OnCloseButtonClick(object sender, EventArgs e)
    {
      // A pinned panel is detached from the document area it was floated from; a floating one is
      // detached when its float form closes.
      if (m_Pinned && m_DocumentViewControl != null)
      {
          m_DocumentViewControl.Controls.Remove(this);
      }

      if (m_EmbeddedControl != null)
      {
          Controls.Remove(m_EmbeddedControl);
          m_EmbeddedControl.Parent = null;
          m_EmbeddedControl.Dispose();
      }
      
      if (m_FloatForm != null)
      {
          m_FloatForm.Close();
      }

      // Subscribers are notified before Dispose, while the panel is still usable.
      if (OnClosing != null)
      {
          OnClosing(this, new EventArgs());
      }

      Dispose();
    }

    /// <summary>
    /// Toggles the Minimized/Maximized state
    /// </summary>
    private void m_MinimizeMaximizeButton_Click(object sender, EventArgs e)
    {
      if (HoldingControl == null)
      {
        return;
      }
      if (m_Minimized)
      {
        HoldingControl.Height = m_PreMinimizedHeight;
        m_MinimizeMaximizeButton.Text = "¾";
        m_Minimized = false;
      }
      else
      {
        // Collapsing keeps only the title bar by subtracting the content height; the previous
        // height is stored so the next click restores it exactly.
        m_PreMinimizedHeight = HoldingControl.Height;
        HoldingControl.Height = HoldingControl.Height - m_ContentPanel.Height;
        m_MinimizeMaximizeButton.Text = @"\";
        m_Minimized = true;
      }
    }

    /// <summary>
    /// Is called when the Hide-Button is called
    /// </summary>
    public void m_HideButton_Click(object sender, EventArgs e)
    {
      // Hiding affects whichever control holds the panel, so a floating panel hides its whole
      // float form.
      var _holdingControl = HoldingControl;
      if (_holdingControl != null)
      {
        _holdingControl.Visible = false;
      }
    }

    /// <summary>
    /// Unpin Panel
    /// </summary>
    private void UnPinPanel()
    {
      // - 1, set m_Document view control
      m_DocumentViewControl = this.Parent;

      // - 2, remember the current conditions ...
      m_PinnedBoundingBox = Bounds;

      // - 3, setup the Float Form
      if (m_FloatForm == null)
      {
        m_FloatForm = new XtraForm();
        m_FloatForm.Owner = DockingHelper.MainForm;
        m_FloatForm.FormBorderStyle = FormBorderStyle.None;
        m_FloatForm.StartPosition = FormStartPosition.Manual;
        m_FloatForm.WindowState = FormWindowState.Normal;
        // ShowInTaskbar is false so floating panels do not each add a taskbar entry; being owned
        // by the main form keeps them above it.
        m_FloatForm.ShowInTaskbar = false; // stop the proliferation ... 
      }

      m_FloatForm.SuspendLayout();

      // - 4, position the form
        m_FloatForm.Bounds = new Rectangle(this.Parent.PointToScreen(Location), Size);

      // - 5, move the control to the form
        if (m_DocumentViewControl.Controls.Contains(this))
        {
          m_DocumentViewControl.Controls.Remove(this);
        }
      m_FloatForm.Controls.Add(this);
      // Fill makes the panel track the form's size, so resizing the form resizes the panel.
      Dock = DockStyle.Fill;

      // - 6, change the Pin Symbol to single right
      m_PinButton.Text = @"¯";

      // - 7, resume the layout ...
      m_FloatForm.ResumeLayout();
      m_FloatForm.Show();
      m_FloatForm.BringToFront();
      // and set the member to false
      m_Pinned = false;
    }

    /// <summary>
    /// Put the Panel back into it's position
    /// </summary>
    private void PinPanel()
    {
      m_PinButton.Text = "\u00AD";
      
      m_Pinned = true; // we're pinned...

      this.SuspendLayout();
        // - 1, remove the control from float form
        Visible = false;
        if (m_FloatForm != null)
        {
          m_FloatForm.Visible = false;
          m_FloatForm.Controls.Remove(this);
        }

        // - 2, set this's dock to none
        Dock = DockStyle.None;

        // - 3, move the control to the form
        if (m_DocumentViewControl != null)
        {
          m_DocumentViewControl.Controls.Add(this);
          Parent = m_DocumentViewControl;
          BringToFront();
        }

        // set the remembered conditions prior to floating
        if (m_PinnedBoundingBox != Rectangle.Empty)
        {
          Bounds = m_PinnedBoundingBox;
        }
      
      this.ResumeLayout();
      Show();
    }

    /// <summary>
    /// Manages Pin Button click
    /// </summary>
    private void m_PinButton_Click(object sender, EventArgs e)
    {
      if (m_Pinned)
      {
        UnPinPanel();
      }
      else
      {
        PinPanel();
      }
    }
    #endregion Events

    #region Static Routines
    /// <summary>
    /// Gets the DocumentPanel from A_Child
    /// </summary>
    public static DocumentPanel GetDocumentPanelFromChild(Control a_Child)
    {
      if (a_Child == null)
      {
        return null;
      }

      // Search starts at the parent, so a DocumentPanel passed in is not returned for itself; null
      // is returned when no ancestor matches.
      Control l_Control = a_Child.Parent;
      while (l_Control != null)
      {
        if (l_Control is DocumentPanel)
        {
          return (DocumentPanel)l_Control;
        }
        l_Control = l_Control.Parent;
      }

      return null;
    }

    /// <summary>
    /// Gets the XtraTabPage from A_Child
    /// </summary>
    public static XtraTabPage GetTabedPageFromChild(Control a_Child)
    {
      if (a_Child == null)
      {
        return null;
      }

      // Like GetDocumentPanelFromChild, the child itself is skipped and null means no tab page
      // ancestor.
      Control l_Control = a_Child.Parent;
      while (l_Control != null)
      {
        if (l_Control is XtraTabPage)
        {
          return (XtraTabPage)l_Control;
        }
        l_Control = l_Control.Parent;
      }

      return null;
    }
    #endregion Static Routines

    /// <summary>
    /// Manages an OpenInDesignerMode...
    /// </summary>
    private void m_OpenInDesignerMode_Click(object sender, EventArgs e)
    {
      OpenInDesignerMode();
    }

    /// <summary>
    /// Open the Plugin's DesignerMode; does nothing here
    /// </summary>
    private void OpenInDesignerMode()
    {
    }
  }
}
