// Stands in for the DevExpress text-based editors: TextEdit, MemoEdit, ButtonEdit, PopupBaseEdit, ColorEdit, SpinEdit.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A one-line text editor over a TextBox; typed text becomes the EditValue.</summary>
    public class TextEdit : BaseEdit
    {
        private bool m_Updating;

        public TextEdit()
        {
            Size = new Size(100, 20);
            Control l_Inner = CreateInner();
            l_Inner.TextChanged += OnInnerTextChanged;
            SetInnerControl(l_Inner);
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

        protected virtual Control CreateInner() { return new TextBox(); }

        public override string Text
        {
            get { return InnerControl == null ? base.Text : InnerControl.Text; }
            set { if (InnerControl == null) base.Text = value; else InnerControl.Text = value; }
        }

        /// <summary>The value for the typed text.</summary>
        protected virtual object ParseInnerText(string a_Text)
        {
            return ParseText(a_Text);
        }

        private void OnInnerTextChanged(object a_Sender, EventArgs a_Args)
        {
            if (m_Updating)
                return;
            if (!ChangeEditValue(ParseInnerText(InnerControl.Text), false))
                return;
            OnTextChanged(EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            if (InnerControl is TextBoxBase l_Box)
                l_Box.ReadOnly = Properties.ReadOnly;
            base.OnPropertiesChanged();
        }

        protected override void UpdateDisplay()
        {
            if (InnerControl == null)
                return;
            string l_Text = GetDisplayText();
            if (InnerControl.Text == l_Text)
                return;
            m_Updating = true;
            try { SetInnerText(l_Text); }
            finally { m_Updating = false; }
            OnTextChanged(EventArgs.Empty);
        }

        protected virtual void SetInnerText(string a_Text)
        {
            InnerControl.Text = a_Text;
        }

        public override void Refresh()
        {
            UpdateDisplay();
            base.Refresh();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Size = new Size(100, 96);
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }

        protected override Control CreateInner()
        {
            return new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        }
    }

    /// <summary>A text editor with the buttons of Properties.Buttons at its right.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel m_ButtonPanel;

        public ButtonEdit()
        {
            m_ButtonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(m_ButtonPanel);
            m_ButtonPanel.SendToBack();
            OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }

        /// <summary>Whether a button of this kind is drawn as a button (a popup editor shows its combo button itself).</summary>
        protected virtual bool ShowsButton(EditorButton a_Button) { return a_Button.Visible; }

        protected override void OnPropertiesChanged()
        {
            if (InnerControl is TextBoxBase l_Box)
                l_Box.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            if (m_ButtonPanel != null)
            {
                m_ButtonPanel.Controls.Clear();
                foreach (EditorButton l_Button in Properties.Buttons)
                {
                    if (!ShowsButton(l_Button))
                        continue;
                    Button l_Control = new Button { Text = l_Button.DisplayText, Width = 20, Height = 18, Margin = Padding.Empty, Enabled = l_Button.Enabled, Tag = l_Button };
                    l_Control.Click += (s, e) => PerformClick((EditorButton)((Control)s).Tag);
                    m_ButtonPanel.Controls.Add(l_Control);
                }
                m_ButtonPanel.Visible = m_ButtonPanel.Controls.Count > 0;
            }
            base.OnPropertiesChanged();
        }

        /// <summary>Presses a button: raises ButtonPressed and ButtonClick here and on Properties.</summary>
        public virtual void PerformClick(EditorButton a_Button)
        {
            ButtonPressedEventArgs l_Args = new ButtonPressedEventArgs(a_Button);
            ButtonPressed?.Invoke(this, l_Args);
            ButtonClick?.Invoke(this, l_Args);
            Properties.RaiseButtonClick(this, a_Button);
        }
    }

    /// <summary>Base of editors with a drop-down: QueryPopUp may stop it opening.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Properties.RaiseMouseDown(this, e);
        }

        public override void PerformClick(EditorButton a_Button)
        {
            base.PerformClick(a_Button);
            if (a_Button.Kind == ButtonPredefines.Combo || a_Button.Kind == ButtonPredefines.DropDown)
                ShowPopup();
        }

        /// <summary>Opens the drop-down if QueryPopUp allows.</summary>
        public void ShowPopup()
        {
            if (Properties.ShowDropDown != ShowDropDown.Never && Properties.RaiseQueryPopUp(this))
                OnPopup();
        }

        protected virtual void OnPopup() { }
    }

    /// <summary>A colour editor: the drop-down button opens a colour dialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }

        public Color Color
        {
            get { return EditValue is Color l_Color ? l_Color : Color.Empty; }
            set { EditValue = value; }
        }

        protected override void OnPopup()
        {
            using (ColorDialog l_Dialog = new ColorDialog { Color = Color, FullOpen = true })
                if (l_Dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    EditValue = l_Dialog.Color;
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (InnerControl != null)
                InnerControl.BackColor = Color.IsEmpty ? SystemColors.Window : Color.FromArgb(255, Color);
        }
    }

    /// <summary>A numeric editor over a NumericUpDown; its EditValue is a decimal.</summary>
    public class SpinEdit : ButtonEdit
    {
        private bool m_Updating;

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }

        protected override Control CreateInner()
        {
            NumericUpDown l_Spin = new NumericUpDown { Minimum = -1000000000000m, Maximum = 1000000000000m };
            l_Spin.ValueChanged += (s, e) => { if (!m_Updating) ChangeEditValue(l_Spin.Value, false); };
            return l_Spin;
        }

        protected override bool ShowsButton(EditorButton a_Button) { return false; }

        public decimal Value
        {
            get { return EditValue == null ? 0m : (decimal)EditValue; }
            set { EditValue = value; }
        }

        protected override object ConvertEditValue(object a_Value)
        {
            if (a_Value == null || a_Value is DBNull || a_Value is decimal)
                return a_Value;
            try { return Convert.ToDecimal(a_Value, CultureInfo.CurrentCulture); }
            catch (FormatException) { return null; }
            catch (InvalidCastException) { return null; }
        }

        protected override object ParseInnerText(string a_Text)
        {
            decimal l_Value;
            return decimal.TryParse(a_Text, NumberStyles.Number, CultureInfo.CurrentCulture, out l_Value) ? l_Value : EditValue;
        }

        protected override void OnPropertiesChanged()
        {
            if (InnerControl is NumericUpDown l_Spin)
            {
                RepositoryItemSpinEdit l_Properties = Properties;
                bool l_Limited = l_Properties.MinValue != 0m || l_Properties.MaxValue != 0m;
                m_Updating = true;
                l_Spin.Minimum = l_Limited ? l_Properties.MinValue : -1000000000000m;
                l_Spin.Maximum = l_Limited ? Math.Max(l_Properties.MinValue, l_Properties.MaxValue) : 1000000000000m;
                l_Spin.Increment = l_Properties.Increment;
                l_Spin.DecimalPlaces = l_Properties.IsFloatValue ? DecimalPlaces(l_Properties.DisplayFormat.FormatString) : 0;
                l_Spin.ReadOnly = l_Properties.ReadOnly;
                m_Updating = false;
            }
            base.OnPropertiesChanged();
        }

        /// <summary>Decimal places a .NET number format string asks for ("n2", "0.000"), else 2.</summary>
        private static int DecimalPlaces(string a_Format)
        {
            if (string.IsNullOrEmpty(a_Format))
                return 2;
            int l_Dot = a_Format.IndexOf('.');
            if (l_Dot >= 0)
                return a_Format.Length - l_Dot - 1 - a_Format.Substring(l_Dot + 1).TrimStart('0', '#').Length;
            int l_Places;
            return a_Format.Length > 1 && int.TryParse(a_Format.Substring(1), out l_Places) ? l_Places : 2;
        }

        protected override void SetInnerText(string a_Text)
        {
            if (!(InnerControl is NumericUpDown l_Spin) || !(EditValue is decimal l_Value))
                return;
            m_Updating = true;
            l_Spin.Value = Math.Max(l_Spin.Minimum, Math.Min(l_Spin.Maximum, l_Value));
            m_Updating = false;
        }

        protected override void UpdateDisplay()
        {
            if (EditValue is decimal)
                SetInnerText(null);
        }
    }
}
