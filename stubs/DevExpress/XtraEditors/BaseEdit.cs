// Stands in for DevExpress.XtraEditors.BaseEdit: a control holding an EditValue, raising EditValueChanging
// (cancelable) and EditValueChanged, with its settings in a repository item ("Properties").
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        private RepositoryItem m_Properties;
        private object m_EditValue;
        private Control m_Inner;
        private bool m_InnerFocusing;

        public BaseEdit()
        {
            SetProperties(CreateRepositoryItem());
        }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;

        public RepositoryItem Properties { get { return m_Properties; } }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return m_EditValue; }
            set { ChangeEditValue(value, true); }
        }

        public bool EnterMoveNextControl { get; set; }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        /// <summary>Makes the editor use the given settings (CreateEditor of a repository item).</summary>
        internal void SetProperties(RepositoryItem a_Properties)
        {
            if (m_Properties != null)
                m_Properties.PropertiesChanged -= OnPropertiesChanged;
            m_Properties = a_Properties;
            m_Properties.PropertiesChanged += OnPropertiesChanged;
            if (m_Inner != null)
                OnPropertiesChanged(m_Properties, EventArgs.Empty);
        }

        private void OnPropertiesChanged(object a_Sender, EventArgs a_Args)
        {
            OnPropertiesChanged();
        }

        /// <summary>Brings the shown control in line with Properties.</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (m_Inner != null)
                m_Properties.Appearance.ApplyTo(m_Inner);
            UpdateDisplay();
        }

        /// <summary>Sets the value: raises EditValueChanging (may cancel) and EditValueChanged; false when cancelled.</summary>
        protected bool ChangeEditValue(object a_Value, bool a_UpdateDisplay)
        {
            a_Value = ConvertEditValue(a_Value);
            if (Equals(m_EditValue, a_Value))
            {
                if (a_UpdateDisplay)
                    UpdateDisplay();
                return true;
            }
            ChangingEventArgs l_Args = new ChangingEventArgs(m_EditValue, a_Value);
            EditValueChanging?.Invoke(this, l_Args);
            if (l_Args.Cancel)
            {
                UpdateDisplay();
                return false;
            }
            m_EditValue = l_Args.NewValue;
            if (a_UpdateDisplay)
                UpdateDisplay();
            // In this stub, EditValueChanged is raised as soon as the new value is stored.
            // DevExpress can delay the event when the editor's firing mode is Buffered.
            OnEditValueChanged();
            return true;
        }

        protected virtual object ConvertEditValue(object a_Value) { return a_Value; }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the current value in the inner control.</summary>
        protected virtual void UpdateDisplay() { }

        /// <summary>Text for the current value, through FormatEditValue and the display format.</summary>
        protected string GetDisplayText()
        {
            if (FormatEditValue != null)
            {
                ConvertEditValueEventArgs l_Args = new ConvertEditValueEventArgs(m_EditValue);
                FormatEditValue(this, l_Args);
                if (l_Args.Handled)
                    return l_Args.Value == null ? "" : l_Args.Value.ToString();
            }
            return m_Properties.GetDisplayText(m_EditValue);
        }

        /// <summary>The edit value for typed text, through ParseEditValue.</summary>
        protected object ParseText(string a_Text)
        {
            if (ParseEditValue != null)
            {
                ConvertEditValueEventArgs l_Args = new ConvertEditValueEventArgs(a_Text);
                ParseEditValue(this, l_Args);
                if (l_Args.Handled)
                    return l_Args.Value;
            }
            return a_Text;
        }

        /// <summary>The WinForms control that does the editing, filling this one; its input events are passed on.</summary>
        protected Control InnerControl { get { return m_Inner; } }

        protected void SetInnerControl(Control a_Inner)
        {
            m_Inner = a_Inner;
            // Tab keys stop on the inner control only; focus given to this one passes on to it.
            SetStyle(ControlStyles.Selectable, false);
            a_Inner.Dock = DockStyle.Fill;
            a_Inner.AllowDrop = AllowDrop;
            a_Inner.KeyDown += (s, e) => OnKeyDown(e);
            a_Inner.KeyUp += (s, e) => OnKeyUp(e);
            a_Inner.KeyPress += (s, e) => OnKeyPress(e);
            a_Inner.MouseDown += (s, e) => OnMouseDown(e);
            a_Inner.MouseUp += (s, e) => OnMouseUp(e);
            a_Inner.MouseMove += (s, e) => OnMouseMove(e);
            a_Inner.Click += (s, e) => OnClick(e);
            a_Inner.DoubleClick += (s, e) => OnDoubleClick(e);
            a_Inner.DragEnter += (s, e) => OnDragEnter(e);
            a_Inner.DragOver += (s, e) => OnDragOver(e);
            a_Inner.DragDrop += (s, e) => OnDragDrop(e);
            a_Inner.Validating += (s, e) => OnValidating(e);
            Controls.Add(a_Inner);
            OnPropertiesChanged();
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; if (m_Inner != null) m_Inner.AllowDrop = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (m_Inner != null && !m_InnerFocusing && m_Inner.CanFocus)
            {
                m_InnerFocusing = true;
                m_Inner.Focus();
                m_InnerFocusing = false;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter && !e.Handled)
                Parent?.SelectNextControl(this, true, true, true, true);
        }

        protected override void Dispose(bool a_Disposing)
        {
            if (a_Disposing && m_Properties != null)
                m_Properties.PropertiesChanged -= OnPropertiesChanged;
            base.Dispose(a_Disposing);
        }
    }
}
