// Stands in for DevExpress.XtraBars.Docking: dock panels that dock to a side of the form (with a
// splitter and a caption bar), float in a tool window, or hide.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>
    /// These flags are only stored. The caption bar drawn below shows a close box alone, whereas
    /// DevExpress dock panels show auto-hide and maximize buttons as these options allow.
    /// </summary>
    public class DockPanelOptions
    {
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class DockingOptions { }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel a_Panel) { Panel = a_Panel; }
        public DockPanel Panel { get; }
    }

    /// <summary>The client area of a dock panel, holding its controls.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }

    public class ReadOnlyPanelCollection : CollectionBase
    {
        private readonly DockManager m_Manager;

        internal ReadOnlyPanelCollection(DockManager a_Manager) { m_Manager = a_Manager; }

        public void AddRange(DockPanel[] a_Panels)
        {
            foreach (DockPanel l_Panel in a_Panels)
            {
                List.Add(l_Panel);
                if (m_Manager != null)
                    m_Manager.Register(l_Panel);
            }
        }

        internal void Add(DockPanel a_Panel) { List.Add(a_Panel); }
    }

    /// <summary>Type names of the form's controls that stay outside the docked panels.</summary>
    public class TopZIndexControlCollection : CollectionBase
    {
        public void AddRange(string[] a_Names)
        {
            foreach (string l_Name in a_Names)
                List.Add(l_Name);
        }

        internal bool Contains(Control a_Control) { return List.Contains(a_Control.GetType().FullName); }
    }

    /// <summary>A panel that docks to a side of the manager's form, floats or hides; it shows a caption
    /// bar with a close box while docked.</summary>
    public class DockPanel : Panel
    {
        private const int c_CaptionHeight = 18;
        private DockingStyle m_Dock = DockingStyle.Left;
        private DockVisibility m_Visibility = DockVisibility.Visible;
        private Splitter m_Splitter;
        private Form m_FloatForm;

        public DockPanel()
        {
            Width = 200;
            Height = 200;
            Padding = new Padding(0, c_CaptionHeight, 0, 0);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public DockManager Manager { get; internal set; }
        public Guid ID { get; set; } = Guid.NewGuid();
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public int SavedIndex { get; set; }
        public DockingStyle SavedDock { get; set; }
        private Point m_FloatLocation;
        private Size m_FloatSize = new Size(200, 200);

        public Point FloatLocation
        {
            get { return m_FloatLocation; }
            set { m_FloatLocation = value; if (m_FloatForm != null && Parent == m_FloatForm) m_FloatForm.Location = value; }
        }

        public Size FloatSize
        {
            get { return m_FloatSize; }
            set { m_FloatSize = value; if (m_FloatForm != null && Parent == m_FloatForm) m_FloatForm.ClientSize = value; }
        }
        /// <summary>
        /// FloatVertical, Tabbed and ActiveChild are only stored. Child panels are never arranged
        /// as tabs here, unlike DevExpress, where a tabbed panel shows its children as tab pages
        /// with ActiveChild selected.
        /// </summary>
        public bool FloatVertical { get; set; }
        public bool Tabbed { get; set; }
        public DockPanel ActiveChild { get; set; }

        /// <summary>The container that holds the panel's controls.</summary>
        public ControlContainer ControlContainer
        {
            get
            {
                foreach (Control l_Control in Controls)
                    if (l_Control is ControlContainer)
                        return (ControlContainer)l_Control;
                return null;
            }
        }

        public new DockingStyle Dock
        {
            get { return m_Dock; }
            set { m_Dock = value; if (m_Visibility == DockVisibility.Visible) Place(); }
        }

        public DockVisibility Visibility
        {
            get { return m_Visibility; }
            set
            {
                m_Visibility = value;
                // AutoHide takes the same path as Hidden: the panel leaves the form entirely. In
                // DevExpress an auto-hidden panel collapses to a tab along the form's edge and
                // slides out on demand.
                if (value == DockVisibility.Visible)
                    Place();
                else
                    Unplace();
            }
        }

        private Control HostForm { get { return Manager == null ? null : Manager.Form; } }

        /// <summary>Shows the panel on the form (docked) or in its float window.</summary>
        internal void Place()
        {
            Control l_Form = HostForm;
            if (l_Form == null || Manager.IsInitializing || Parent is DockPanel)
                return;
            Unplace();
            if (m_Dock == DockingStyle.Float)
            {
                if (m_FloatForm == null)
                {
                    m_FloatForm = new Form();
                    m_FloatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    m_FloatForm.ShowInTaskbar = false;
                    m_FloatForm.StartPosition = FormStartPosition.Manual;
                    m_FloatForm.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason == CloseReason.UserClosing)
                        {
                            e.Cancel = true;
                            Visibility = DockVisibility.Hidden;
                        }
                    };
                }
                m_FloatForm.Text = Text;
                m_FloatForm.Location = FloatLocation;
                m_FloatForm.ClientSize = FloatSize;
                base.Dock = DockStyle.Fill;
                Padding = Padding.Empty;
                m_FloatForm.Controls.Add(this);
                Form l_Owner = l_Form.FindForm();
                if (l_Owner != null && l_Owner.IsHandleCreated)
                    m_FloatForm.Show(l_Owner);
                else
                    m_FloatForm.Show();
            }
            else
            {
                DockStyle l_Side = ToDockStyle(m_Dock);
                if (l_Side != DockStyle.Fill)
                {
                    m_Splitter = new Splitter();
                    m_Splitter.Dock = l_Side;
                    l_Form.Controls.Add(m_Splitter);
                }
                base.Dock = l_Side;
                Padding = new Padding(0, c_CaptionHeight, 0, 0);
                l_Form.Controls.Add(this);
                Manager.KeepTopControlsOutside();
            }
            Visible = true;
        }

        /// <summary>Takes the panel off the form or its float window.</summary>
        private void Unplace()
        {
            if (m_Splitter != null)
            {
                m_Splitter.Parent = null;
                m_Splitter.Dispose();
                m_Splitter = null;
            }
            if (m_FloatForm != null && Parent == m_FloatForm)
            {
                FloatLocation = m_FloatForm.Location;
                FloatSize = m_FloatForm.ClientSize;
                m_FloatForm.Hide();
            }
            if (!(Parent is DockPanel))
                Parent = null;
        }

        private static DockStyle ToDockStyle(DockingStyle a_Style)
        {
            switch (a_Style)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Right: return DockStyle.Right;
                case DockingStyle.Fill: return DockStyle.Fill;
                default: return DockStyle.Left;
            }
        }

        private Rectangle CloseBox { get { return new Rectangle(Width - c_CaptionHeight, 0, c_CaptionHeight, c_CaptionHeight); } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_FloatForm != null)
                m_FloatForm.Text = Text;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Padding.Top < c_CaptionHeight)
                return;
            Rectangle l_Caption = new Rectangle(0, 0, Width, c_CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, l_Caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - c_CaptionHeight - 4, c_CaptionHeight),
                SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, "\u00D7", Font, CloseBox, SystemColors.ActiveCaptionText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Padding.Top >= c_CaptionHeight && CloseBox.Contains(e.Location))
                Visibility = DockVisibility.Hidden;
        }

        protected override void Dispose(bool a_Disposing)
        {
            if (a_Disposing && m_FloatForm != null)
            {
                if (Parent == m_FloatForm)
                    Parent = null;
                m_FloatForm.Dispose();
                m_FloatForm = null;
            }
            base.Dispose(a_Disposing);
        }
    }

    /// <summary>Keeps the dock panels of a form and places them on it.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private int m_InitCount;
        private Control m_Form;

        public DockManager()
        {
            Panels = new ReadOnlyPanelCollection(null);
            HiddenPanels = new ReadOnlyPanelCollection(this);
            TopZIndexControls.AddRange(new string[] { typeof(BarDockControl).FullName });
        }

        public DockManager(IContainer a_Container) : this() { a_Container?.Add(this); }

        public ReadOnlyPanelCollection Panels { get; }
        public ReadOnlyPanelCollection HiddenPanels { get; }
        public TopZIndexControlCollection TopZIndexControls { get; } = new TopZIndexControlCollection();
        public string LayoutVersion { get; set; } = "";

        public Control Form
        {
            get { return m_Form; }
            set { m_Form = value; if (m_InitCount == 0) PlacePanels(); }
        }

        internal bool IsInitializing { get { return m_InitCount > 0; } }

        public void BeginInit() { m_InitCount++; }

        public void EndInit()
        {
            if (--m_InitCount <= 0)
            {
                m_InitCount = 0;
                PlacePanels();
            }
        }

        internal void Register(DockPanel a_Panel)
        {
            if (a_Panel.Manager == this)
                return;
            a_Panel.Manager = this;
            Panels.Add(a_Panel);
            foreach (Control l_Child in a_Panel.Controls)
                if (l_Child is DockPanel)
                    Register((DockPanel)l_Child);
        }

        private void PlacePanels()
        {
            if (m_Form == null)
                return;
            foreach (DockPanel l_Panel in Panels)
                if (l_Panel.Visibility == DockVisibility.Visible && !(l_Panel.Parent is DockPanel))
                    l_Panel.Place();
        }

        /// <summary>A new, visible panel docked at a side, with an empty control container.</summary>
        public DockPanel AddPanel(DockingStyle a_Style)
        {
            DockPanel l_Panel = new DockPanel();
            l_Panel.Controls.Add(new ControlContainer());
            Register(l_Panel);
            l_Panel.Dock = a_Style;
            return l_Panel;
        }

        /// <summary>Sends the bar dock controls (and the other listed types) outwards again after a panel
        /// was docked, so panels dock inside the bars.</summary>
        internal void KeepTopControlsOutside()
        {
            ArrayList l_Top = new ArrayList();
            foreach (Control l_Control in m_Form.Controls)
                if (TopZIndexControls.Contains(l_Control))
                    l_Top.Add(l_Control);
            foreach (Control l_Control in l_Top)
                l_Control.SendToBack();
        }

        /// <summary>Writes the panels' places and sizes to an XML file.</summary>
        public void SaveLayoutToXml(string a_FileName)
        {
            XmlWriterSettings l_Settings = new XmlWriterSettings();
            l_Settings.Indent = true;
            using (XmlWriter l_Writer = XmlWriter.Create(a_FileName, l_Settings))
            {
                l_Writer.WriteStartElement("DockLayout");
                l_Writer.WriteAttributeString("Version", LayoutVersion ?? "");
                foreach (DockPanel l_Panel in Panels)
                {
                    l_Writer.WriteStartElement("Panel");
                    l_Writer.WriteAttributeString("ID", l_Panel.ID.ToString());
                    l_Writer.WriteAttributeString("Name", l_Panel.Name ?? "");
                    l_Writer.WriteAttributeString("Text", l_Panel.Text ?? "");
                    l_Writer.WriteAttributeString("Dock", l_Panel.Dock.ToString());
                    l_Writer.WriteAttributeString("Visibility", l_Panel.Visibility.ToString());
                    l_Writer.WriteAttributeString("Bounds", string.Format("{0},{1},{2},{3}", l_Panel.Left, l_Panel.Top, l_Panel.Width, l_Panel.Height));
                    l_Writer.WriteAttributeString("FloatLocation", string.Format("{0},{1}", l_Panel.FloatLocation.X, l_Panel.FloatLocation.Y));
                    l_Writer.WriteAttributeString("FloatSize", string.Format("{0},{1}", l_Panel.FloatSize.Width, l_Panel.FloatSize.Height));
                    l_Writer.WriteEndElement();
                }
                l_Writer.WriteEndElement();
            }
        }
    }
}
