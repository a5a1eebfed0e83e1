/*
 * Lists every public static Color property of System.Drawing.Color as a swatch in a multi-column
 * image list box and reports the color the user picks. The color list is built by reflection once,
 * cached in static fields and sorted with HSBColorComparer, so all instances share one list and
 * one ordering. PopulateUI, called from the constructor, draws one bitmap per color into a fresh
 * ImageList and adds one item per color. Selecting an item maps the list box index back into the
 * shared list and assigns SelectedColor, whose setter raises ColorChangedEvent only when the value
 * actually changes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using LibCore;
using LibCore.EventArguments;
using LibCore.Helpers;

namespace LibControls.ColorSelector
{
    /// <summary>
    /// Shows the named colors as a list of color swatches to select from.
    /// </summary>
    public class ColorListPage : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;

        public ColorListPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // PopulateUI fills m_ColorListBoxControl, so it has to run after InitializeComponent
            // has created that control.
            PopulateUI();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ColorListBoxControl = new DevExpress.XtraEditors.ImageListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_ColorListBoxControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ColorListBoxControl
            // 
            this.m_ColorListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ColorListBoxControl.Location = new System.Drawing.Point(0, 0);
            this.m_ColorListBoxControl.MultiColumn = true;
            this.m_ColorListBoxControl.Name = "m_ColorListBoxControl";
            this.m_ColorListBoxControl.Size = new System.Drawing.Size(306, 290);
            this.m_ColorListBoxControl.TabIndex = 0;
            this.m_ColorListBoxControl.SelectedIndexChanged += new System.EventHandler(this.m_ColorListBoxControl_SelectedIndexChanged);
            // 
            // ColorListPage
            // 
            this.Controls.Add(this.m_ColorListBoxControl);
            this.Name = "ColorListPage";
            this.Size = new System.Drawing.Size(306, 290);
            ((System.ComponentModel.ISupportInitialize)(this.m_ColorListBoxControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by the SelectedColor setter with the old and the new color, and with this page as
        /// sender.
        /// </summary>
        public event GenericEventHandler<object, ValueChangedEventArgs> ColorChangedEvent;
        #endregion

        #region PublicProperties
        public Color SelectedColor { 
            get { return m_SelectedColor;}
            set { 
                // m_InPopulatingUI guards against reentry: while one assignment is running, a
                // nested assignment is ignored entirely, for example one made from a
                // ColorChangedEvent handler.
                if (!m_InPopulatingUI)
                {
                    m_InPopulatingUI = true;
                    if (m_SelectedColor != value)
                    {
                        // The event fires before the field is updated, so a handler that reads
                        // SelectedColor still sees the old value; changing White to Red reports
                        // old White and new Red.
                        FireColorChangedEvent(value, m_SelectedColor);
                        m_SelectedColor = value;
                    }
                    SetColorToUI();
                    m_InPopulatingUI = false;
                }
            }
        }
        #endregion

        #region EventHandlers
        private DevExpress.XtraEditors.ImageListBoxControl m_ColorListBoxControl;
        private bool m_InPopulatingUI;
        #endregion

        #region StaticProperties
        /// <summary>
        /// After the first PopulateUI this is the same list instance as m_StaticColorList, so the
        /// in-place sort in PopulateUI also reorders the cached list.
        /// </summary>
        static List<Color> m_ColorList;
        #endregion

        #region Methods
        private void Initialize()
        {

        }

        /// <summary>
        /// Gets a list with all named colors
        /// </summary>
        static private List<Color> GetListOfNamedColors()
        {
            // Once cached, later calls return the same list object, not a copy.
            if (m_StaticColorList != null)
            {
                return m_StaticColorList;
            }

            Type colorType = typeof(System.Drawing.Color);

            // We take only static property to avoid properties like Name, IsSystemColor ...
            System.Reflection.PropertyInfo[] propInfoList = colorType.GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            List<Color> staticColorList = new List<Color>();
            Color c;
            foreach (System.Reflection.PropertyInfo propInfo in propInfoList) {
                // Static members of other types are skipped; only Color-typed properties become
                // entries.
                if (propInfo.PropertyType.Equals(typeof(System.Drawing.Color)))
                {
                    c = (Color)(propInfo.GetValue(colorType, null));
                    staticColorList.Add(c);
                }
            }

            m_StaticColorList = staticColorList;
            return staticColorList;
        }

        public void PopulateUI()
        {
            // The list is built and sorted once per process, and every later instance reuses the
            // sorted list.
            if (m_ColorList == null)
            {
                m_ColorList = ColorListPage.GetListOfNamedColors();
                m_ColorList.Sort(new HSBColorComparer());
            }

            // width = 20, height =16
            int width = 20;
            int height = 16;
            int inset = 1;
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(width, height);
            Rectangle imageRectangle = new Rectangle(inset, inset, width - 2*inset, height -2*inset);
            
            m_ColorListBoxControl.BeginUpdate();
            try
            {
                // Clearing first lets PopulateUI run again without duplicating items, and each run
                // replaces the ImageList with a new one.
                m_ColorListBoxControl.Items.Clear();
                m_ColorListBoxControl.ImageList = imageList;
            
                int imageIndex = 0;

                foreach (Color color in m_ColorList) { 
                    // A color whose bitmap fails is skipped silently; imageIndex only advances on
                    // success, so each item's image index matches the image just added.
                    try {
                        Image image = new Bitmap(width, height);
                        using (Graphics graphics = Graphics.FromImage(image))
                        {
                            graphics.Clear(color);
                            graphics.DrawRectangle(Pens.Black, 0, 0, width, height);
                        }
                        imageList.Images.Add(image);
                        m_ColorListBoxControl.Items.Add(color.Name, imageIndex);
                        imageIndex++;
                    }
                    catch
                    {
                    }
                }
            }
            finally {
                m_ColorListBoxControl.EndUpdate();
            }
        }
        #endregion

        #region PrivateMethods
        private void FireColorChangedEvent(Color a_NewColor, System.Drawing.Color a_OldColor) {
            if (ColorChangedEvent != null)
            {
                ColorChangedEvent(this, new ValueChangedEventArgs(a_OldColor, a_NewColor));
            }
        }

        private void SetColorToUI()
        {
            
        }
        #endregion
        #region Properties

        private Color m_SelectedColor = Color.White;
        private static List<Color> m_StaticColorList;
        #endregion

        private void m_ColorListBoxControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageList imageList = m_ColorListBoxControl.ImageList as ImageList;
            int selectedIndex = m_ColorListBoxControl.SelectedIndex;
            // Excludes the no-selection index -1 and anything past the end of the shared list. The
            // list box index is used directly as an index into m_ColorList, which depends on items
            // having been added in list order.
            if (imageList != null && selectedIndex >= 0 && selectedIndex < m_ColorList.Count) {
                // Assigning through the property applies the change check and raises the event.
                SelectedColor = m_ColorList[selectedIndex];
            }
        }
    }
}
