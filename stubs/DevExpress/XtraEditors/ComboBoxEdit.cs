// Stands in for the DevExpress list editors: ComboBoxEdit, ImageComboBoxEdit, LookUpEdit, over a WinForms ComboBox.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A combo box; EditValue is the chosen item (or the typed text).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private bool m_Filling;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }

        protected ComboBox Box { get { return (ComboBox)InnerControl; } }

        protected override Control CreateInner()
        {
            ComboBox l_Box = new ComboBox();
            l_Box.SelectedIndexChanged += OnBoxSelectedIndexChanged;
            l_Box.DropDown += (s, e) => Properties.RaiseQueryPopUp(this);
            return l_Box;
        }

        protected override bool ShowsButton(EditorButton a_Button)
        {
            // Combo and DropDown buttons are reported as not shown, since the inner WinForms
            // ComboBox draws its own arrow. DevExpress shows those kinds as editor buttons.
            return a_Button.Visible && a_Button.Kind != ButtonPredefines.Combo && a_Button.Kind != ButtonPredefines.DropDown;
        }

        public int SelectedIndex
        {
            get { return Box.SelectedIndex; }
            set { Box.SelectedIndex = value; }
        }

        /// <summary>
        /// In this stub, SelectedItem can only be read. The DevExpress ComboBoxEdit also lets it be
        /// set.
        /// </summary>
        public object SelectedItem
        {
            get { return Box.SelectedIndex < 0 ? null : Properties.Items[Box.SelectedIndex]; }
        }

        /// <summary>Whether text may be typed in besides picking an item.</summary>
        protected virtual bool AllowTyping { get { return Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly; } }

        /// <summary>The edit value of the item at an index.</summary>
        protected virtual object ItemValue(int a_Index) { return Properties.Items[a_Index]; }

        /// <summary>Index of the item that has the value, or -1.</summary>
        protected virtual int IndexOfValue(object a_Value)
        {
            for (int l_Index = 0; l_Index < Properties.Items.Count; l_Index++)
                if (Equals(ItemValue(l_Index), a_Value))
                    return l_Index;
            return -1;
        }

        /// <summary>The objects the box lists.</summary>
        protected virtual IList DisplayItems() { return Properties.Items; }

        private void OnBoxSelectedIndexChanged(object a_Sender, EventArgs a_Args)
        {
            if (m_Filling)
                return;
            if (Box.SelectedIndex >= 0)
                ChangeEditValue(ItemValue(Box.SelectedIndex), false);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override object ParseInnerText(string a_Text)
        {
            if (Box.SelectedIndex >= 0 && Box.Text == Box.GetItemText(Box.SelectedItem))
                return ItemValue(Box.SelectedIndex);
            return base.ParseInnerText(a_Text);
        }

        protected override void OnPropertiesChanged()
        {
            if (InnerControl is ComboBox l_Box)
            {
                m_Filling = true;
                l_Box.DropDownStyle = AllowTyping ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                l_Box.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
                l_Box.BeginUpdate();
                l_Box.Items.Clear();
                foreach (object l_Item in DisplayItems())
                    l_Box.Items.Add(l_Item);
                l_Box.EndUpdate();
                m_Filling = false;
            }
            base.OnPropertiesChanged();
        }

        protected override void SetInnerText(string a_Text)
        {
            int l_Index = IndexOfValue(EditValue);
            m_Filling = true;
            if (l_Index >= 0 || Box.DropDownStyle == ComboBoxStyle.DropDownList)
                Box.SelectedIndex = l_Index;
            if (l_Index < 0 && Box.DropDownStyle != ComboBoxStyle.DropDownList)
                Box.Text = a_Text;
            m_Filling = false;
        }
    }

    /// <summary>A combo box of ImageComboBoxItem: shows Description, EditValue is Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }

        protected override object ItemValue(int a_Index) { return Properties.Items[a_Index].Value; }

        protected override bool AllowTyping { get { return false; } }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
    }

    /// <summary>A list bound to Properties.DataSource; shows DisplayMember, EditValue is the ValueMember.</summary>
    public class LookUpEdit : LookUpEditBase
    {
        private bool m_Filling;

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }

        private ComboBox Box { get { return (ComboBox)InnerControl; } }

        protected override Control CreateInner()
        {
            ComboBox l_Box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            l_Box.SelectedIndexChanged += (s, e) => { if (!m_Filling && l_Box.SelectedIndex >= 0) ChangeEditValue(l_Box.SelectedValue ?? l_Box.SelectedItem, false); };
            return l_Box;
        }

        protected override bool ShowsButton(EditorButton a_Button)
        {
            return a_Button.Visible && a_Button.Kind != ButtonPredefines.Combo && a_Button.Kind != ButtonPredefines.DropDown;
        }

        protected override object ParseInnerText(string a_Text) { return EditValue; }

        protected override void OnPropertiesChanged()
        {
            if (InnerControl is ComboBox l_Box && !ReferenceEquals(l_Box.DataSource, Properties.DataSource))
            {
                m_Filling = true;
                l_Box.DataSource = null;
                l_Box.DisplayMember = Properties.DisplayMember;
                l_Box.ValueMember = Properties.ValueMember;
                l_Box.DataSource = Properties.DataSource;
                m_Filling = false;
            }
            base.OnPropertiesChanged();
        }

        protected override void SetInnerText(string a_Text)
        {
            m_Filling = true;
            if (Box.DataSource != null && EditValue != null && Properties.ValueMember.Length > 0)
                Box.SelectedValue = EditValue;
            else
                Box.SelectedIndex = Box.Items.IndexOf(EditValue);
            m_Filling = false;
        }
    }
}
