// Stands in for DevExpress.XtraEditors.Repository: the settings objects ("Properties") of the editors,
// shared with grids, trees and bars, which create their editors from them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; editors made from it follow its changes.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>
        /// Imitates the DevExpress repository items, the settings objects from which editors are
        /// made. Each class holds settings and raises PropertiesChanged for some of them, unless
        /// BeginUpdate has been called more often than EndUpdate. Each also overrides
        /// CreateEditorInstance to choose the editor type, which CreateEditor then binds to these
        /// settings.
        /// </summary>
        private int m_UpdateCount;
        private bool m_ReadOnly;
        private string m_NullText = "";

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        /// <summary>Raised when a setting changes that the editors show.</summary>
        public event EventHandler PropertiesChanged;

        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public bool ReadOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; OnPropertiesChanged(); } }
        public string NullText { get { return m_NullText; } set { m_NullText = value ?? ""; OnPropertiesChanged(); } }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public void BeginUpdate() { m_UpdateCount++; }

        public void EndUpdate()
        {
            if (--m_UpdateCount <= 0)
            {
                m_UpdateCount = 0;
                OnPropertiesChanged();
            }
        }

        protected void OnPropertiesChanged()
        {
            if (m_UpdateCount == 0)
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The text shown for a value.</summary>
        public virtual string GetDisplayText(object a_Value)
        {
            if (a_Value == null || a_Value is DBNull)
                return NullText;
            return DisplayFormat.GetDisplayText(a_Value);
        }

        /// <summary>A new editor that uses these settings.</summary>
        public BaseEdit CreateEditor()
        {
            BaseEdit l_Edit = CreateEditorInstance();
            l_Edit.SetProperties(this);
            return l_Edit;
        }

        protected virtual BaseEdit CreateEditorInstance() { return new TextEdit(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();

        protected override BaseEdit CreateEditorInstance() { return new TextEdit(); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        protected override BaseEdit CreateEditorInstance() { return new MemoEdit(); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles m_TextEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonPressed;
        public event ButtonPressedEventHandler ButtonClick;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return m_TextEditStyle; } set { m_TextEditStyle = value; OnPropertiesChanged(); } }

        /// <summary>Raises ButtonPressed and ButtonClick for a button of an editor.</summary>
        public void RaiseButtonClick(object a_Sender, EditorButton a_Button)
        {
            ButtonPressedEventArgs l_Args = new ButtonPressedEventArgs(a_Button);
            ButtonPressed?.Invoke(a_Sender, l_Args);
            ButtonClick?.Invoke(a_Sender, l_Args);
        }

        protected override BaseEdit CreateEditorInstance() { return new ButtonEdit(); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CancelEventHandler QueryPopUp;
        public event MouseEventHandler MouseDown;

        public int DropDownRows { get; set; } = 7;
        public ShowDropDown ShowDropDown { get; set; }
        public bool ImmediatePopup { get; set; }
        public int PopupWidth { get; set; }

        /// <summary>Asks QueryPopUp whether the popup may open.</summary>
        public bool RaiseQueryPopUp(object a_Sender)
        {
            CancelEventArgs l_Args = new CancelEventArgs();
            QueryPopUp?.Invoke(a_Sender, l_Args);
            return !l_Args.Cancel;
        }

        public void RaiseMouseDown(object a_Sender, MouseEventArgs a_Args)
        {
            MouseDown?.Invoke(a_Sender, a_Args);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection m_Items;

        public RepositoryItemComboBox()
        {
            m_Items = CreateItems();
            m_Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public ComboBoxItemCollection Items { get { return m_Items; } }
        public RepositoryItemComboBox Properties { get { return this; } }

        protected virtual ComboBoxItemCollection CreateItems() { return new ComboBoxItemCollection(); }

        protected override BaseEdit CreateEditorInstance() { return new ComboBoxEdit(); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private ImageList m_SmallImages;

        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }
        public ImageList SmallImages { get { return m_SmallImages; } set { m_SmallImages = value; OnPropertiesChanged(); } }
        public new RepositoryItemImageComboBox Properties { get { return this; } }

        protected override ComboBoxItemCollection CreateItems() { return new ImageComboBoxItemCollection(); }

        public override string GetDisplayText(object a_Value)
        {
            ImageComboBoxItem l_Item = Items.GetItem(a_Value);
            return l_Item != null ? l_Item.Description : base.GetDisplayText(a_Value);
        }

        protected override BaseEdit CreateEditorInstance() { return new ImageComboBoxEdit(); }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public HorzAlignment ColorAlignment { get; set; }

        public override string GetDisplayText(object a_Value)
        {
            return a_Value is Color l_Color ? (l_Color.IsNamedColor ? l_Color.Name : "#" + (l_Color.ToArgb() & 0xFFFFFF).ToString("X6")) : base.GetDisplayText(a_Value);
        }

        protected override BaseEdit CreateEditorInstance() { return new ColorEdit(); }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        /// <summary>
        /// Creates a plain ButtonEdit with no popup container, unlike DevExpress, whose
        /// RepositoryItemPopupContainerEdit creates a PopupContainerEdit.
        /// </summary>
        protected override BaseEdit CreateEditorInstance() { return new ButtonEdit(); }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object m_DataSource;
        private string m_DisplayMember = "", m_ValueMember = "";

        public object DataSource { get { return m_DataSource; } set { m_DataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return m_DisplayMember; } set { m_DisplayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get { return m_ValueMember; } set { m_ValueMember = value ?? ""; OnPropertiesChanged(); } }
        public SearchMode SearchMode { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        protected override BaseEdit CreateEditorInstance() { return new LookUpEdit(); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal m_MinValue, m_MaxValue, m_Increment = 1;
        private bool m_IsFloatValue = true;

        public decimal MinValue { get { return m_MinValue; } set { m_MinValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return m_MaxValue; } set { m_MaxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get { return m_Increment; } set { m_Increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return m_IsFloatValue; } set { m_IsFloatValue = value; OnPropertiesChanged(); } }
        public bool ValidateOnEnterKey { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public SpinStyles SpinStyle { get; set; }

        protected override BaseEdit CreateEditorInstance() { return new SpinEdit(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_Caption = "";

        public event EventHandler CheckStateChanged;
        public event EventHandler DoubleClick;

        public string Caption { get { return m_Caption; } set { m_Caption = value ?? ""; OnPropertiesChanged(); } }
        public StyleIndeterminate NullStyle { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public Image PictureGrayed { get; set; }

        internal void RaiseCheckStateChanged(object a_Sender) { CheckStateChanged?.Invoke(a_Sender, EventArgs.Empty); }
        internal void RaiseDoubleClick(object a_Sender) { DoubleClick?.Invoke(a_Sender, EventArgs.Empty); }

        protected override BaseEdit CreateEditorInstance() { return new CheckEdit(); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int m_Minimum, m_Maximum = 100, m_Step = 10;

        public int Minimum { get { return m_Minimum; } set { m_Minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return m_Maximum; } set { m_Maximum = value; OnPropertiesChanged(); } }
        public int Step { get { return m_Step; } set { m_Step = value; OnPropertiesChanged(); } }
        public bool PercentView { get; set; } = true;
        public bool ShowTitle { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }

        protected override BaseEdit CreateEditorInstance() { return new ProgressBarControl(); }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        protected override BaseEdit CreateEditorInstance() { return new MarqueeProgressBarControl(); }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int m_Minimum, m_Maximum = 10, m_TickFrequency = 1, m_LargeChange = 5, m_SmallChange = 1;
        private TickStyle m_TickStyle = TickStyle.BottomRight;
        private Orientation m_Orientation = Orientation.Horizontal;

        public int Minimum { get { return m_Minimum; } set { m_Minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return m_Maximum; } set { m_Maximum = value; OnPropertiesChanged(); } }
        public int TickFrequency { get { return m_TickFrequency; } set { m_TickFrequency = value; OnPropertiesChanged(); } }
        public int LargeChange { get { return m_LargeChange; } set { m_LargeChange = value; OnPropertiesChanged(); } }
        public int SmallChange { get { return m_SmallChange; } set { m_SmallChange = value; OnPropertiesChanged(); } }
        public TickStyle TickStyle { get { return m_TickStyle; } set { m_TickStyle = value; OnPropertiesChanged(); } }
        public Orientation Orientation { get { return m_Orientation; } set { m_Orientation = value; OnPropertiesChanged(); } }
        public bool AutoSize { get; set; } = true;

        protected override BaseEdit CreateEditorInstance() { return new TrackBarControl(); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int m_Columns;

        public RepositoryItemRadioGroup()
        {
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get { return m_Columns; } set { m_Columns = value; OnPropertiesChanged(); } }

        protected override BaseEdit CreateEditorInstance() { return new RadioGroup(); }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int a_Index] { get { return (RepositoryItem)List[a_Index]; } }

        public int Add(RepositoryItem a_Item) { return List.Add(a_Item); }

        public void AddRange(RepositoryItem[] a_Items)
        {
            foreach (RepositoryItem l_Item in a_Items)
                List.Add(l_Item);
        }
    }

    /// <summary>A shared store of repository items.</summary>
    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer a_Container) { a_Container?.Add(this); }

        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
