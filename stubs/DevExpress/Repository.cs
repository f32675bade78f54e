// Stand-in for DevExpress.XtraEditors.Controls and DevExpress.XtraEditors.Repository: editor buttons,
// items, look-up columns and the repository items that hold an editor's settings (shared by standalone
// editors and grid/tree columns). Settings raise Changed so the owning editor refreshes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph = 0, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Ellipsis, Combo, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft, Search, Clear, Separator, DownArrow, GlyphPreview }
    public enum TextEditStyles { Standard = 0, DisableTextEditor = 1, HideTextEditor = 2 }
    public enum BorderStyles { Default = 0, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard = 0, Radio, UserDefined, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16 }

    /// <summary>A button of a ButtonEdit.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Width = -1; Enabled = true; Visible = true; Caption = ""; Appearance = new SerializableAppearanceObject(); }
        /// <summary>
        /// The appearance, superTip and enableImageTransparency arguments are ignored in this stub,
        /// so the button keeps a fresh default Appearance and no super tip. DevExpress applies them
        /// to the new button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageLocation = imageLocation; Image = image;
            Shortcut = shortcut; ToolTip = toolTip; Tag = tag;
        }
        private ButtonPredefines _kind;
        private string _caption;
        private bool _enabled, _visible;
        private Image _image;
        public ButtonPredefines Kind { get { return _kind; } set { _kind = value; Changed(); } }
        public string Caption { get { return _caption; } set { _caption = value; Changed(); } }
        public int Width { get; set; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get { return _image; } set { _image = value; Changed(); } }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
        internal EditorButtonCollection Collection;
        private void Changed() { if (Collection != null) Collection.Raise(); }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;
        /// <summary>The button an editor starts with; the first button added in code or by a designer replaces it.</summary>
        internal EditorButton AutoDefault;
        private void DropDefault() { if (AutoDefault != null) { EditorButton d = AutoDefault; AutoDefault = null; List.Remove(d); } }
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton button) { DropDefault(); return List.Add(button); }
        public void AddRange(EditorButton[] buttons) { DropDefault(); foreach (EditorButton b in buttons) List.Add(b); }
        public void Insert(int index, EditorButton button) { DropDefault(); List.Insert(Math.Min(index, Count), button); }
        public void Remove(EditorButton button) { List.Remove(button); }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        public bool Contains(EditorButton button) { return List.Contains(button); }
        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; Raise(); }
        protected override void OnRemoveComplete(int index, object value) { Raise(); }
        protected override void OnClearComplete() { Raise(); }
        internal void Raise() { if (CollectionChanged != null) CollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) : this(value, true) { }
        public CloseUpEventArgs(object value, bool accept) { Value = value; AcceptValue = accept; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
    }

    public enum PopupCloseMode { Normal = 0, Cancel, Immediate, ButtonClick, CloseUpKey }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }

    /// <summary>Items of a combo box editor; raises CollectionChanged.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;
        private int _lock;
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { BeginUpdate(); try { foreach (object o in items) List.Add(o); } finally { EndUpdate(); } }
        public void AddRange(ICollection items) { BeginUpdate(); try { foreach (object o in items) List.Add(o); } finally { EndUpdate(); } }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public void BeginUpdate() { _lock++; }
        public void EndUpdate() { if (--_lock == 0) Raise(); }
        protected override void OnInsertComplete(int index, object value) { Raise(); }
        protected override void OnRemoveComplete(int index, object value) { Raise(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { Raise(); }
        protected override void OnClearComplete() { Raise(); }
        private void Raise() { if (_lock == 0 && CollectionChanged != null) CollectionChanged(this, new CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, null)); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description) : this(description, description, -1) { }
        public ImageComboBoxItem(object value) : this(value == null ? "" : value.ToString(), value, -1) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(string description, int imageIndex) : this(description, description, imageIndex) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)base[index]; } }
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (object o in this) { ImageComboBoxItem i = o as ImageComboBoxItem; if (i != null && Equals(i.Value, value)) return i; }
            return null;
        }
    }

    /// <summary>An item of a radio group: a value and its caption.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { return List.Add(item); }
        public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem i in items) List.Add(i); }
        public void Remove(RadioGroupItem item) { List.Remove(item); }
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i;
            return -1;
        }
        protected override void OnInsertComplete(int index, object value) { Raise(); }
        protected override void OnRemoveComplete(int index, object value) { Raise(); }
        protected override void OnClearComplete() { Raise(); }
        private void Raise() { if (CollectionChanged != null) CollectionChanged(this, new CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, null)); }
    }

    /// <summary>A column of a look-up editor's drop-down.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() : this("") { }
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; Visible = true; }
        public LookUpColumnInfo(string fieldName, int width) : this(fieldName) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }
        public LookUpColumnInfo this[string fieldName] { get { foreach (LookUpColumnInfo c in List) if (c.FieldName == fieldName) return c; return null; } }
        public int Add(LookUpColumnInfo column) { return List.Add(column); }
        public void AddRange(LookUpColumnInfo[] columns) { foreach (LookUpColumnInfo c in columns) List.Add(c); }
        public void Remove(LookUpColumnInfo column) { List.Remove(column); }
        public int VisibleCount { get { int n = 0; foreach (LookUpColumnInfo c in List) if (c.Visible) n++; return n; } }
    }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// An editor's settings. Standalone editors own one (Properties); grid and tree columns share them through
    /// ColumnEdit. Setting a value raises Changed; the editor events are raised here too.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;
        private int _lock;
        private BaseEdit _owner;
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnChanged();
        }
        public event EventHandler Changed;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event CancelEventHandler Validating;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;
        internal void RaiseKeyDown(object sender, KeyEventArgs e) { if (KeyDown != null) KeyDown(sender, e); }
        internal void RaiseKeyUp(object sender, KeyEventArgs e) { if (KeyUp != null) KeyUp(sender, e); }
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { if (KeyPress != null) KeyPress(sender, e); }
        internal void SetOwner(BaseEdit owner) { _owner = owner; }
        public virtual string EditorTypeName { get { return "BaseEdit"; } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public string NullText { get { return _nullText; } set { _nullText = value; OnChanged(); } }
        private string _nullText = "";
        public void BeginInit() { _lock++; }
        public void EndInit() { if (_lock > 0) _lock--; OnChanged(); }
        public void BeginUpdate() { _lock++; }
        public void EndUpdate() { EndInit(); }
        protected void OnChanged() { if (_lock == 0 && Changed != null) Changed(this, EventArgs.Empty); }
        /// <summary>The text shown for a value.</summary>
        public virtual string GetDisplayText(object value) { return DisplayFormat.GetDisplayText(value); }
        /// <summary>
        /// This stub copies only ReadOnly and Appearance, so NullText, formats, other settings and
        /// event handlers keep their old values. DevExpress's Assign copies the source item's full
        /// settings.
        /// </summary>
        public virtual void Assign(RepositoryItem item) { if (item != null) { _readOnly = item._readOnly; Appearance.Assign(item.Appearance); } }
        /// <summary>Layout information for painting this editor in a cell.</summary>
        public virtual DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo CreateViewInfo() { return new DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo(this); }
        /// <summary>The painter for this editor kind (check boxes only).</summary>
        public virtual object CreatePainter() { return null; }
        /// <summary>A new editor of this kind whose settings copy this item's; used by grid cells.</summary>
        public virtual BaseEdit CreateEditor() { return new TextEdit(); }
        public void RaiseEditValueChanged(object sender, EventArgs e) { if (EditValueChanged != null) EditValueChanged(sender, e); }
        public void RaiseEditValueChanging(object sender, ChangingEventArgs e) { if (EditValueChanging != null) EditValueChanging(sender, e); }
        internal void RaiseEnter(object sender) { if (Enter != null) Enter(sender, EventArgs.Empty); }
        internal void RaiseLeave(object sender) { if (Leave != null) Leave(sender, EventArgs.Empty); }
        internal void RaiseValidating(object sender, CancelEventArgs e) { if (Validating != null) Validating(sender, e); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private char _passwordChar;
        private bool _useSystemPasswordChar;
        private CharacterCasing _casing;
        public override string EditorTypeName { get { return "TextEdit"; } }
        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnChanged(); } }
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnChanged(); } }
        public bool UseSystemPasswordChar { get { return _useSystemPasswordChar; } set { _useSystemPasswordChar = value; OnChanged(); } }
        public CharacterCasing CharacterCasing { get { return _casing; } set { _casing = value; OnChanged(); } }
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool HideSelection { get; set; } = true;
        public override BaseEdit CreateEditor() { return new TextEdit(); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _style;
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (s, e) => OnChanged();
            AddDefaultButton();
        }
        protected virtual void AddDefaultButton() { Buttons.Add(new EditorButton()); Buttons.AutoDefault = Buttons[0]; }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return _style; } set { _style = value; OnChanged(); } }
        public int ActionButtonIndex { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { if (ButtonClick != null) ButtonClick(sender, e); }
        public void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { if (ButtonPressed != null) ButtonPressed(sender, e); }
        public override BaseEdit CreateEditor() { return new ButtonEdit(); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        protected override void AddDefaultButton() { Buttons.Add(new EditorButton(ButtonPredefines.Combo)); Buttons.AutoDefault = Buttons[0]; }
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public void RaiseClosed(object sender, ClosedEventArgs e) { if (Closed != null) Closed(sender, e); }
        public bool PopupSizeable { get; set; }
        public void RaiseCloseUp(object sender, CloseUpEventArgs e) { if (CloseUp != null) CloseUp(sender, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private int _dropDownRows = 7;
        private bool _sorted;
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); Items.CollectionChanged += (s, e) => OnChanged(); }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; protected set; }
        public int DropDownRows { get { return _dropDownRows; } set { _dropDownRows = value; OnChanged(); } }
        public bool Sorted { get { return _sorted; } set { _sorted = value; OnChanged(); } }
        public bool AutoComplete { get; set; } = true;
        public bool CaseSensitiveSearch { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox c = item as RepositoryItemComboBox;
            if (c != null && c.Items != Items) { Items.BeginUpdate(); Items.Clear(); foreach (object o in c.Items) Items.Add(o); Items.EndUpdate(); }
        }
        public void RaiseSelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(sender, e);
            if (SelectedValueChanged != null) SelectedValueChanged(sender, e);
        }
        public override BaseEdit CreateEditor() { return new ComboBoxEdit(); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() { base.Items = new ImageComboBoxItemCollection(); base.Items.CollectionChanged += (s, e) => OnChanged(); }
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public override string GetDisplayText(object value) { ImageComboBoxItem i = Items.GetItem(value); return i != null ? i.Description : base.GetDisplayText(value); }
        public override BaseEdit CreateEditor() { return new ImageComboBoxEdit(); }
    }

    /// <summary>
    /// CreateEditor is inherited here, so an editor created from this item is a ComboBoxEdit in
    /// this stub. DevExpress creates an MRUEdit.
    /// </summary>
    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }
        public bool AllowRemoveMRUItems { get; set; } = true;
    }

    /// <summary>Settings of a look-up editor: the data source and its display/value members.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object _dataSource;
        private string _displayMember = "", _valueMember = "";
        public RepositoryItemLookUpEditBase() { NullText = "[EditValue is null]"; }
        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnChanged(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? ""; OnChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value ?? ""; OnChanged(); } }
        public int DropDownRows { get; set; } = 7;
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool CaseSensitiveSearch { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemLookUpEditBase l = item as RepositoryItemLookUpEditBase;
            if (l != null) { _dataSource = l._dataSource; _displayMember = l._displayMember; _valueMember = l._valueMember; OnChanged(); }
        }
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            IList list = ListHelper.GetList(_dataSource);
            if (list == null) return null;
            PropertyDescriptorCollection props = ListHelper.GetProperties(list);
            foreach (object row in list)
            {
                object v = string.IsNullOrEmpty(_valueMember) ? row : ListHelper.GetValue(row, _valueMember, props);
                if (Equals(v, keyValue)) return row;
            }
            return null;
        }
        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object row = GetDataSourceRowByKeyValue(keyValue);
            if (row == null) return null;
            IList list = ListHelper.GetList(_dataSource);
            string member = string.IsNullOrEmpty(_displayMember) ? _valueMember : _displayMember;
            return string.IsNullOrEmpty(member) ? row : ListHelper.GetValue(row, member, ListHelper.GetProperties(list));
        }
        public override string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            object d = GetDisplayValueByKeyValue(value);
            return d == null ? value.ToString() : d.ToString();
        }
        public string GetDisplayText(int index) { IList l = ListHelper.GetList(_dataSource); return l == null || index < 0 || index >= l.Count ? "" : Convert.ToString(ListHelper.GetValue(l[index], string.IsNullOrEmpty(_displayMember) ? _valueMember : _displayMember, ListHelper.GetProperties(l))); }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public override BaseEdit CreateEditor() { return new LookUpEdit(); }
        public void PopulateColumns()
        {
            Columns.Clear();
            IList list = ListHelper.GetList(DataSource);
            if (list == null) return;
            foreach (PropertyDescriptor p in ListHelper.GetProperties(list)) Columns.Add(new LookUpColumnInfo(p.Name));
        }
        public string OrderBy { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars = ScrollBars.Vertical;
        private bool _wordWrap = true, _acceptsTab;
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public ScrollBars ScrollBars { get { return _scrollBars; } set { _scrollBars = value; OnChanged(); } }
        public bool WordWrap { get { return _wordWrap; } set { _wordWrap = value; OnChanged(); } }
        public bool AcceptsTab { get { return _acceptsTab; } set { _acceptsTab = value; OnChanged(); } }
        public bool AcceptsReturn { get; set; } = true;
        public override BaseEdit CreateEditor() { return new MemoEdit(); }
    }

    /// <summary>
    /// CreateEditor is inherited here, so an editor created from this item is a ButtonEdit in this
    /// stub. DevExpress creates a HyperLinkEdit.
    /// </summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        protected override void AddDefaultButton() { }
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }
        public string Caption { get; set; } = "";
        public bool SingleClick { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal _min, _max, _increment = 1;
        private bool _isFloat = true;
        protected override void AddDefaultButton() { }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal MinValue { get { return _min; } set { _min = value; OnChanged(); } }
        public decimal MaxValue { get { return _max; } set { _max = value; OnChanged(); } }
        public decimal Increment { get { return _increment; } set { _increment = value; OnChanged(); } }
        public bool IsFloatValue { get { return _isFloat; } set { _isFloat = value; OnChanged(); } }
        public override BaseEdit CreateEditor() { return new SpinEdit(); }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "TimeEdit"; } }
        public override BaseEdit CreateEditor() { return new TimeEdit(); }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "DateEdit"; } }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public override BaseEdit CreateEditor() { return new DateEdit(); }
    }

    /// <summary>Check box settings: caption and the values that stand for checked/unchecked/grayed.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "Check";
        private bool _allowGrayed;
        private HorzAlignment _glyphAlignment;
        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public bool AllowGrayed { get { return _allowGrayed; } set { _allowGrayed = value; OnChanged(); } }
        public HorzAlignment GlyphAlignment { get { return _glyphAlignment; } set { _glyphAlignment = value; OnChanged(); } }
        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public event EventHandler CheckedChanged;
        public void RaiseCheckedChanged(object sender, EventArgs e) { if (CheckedChanged != null) CheckedChanged(sender, e); }
        public CheckState GetCheckState(object value)
        {
            if (Equals(value, ValueChecked) || value is bool && (bool)value && ValueChecked is bool) return CheckState.Checked;
            if (Equals(value, ValueUnchecked) || value is bool && !(bool)value) return CheckState.Unchecked;
            if (value is string) { bool b; if (bool.TryParse((string)value, out b)) return b ? CheckState.Checked : CheckState.Unchecked; }
            if (value != null && value != DBNull.Value && ValueChecked is bool) { try { return Convert.ToBoolean(value) ? CheckState.Checked : CheckState.Unchecked; } catch (Exception) { } }
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }
        /// <summary>
        /// An Indeterminate state shows the text "Unchecked" in this stub. DevExpress gives the
        /// grayed state its own display text.
        /// </summary>
        public override string GetDisplayText(object value) { return GetCheckState(value) == CheckState.Checked ? "Checked" : "Unchecked"; }
        public override BaseEdit CreateEditor() { return new CheckEdit(); }
        public override DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo CreateViewInfo() { return new DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo(this); }
        public override object CreatePainter() { return new DevExpress.XtraEditors.Drawing.CheckEditPainter(); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler SelectedIndexChanged;
        public void RaiseSelectedIndexChanged(object sender, EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(sender, e); }
        public override string GetDisplayText(object value) { int i = Items.GetItemIndexByValue(value); return i < 0 ? "" : Items[i].Description; }
        public override BaseEdit CreateEditor() { return new RadioGroup(); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int _min, _max = 100, _step = 10;
        public override string EditorTypeName { get { return "ProgressBarEdit"; } }
        public int Minimum { get { return _min; } set { _min = value; OnChanged(); } }
        public int Maximum { get { return _max; } set { _max = value; OnChanged(); } }
        public int Step { get { return _step; } set { _step = value; OnChanged(); } }
        public bool ShowTitle { get; set; }
        public override BaseEdit CreateEditor() { return new ProgressBarControl(); }
    }

    /// <summary>
    /// Neither EditorTypeName nor CreateEditor is overridden, so in this stub the item reports
    /// "BaseEdit" and creates a TextEdit. DevExpress names and creates a MarqueeProgressBarControl.
    /// </summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        private int _speed = 100;
        private bool _stopped;
        public int MarqueeAnimationSpeed { get { return _speed; } set { _speed = value; OnChanged(); } }
        public bool Stopped { get { return _stopped; } set { _stopped = value; OnChanged(); } }
        public bool ShowTitle { get; set; }
    }

    /// <summary>The repository items a grid or tree holds for its columns.</summary>
    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) List.Add(i); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        /// <summary>Creates, adds and returns a repository item for an editor name such as "CheckEdit".</summary>
        public RepositoryItem Add(string editorName)
        {
            Type t = typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName.Replace("Edit", "") + "Edit")
                  ?? typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName);
            if (t == null && editorName == "ComboBoxEdit") t = typeof(RepositoryItemComboBox);
            if (t == null) throw new ArgumentException("Unknown editor " + editorName);
            RepositoryItem item = (RepositoryItem)Activator.CreateInstance(t);
            Add(item);
            return item;
        }
    }

}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Layout information for painting a check edit.</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) { Item = item; }
        public DevExpress.XtraEditors.Repository.RepositoryItem Item { get; private set; }
        public object EditValue { get; set; }
        public Rectangle Bounds { get; set; }
        public DevExpress.Utils.Drawing.ObjectState State { get; set; }
        /// <summary>
        /// The body is empty in this stub, so Bounds and State keep whatever the caller set. In
        /// DevExpress, CalcViewInfo computes the editor's layout rectangles.
        /// </summary>
        public void CalcViewInfo(Graphics g) { }
    }
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item) : base(item) { }
        public CheckState CheckState { get { return ((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)Item).GetCheckState(EditValue); } }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo viewInfo, DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
        { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; private set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
    }

    /// <summary>Draws a check box with ControlPaint.</summary>
    public class CheckEditPainter
    {
        public void Draw(ControlGraphicsInfoArgs info)
        {
            DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo vi = info.ViewInfo as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
            CheckState state = vi != null ? vi.CheckState : CheckState.Unchecked;
            Rectangle r = info.Bounds.IsEmpty ? info.ViewInfo.Bounds : info.Bounds;
            int size = Math.Min(14, Math.Min(r.Width, r.Height));
            Rectangle box = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size);
            ButtonState bs = state == CheckState.Checked ? ButtonState.Checked : state == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
            if (info.ViewInfo.State == DevExpress.Utils.Drawing.ObjectState.Disabled) bs |= ButtonState.Inactive;
            if (size > 0) ControlPaint.DrawCheckBox(info.Graphics, box, bs | ButtonState.Flat);
        }
    }
}

namespace DevExpress.XtraEditors.Filtering { internal static class FilteringNamespace { } }
namespace DevExpress.Data.Utils { internal static class DataUtilsNamespace { } }
namespace DevExpress.Images { internal static class ImagesNamespace { } }
namespace DevExpress.XtraLayout.Utils { internal static class LayoutUtilsNamespace { } }
namespace DevExpress.XtraLayout { internal static class LayoutNamespace { } }
