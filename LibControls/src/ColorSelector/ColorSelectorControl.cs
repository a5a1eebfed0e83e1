/*
 * Edits one Color through two tab pages, a colour list and a colour wheel, and keeps the two in
 * step. Whatever sets the colour ends in SetColor. That may be EditObject from the host, or a
 * ColorChangedEvent from either page. SetColor stores the value and pushes it to both pages while
 * m_Updating is set. PaintValue stands apart and is static: it draws a swatch for any value and
 * needs no control instance.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using LibCore;
using LibCore.EventArguments;

namespace LibControls.ColorSelector
{
    /// <summary>
    /// The colour editor the UIEditor attributes name: a colour list page and a colour wheel page on
    /// two tabs, editing a Color through IObjectEditor.
    /// </summary>
    public class ColorSelectorControl : DevExpress.XtraEditors.XtraUserControl, IObjectEditor
    {
        private Color m_Color = Color.Black;
        private TabControl m_Tabs = new TabControl();
        private ColorListPage m_ColorListPage = new ColorListPage();
        private ColorWheelSelectorPage m_ColorWheelSelectorPage = new ColorWheelSelectorPage();
        /// <summary>
        /// Set only inside SetColor. If a page raises ColorChangedEvent while its SelectedColor is
        /// being assigned, OnColorChanged sees the flag and ignores the event, so the pages do not
        /// pass the change back and forth.
        /// </summary>
        private bool m_Updating;

        public ColorSelectorControl()
        {
            TabPage l_ListTab = new TabPage("List");
            TabPage l_WheelTab = new TabPage("Wheel");
            m_ColorListPage.Dock = DockStyle.Fill;
            m_ColorWheelSelectorPage.Dock = DockStyle.Fill;
            l_ListTab.Controls.Add(m_ColorListPage);
            l_WheelTab.Controls.Add(m_ColorWheelSelectorPage);
            m_Tabs.TabPages.Add(l_ListTab);
            m_Tabs.TabPages.Add(l_WheelTab);
            m_Tabs.Dock = DockStyle.Fill;
            Controls.Add(m_Tabs);
            Size = new Size(320, 300);

            m_ColorListPage.ColorChangedEvent += new GenericEventHandler<object, ValueChangedEventArgs>(OnColorChanged);
            m_ColorWheelSelectorPage.ColorChangedEvent += new GenericEventHandler<object, ValueChangedEventArgs>(OnColorChanged);
        }

        /// <summary>
        /// The Color being edited.
        /// </summary>
        public object EditObject
        {
            get { return m_Color; }
            set
            {
                // Values that are not a Color, null included, are ignored and leave the current
                // colour unchanged.
                if (value is Color)
                {
                    SetColor((Color)value);
                }
            }
        }

        /// <summary>
        /// Paints a swatch of the colour in the property grid.
        /// </summary>
        public static void PaintValue(PaintValueEventArgs a_EventArgs)
        {
            // A value that is not a Color paints nothing.
            if (a_EventArgs.Value is Color)
            {
                using (SolidBrush l_Brush = new SolidBrush((Color)a_EventArgs.Value))
                {
                    a_EventArgs.Graphics.FillRectangle(l_Brush, a_EventArgs.Bounds);
                }
            }
        }

        private void SetColor(Color a_Color)
        {
            m_Color = a_Color;
            m_Updating = true;
            try
            {
                m_ColorListPage.SelectedColor = a_Color;
                m_ColorWheelSelectorPage.SelectedColor = a_Color;
            }
            finally
            {
                // Cleared in finally, so the flag comes off even if a page's setter throws;
                // otherwise every later pick would be ignored.
                m_Updating = false;
            }
        }

        private void OnColorChanged(object a_Sender, ValueChangedEventArgs a_EventArgs)
        {
            if (!m_Updating && a_EventArgs.NewValue is Color)
            {
                SetColor((Color)a_EventArgs.NewValue);
            }
        }
    }
}
