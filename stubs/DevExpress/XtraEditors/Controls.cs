// Stands in for DevExpress.XtraEditors.Controls: editor enums, event args, buttons and item collections.
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Ellipsis, Glyph, Delete, OK, Plus, Minus, Redo, Undo, Down, Up, Left, Right, SpinUp, SpinDown, SpinLeft, SpinRight, Combo, Close, DropDown }
    public enum ProgressViewStyle { Broken, Solid }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum StyleIndeterminate { Inactive, Grayed, Unchecked }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }
    public enum SpinStyles { Vertical, Horizontal }

    /// <summary>Raised before an edit value changes; Cancel keeps the old value.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object a_OldValue, object a_NewValue)
        {
            OldValue = a_OldValue;
            NewValue = a_NewValue;
        }

        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>Converts between an edit value and its displayed form.</summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object a_Value)
        {
            Value = a_Value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    /// <summary>A button shown inside a button editor.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines a_Kind)
        {
            Kind = a_Kind;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;

        /// <summary>Text drawn on the button.</summary>
        public string DisplayText
        {
            // This stub gives each predefined kind a text letter, or "..." for kinds not listed.
            // DevExpress draws glyphs for these kinds instead.
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                    return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.Down:
                    case ButtonPredefines.DropDown: return "v";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Close: return "x";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;

        public EditorButton this[int a_Index] { get { return (EditorButton)List[a_Index]; } }

        public int Add(EditorButton a_Button) { return List.Add(a_Button); }

        public void AddRange(EditorButton[] a_Buttons)
        {
            foreach (EditorButton l_Button in a_Buttons)
                List.Add(l_Button);
        }

        protected override void OnInsertComplete(int a_Index, object a_Value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int a_Index, object a_Value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton a_Button)
        {
            Button = a_Button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Items of a combo box editor.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        private int m_UpdateCount;

        public event EventHandler CollectionChanged;

        public object this[int a_Index] { get { return List[a_Index]; } set { List[a_Index] = value; } }

        public int Add(object a_Item) { return List.Add(a_Item); }

        public void AddRange(ICollection a_Items)
        {
            BeginUpdate();
            foreach (object l_Item in a_Items)
                List.Add(l_Item);
            EndUpdate();
        }

        public bool Contains(object a_Item) { return List.Contains(a_Item); }

        public void BeginUpdate() { m_UpdateCount++; }

        public void EndUpdate()
        {
            if (--m_UpdateCount <= 0)
            {
                m_UpdateCount = 0;
                OnChanged();
            }
        }

        protected void OnChanged()
        {
            if (m_UpdateCount == 0)
                CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnInsertComplete(int a_Index, object a_Value) { OnChanged(); }
        protected override void OnRemoveComplete(int a_Index, object a_Value) { OnChanged(); }
        protected override void OnSetComplete(int a_Index, object a_OldValue, object a_NewValue) { OnChanged(); }
        protected override void OnClearComplete() { OnChanged(); }
    }

    /// <summary>An image combo item: shown text, edit value, image index.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() : this("", null, -1) { }
        public ImageComboBoxItem(string a_Description, object a_Value) : this(a_Description, a_Value, -1) { }
        public ImageComboBoxItem(string a_Description, int a_ImageIndex) : this(a_Description, a_Description, a_ImageIndex) { }

        public ImageComboBoxItem(string a_Description, object a_Value, int a_ImageIndex)
        {
            Description = a_Description;
            Value = a_Value;
            ImageIndex = a_ImageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int a_Index] { get { return (ImageComboBoxItem)List[a_Index]; } }

        public int Add(ImageComboBoxItem a_Item) { return base.Add(a_Item); }

        public void AddRange(ImageComboBoxItem[] a_Items) { base.AddRange(a_Items); }

        /// <summary>The item whose Value equals the given value, or null.</summary>
        public ImageComboBoxItem GetItem(object a_Value)
        {
            foreach (ImageComboBoxItem l_Item in List)
                if (Equals(l_Item.Value, a_Value))
                    return l_Item;
            return null;
        }
    }

    /// <summary>A radio group option: edit value and caption.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem() { }

        public RadioGroupItem(object a_Value, string a_Description)
        {
            Value = a_Value;
            Description = a_Description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;

        public RadioGroupItem this[int a_Index] { get { return (RadioGroupItem)List[a_Index]; } }

        public int Add(RadioGroupItem a_Item) { return List.Add(a_Item); }

        public void AddRange(RadioGroupItem[] a_Items)
        {
            foreach (RadioGroupItem l_Item in a_Items)
                InnerList.Add(l_Item);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnInsertComplete(int a_Index, object a_Value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>Input mask settings of a text editor.</summary>
    public class MaskProperties
    {
        /// <summary>
        /// This stub keeps only EditMask. The DevExpress MaskProperties also holds the mask type
        /// and related settings.
        /// </summary>
        public string EditMask { get; set; } = "";
    }
}
