/*
 * Property-grid type editors. UICustomEventEditor turns an editable property into a modal edit
 * whose new value is whatever the callback from the property's DelegateAttribute returns.
 * DashStyleSelector offers no editing and only paints a sample line in the selected dash style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace LibControls
{
    public class UICustomEventEditor : UITypeEditor
    {
        /// <summary>
        /// Attached to a property to supply the callback that UICustomEventEditor runs when that
        /// property is edited.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DelegateAttribute : System.Attribute
        {
            protected OnClick m_MethodDelegate;
            public OnClick GetMethod { get { return m_MethodDelegate; } }

            public DelegateAttribute(OnClick MethodDelegate)
            {
                m_MethodDelegate = MethodDelegate;
            }
        }
        public delegate object OnClick(Object sender, EventArgs e);

        /// <summary>
        /// The delegate and sender are filled on the first edit and reused for every later edit
        /// through this editor instance.
        /// </summary>
        protected UICustomEventEditor.OnClick m_MethodDelegate = null;
        protected CustomProperty.CustomPropertyDescriptor m_sender = null;

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Modal style shows the button that starts EditValue; read-only properties, or a
            // missing context or instance, get no editing.
            if (context != null && context.Instance != null && context.PropertyDescriptor.IsReadOnly == false)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            else
                return UITypeEditorEditStyle.None;
        }
        [RefreshProperties(RefreshProperties.All)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context == null || provider == null || context.Instance == null)
            {
                // Without a context, provider or instance, the base editor handles the value.
                return base.EditValue(provider, value);
            }
            if (m_MethodDelegate == null)
            {
                // The property must carry a DelegateAttribute; otherwise Attribute is null and
                // reading GetMethod throws.
                UICustomEventEditor.DelegateAttribute Attribute = context.PropertyDescriptor.Attributes[typeof(UICustomEventEditor.DelegateAttribute)] as UICustomEventEditor.DelegateAttribute;
                m_MethodDelegate = Attribute.GetMethod;
            }
            if (m_sender == null)
                m_sender = context.PropertyDescriptor as CustomProperty.CustomPropertyDescriptor;
            // The callback gets the property descriptor as sender and null event args, and its
            // return value becomes the property's new value.
            return m_MethodDelegate(m_sender, null);
        }
    }

    public class DashStyleSelector : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.None;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Value != null)
            {
                DashStyle selectedStyle = (DashStyle)e.Value;

                // Custom dash patterns are not drawn, which leaves the swatch empty.
                if (selectedStyle != DashStyle.Custom)
                {
                    Rectangle r = e.Bounds;

                    // Vertical middle of the swatch: for example, a Y of 2 and a Height of 16 give
                    // y = 10.
                    int y = r.Y + r.Height / 2;

                    Point p1 = new Point(r.Left, y);
                    Point p2 = new Point(r.Right, y);

                    Pen p = new Pen(SystemColors.WindowText);
                    p.DashStyle = selectedStyle;
                    p.Width = 2.0f;

                    try
                    {
                        // Save and Restore bracket the draw, and the finally block disposes the
                        // pen even if drawing throws.
                        System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                        e.Graphics.DrawLine(p, p1, p2);
                        e.Graphics.Restore(state);
                    }
                    finally
                    {
                        p.Dispose();
                    }
                }
            }
        }
    }
}
