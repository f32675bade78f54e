// Stand-in for DevExpress.XtraEditors (forms, labels, buttons, panels and the data editors).
// Each control is built on the nearest System.Windows.Forms control: editors host a TextBox, ComboBox,
// CheckBox, NumericUpDown, DateTimePicker or ProgressBar, keep EditValue/Text and raise their change events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor keeps its value in BaseEdit.EditValue and mirrors it into one hosted WinForms
    /// control. ChangeEditValue raises EditValueChanging and EditValueChanged, and ShowValue writes
    /// the value into the control. The control's own change events call ChangeEditValue back with
    /// the Syncing flag set, so neither direction loops. The LookAndFeel objects are never read, so
    /// no skin is painted, unlike DevExpress.
    /// </summary>
    public enum LabelAutoSizeMode { Default = 0, None = 1, Horizontal = 2, Vertical = 3 }
    public enum ImageLocation { Default = 0, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum SplitPanelVisibility { Both = 0, Panel1 = 1, Panel2 = 2 }
    public enum SplitFixedPanel { None = 0, Panel1 = 1, Panel2 = 2 }
    public enum DropDownArrowStyle { Default = 0, Show = 1, Hide = 2, SplitButton = 3 }

    /// <summary>A skinnable form: a plain Form.</summary>
    public class XtraForm : Form
    {
        public XtraForm() { }
        [Browsable(false)] public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A skinnable user control: a plain UserControl.</summary>
    public class XtraUserControl : UserControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public XtraUserControl() { }
        [Browsable(false)] public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Shows a MessageBox and returns the button pressed.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        /// <summary>
        /// The look-and-feel argument is ignored and a plain system message box is shown here.
        /// DevExpress paints the box in the given skin.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    /// <summary>A label (WinForms Label) with an appearance and an auto-size mode.</summary>
    public class LabelControl : Label, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private LabelAutoSizeMode _mode = LabelAutoSizeMode.Default;
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); ApplyAlignment(); };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _mode; }
            // Vertical turns auto-size off here, so the text neither wraps nor grows the label's
            // height. In DevExpress, Vertical keeps the width and grows the height to fit the
            // wrapped text.
            set { _mode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        private void ApplyAlignment()
        {
            HorzAlignment h = Appearance.TextOptions.HAlignment;
            VertAlignment v = Appearance.TextOptions.VAlignment;
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Center ? 1 : v == VertAlignment.Bottom ? 2 : 0;
            ContentAlignment[] all = { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight, ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight, ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight };
            TextAlign = all[row * 3 + col];
        }
        protected override void OnParentChanged(EventArgs e) { ApplyAlignment(); base.OnParentChanged(e); }
    }


    /// <summary>A push button (WinForms Button).</summary>
    public class SimpleButton : Button, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private ImageLocation _imageLocation;
        public SimpleButton() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        public DevExpress.XtraEditors.Controls.BorderStyles ButtonStyle { get; set; }
        private object _imageList;
        private readonly ToolTip _tip = new ToolTip();
        /// <summary>An ImageList or ImageCollection; the button shows the image at ImageIndex.</summary>
        public new object ImageList
        {
            get { return _imageList; }
            set { _imageList = value; int i = base.ImageIndex; base.ImageList = value is ImageCollection ? ((ImageCollection)value).ToImageList() : value as System.Windows.Forms.ImageList; if (i >= 0) base.ImageIndex = i; }
        }
        public SimpleButtonImageOptions ImageOptions { get { return _options ?? (_options = new SimpleButtonImageOptions(this)); } }
        private SimpleButtonImageOptions _options;
        public string ToolTip { get { return _tip.GetToolTip(this); } set { _tip.SetToolTip(this, value); } }
        public string ToolTipTitle { get { return _tip.ToolTipTitle; } set { _tip.ToolTipTitle = value ?? ""; } }
        public new Image Image { get { return base.Image; } set { base.Image = value; if (value != null && _imageLocation == ImageLocation.Default) ImageAlign = ContentAlignment.MiddleLeft; } }
        public ImageLocation ImageLocation
        {
            get { return _imageLocation; }
            set
            {
                _imageLocation = value;
                // Only MiddleCenter, MiddleLeft, MiddleRight, TopCenter and TopLeft move the image
                // here; any other location leaves it where it was. DevExpress places the image at
                // each location.
                switch (value)
                {
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; break;
                    case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.TopLeft: ImageAlign = ContentAlignment.TopLeft; break;
                }
            }
        }
    }

    /// <summary>Image settings of a SimpleButton.</summary>
    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton _button;
        internal SimpleButtonImageOptions(SimpleButton button) { _button = button; }
        public int ImageIndex { get { return _button.ImageIndex; } set { _button.ImageIndex = value; } }
        public object ImageList { get { return _button.ImageList; } set { _button.ImageList = value; } }
        public ImageLocation Location { get { return _button.ImageLocation; } set { _button.ImageLocation = value; } }
        public Image Image { get { return _button.Image; } set { _button.Image = value; } }
    }

    /// <summary>
    /// A button with a drop-down menu: clicking the button raises Click, the arrow opens DropDownControl; with the
    /// arrow hidden (ShowArrowButton false) a click on the button opens it while ActAsDropDown is on.
    /// </summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownButton() { }
        public DevExpress.XtraBars.PopupMenu DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public bool ActAsDropDown { get; set; } = true;
        public bool ShowArrowButton { get { return _showArrow; } set { _showArrow = value; Invalidate(); } }
        private bool _showArrow = true;
        public object MenuManager { get; set; }
        public event EventHandler ArrowButtonClick;
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!_showArrow) return;
            int x = Width - 14, y = Height / 2 - 2;
            pevent.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (OpensDropDown(mevent.X) && mevent.Button == MouseButtons.Left)
            {
                if (ArrowButtonClick != null) ArrowButtonClick(this, EventArgs.Empty);
                if (DropDownControl != null) DropDownControl.ShowPopup(PointToScreen(new Point(0, Height)));
                return;
            }
            base.OnMouseUp(mevent);
        }
        protected override void OnClick(EventArgs e)
        {
            Point p = PointToClient(Control.MousePosition);
            if (OpensDropDown(p.X) && DropDownControl != null) return;
            base.OnClick(e);
        }
        /// <summary>
        /// With the arrow shown, only the rightmost 18 pixels open the drop-down and ActAsDropDown
        /// is not consulted. In DevExpress, ActAsDropDown set to true makes a click anywhere on the
        /// button open it.
        /// </summary>
        private bool OpensDropDown(int x) { return _showArrow ? x >= Width - 18 : ActAsDropDown; }
    }

    /// <summary>A group box with a caption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public GroupControl() { AppearanceCaption.Changed += (s, e) => { if (AppearanceCaption.Font != null) Font = AppearanceCaption.Font; }; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// ShowCaption is only stored here, so the GroupBox keeps drawing its text. DevExpress
        /// hides the caption when this is false.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
    }

    public enum Locations { Default = 0, Left, Top, Right, Bottom }

    /// <summary>A panel.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private BorderStyles _border;
        public PanelControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle
        {
            get { return _border; }
            set { _border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : Panel
    {
        public bool ShowCaption { get; set; }
    }

    /// <summary>Two panels and a splitter (built on SplitContainer); Horizontal means side by side.</summary>
    public class SplitContainerControl : ContainerControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private readonly SplitContainer _split = new SplitContainer();
        private readonly SplitGroupPanel _panel1 = new SplitGroupPanel(), _panel2 = new SplitGroupPanel();
        private SplitPanelVisibility _visibility;
        private int _position = -1;
        private bool _horizontal = true;
        public SplitContainerControl()
        {
            _split.Dock = DockStyle.Fill;
            _panel1.Dock = DockStyle.Fill; _panel2.Dock = DockStyle.Fill;
            _split.Panel1.Controls.Add(_panel1); _split.Panel2.Controls.Add(_panel2);
            Controls.Add(_split);
            _split.SplitterMoved += (s, e) => { _position = FixedPanel == SplitFixedPanel.Panel2 ? Extent - _split.SplitterDistance - _split.SplitterWidth : _split.SplitterDistance; if (SplitterPositionChanged != null) SplitterPositionChanged(this, EventArgs.Empty); };
        }
        public SplitGroupPanel Panel1 { get { return _panel1; } }
        public SplitGroupPanel Panel2 { get { return _panel2; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public event EventHandler SplitterPositionChanged;
        private int Extent { get { return _horizontal ? _split.Width : _split.Height; } }
        public bool Horizontal { get { return _horizontal; } set { _horizontal = value; _split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); } }
        public SplitFixedPanel FixedPanel { get; set; } = SplitFixedPanel.Panel1;
        public bool Collapsed { get { return _split.Panel1Collapsed || _split.Panel2Collapsed; } set { if (value) _split.Panel1Collapsed = true; else ApplyVisibility(); } }
        public int SplitterPosition { get { return _position < 0 ? _split.SplitterDistance : _position; } set { _position = value; ApplyPosition(); } }
        public SplitPanelVisibility PanelVisibility { get { return _visibility; } set { _visibility = value; ApplyVisibility(); } }
        private void ApplyVisibility()
        {
            _split.Panel1Collapsed = _visibility == SplitPanelVisibility.Panel2;
            _split.Panel2Collapsed = _visibility == SplitPanelVisibility.Panel1;
        }
        private void ApplyPosition()
        {
            if (_position < 0) return;
            int d = FixedPanel == SplitFixedPanel.Panel2 ? Extent - _position - _split.SplitterWidth : _position;
            try { if (d > 0 && d < Extent) _split.SplitterDistance = d; } catch (Exception) { }
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); ApplyPosition(); }
    }

    /// <summary>Base of the DevExpress controls with an appearance and a look-and-feel.</summary>
    public class BaseControl : Control, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public BaseControl() { }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public string ToolTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public string ToolTipTitle { get; set; }
        public object MenuManager { get; set; }
    }


    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    /// <summary>
    /// Base of the data editors: keeps EditValue, shows it in a hosted WinForms control (Inner) and raises
    /// EditValueChanging/EditValueChanged and TextChanged when it changes, whether by code or by the user.
    /// </summary>
    public class BaseEdit : BaseControl
    {
        private readonly RepositoryItem _properties;
        private object _editValue;
        protected bool Syncing;
        protected Control Inner;

        public BaseEdit()
        {
            _properties = CreateRepositoryItem();
            _properties.SetOwner(this);
            _properties.Changed += (s, e) => OnPropertiesChanged();
            _properties.Appearance.Changed += (s, e) => { _properties.Appearance.ApplyTo(this); if (Inner != null) _properties.Appearance.ApplyTo(Inner); };
            SetStyle(ControlStyles.Selectable | ControlStyles.ContainerControl, true);
            Size = new Size(100, 20);
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return _properties; } }
        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        /// <summary>Called when a Properties setting changed; editors refresh their hosted control.</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (Inner != null) Inner.Enabled = Enabled;
        }

        public virtual object EditValue
        {
            get { return _editValue; }
            set { ChangeEditValue(value, true); }
        }

        public object OldEditValue { get; private set; }
        public bool IsModified { get; set; }
        /// <summary>
        /// ErrorText is only stored here and shows no error icon. In DevExpress, a non-empty
        /// ErrorText draws an error icon inside the editor.
        /// </summary>
        public string ErrorText { get; set; }
        public BaseEdit Edit { get { return this; } }

        /// <summary>Stores a new value (after EditValueChanging allows it), shows it and raises the change events.</summary>
        protected bool ChangeEditValue(object value, bool updateDisplay)
        {
            if (Equals(_editValue, value) || (_editValue == null && value == DBNull.Value))
            {
                if (updateDisplay) ShowValue();
                return false;
            }
            ChangingEventArgs e = new ChangingEventArgs(_editValue, value);
            OnEditValueChanging(e);
            if (e.Cancel) { ShowValue(); return false; }
            OldEditValue = _editValue;
            _editValue = e.NewValue;
            if (updateDisplay) ShowValue();
            IsModified = true;
            OnEditValueChanged();
            return true;
        }

        /// <summary>Writes the current EditValue into the hosted control.</summary>
        protected void ShowValue()
        {
            if (Syncing) return;
            Syncing = true;
            try { UpdateDisplay(); } finally { Syncing = false; }
        }
        protected virtual void UpdateDisplay() { }

        /// <summary>The text the editor shows for its value.</summary>
        protected virtual string GetDisplayText() { return _properties.GetDisplayText(_editValue); }

        public override string Text
        {
            get { return GetDisplayText() ?? ""; }
            set { EditValue = value; }
        }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            if (EditValueChanging != null) EditValueChanging(this, e);
            _properties.RaiseEditValueChanging(this, e);
        }
        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            _properties.RaiseEditValueChanged(this, EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        public virtual void Reset() { EditValue = null; }
        public virtual void SelectAll() { TextBoxBase t = Inner as TextBoxBase; if (t != null) t.SelectAll(); }
        protected bool Validate() { CancelEventArgs e = new CancelEventArgs(); OnValidating(e); if (!e.Cancel) OnValidated(EventArgs.Empty); return !e.Cancel; }
        public bool ReadOnly { get { return _properties.ReadOnly; } set { _properties.ReadOnly = value; } }

        protected void AddInner(Control inner)
        {
            Inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.KeyDown += (s, e) => { OnKeyDown(e); _properties.RaiseKeyDown(this, e); };
            inner.KeyUp += (s, e) => { OnKeyUp(e); _properties.RaiseKeyUp(this, e); };
            inner.KeyPress += (s, e) => { OnKeyPress(e); _properties.RaiseKeyPress(this, e); };
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
            Controls.Add(inner);
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (Inner != null && !Inner.Focused && Inner.CanFocus) Inner.Focus(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); if (Inner != null) Inner.Enabled = Enabled; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (Inner != null) Inner.Font = Font; }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (Inner != null) Inner.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); if (Inner != null) Inner.ForeColor = ForeColor; }
    }

    /// <summary>A single-line text editor on a TextBox; EditValue follows the typed text.</summary>
    public class TextEdit : BaseEdit
    {
        protected TextBoxBase Box;
        public TextEdit()
        {
            Control c = CreateInnerControl();
            Box = c as TextBoxBase;
            AddInner(c);
            if (Box != null) Box.TextChanged += (s, e) => { if (!Syncing) { Syncing = true; try { ChangeEditValue(Box.Text, false); } finally { Syncing = false; } } };
            OnPropertiesChanged();
        }
        protected virtual Control CreateInnerControl() { return new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle }; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        public override string EditorTypeName { get { return "TextEdit"; } }
        protected override void UpdateDisplay() { if (Box != null) Box.Text = base.GetDisplayText(); }
        protected override string GetDisplayText() { if (Box != null && Box.Focused) return Box.Text; return base.GetDisplayText(); }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox t = Box as TextBox;
            if (Box != null) Box.ReadOnly = Properties.ReadOnly;
            if (t != null)
            {
                // A MaxLength of 0 or a PasswordChar of '\0' leaves the earlier limit or mask
                // character in place here. In DevExpress those values remove the limit or the
                // masking.
                if (Properties.MaxLength > 0) t.MaxLength = Properties.MaxLength;
                t.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
                if (Properties.PasswordChar != '\0') t.PasswordChar = Properties.PasswordChar;
                t.CharacterCasing = Properties.CharacterCasing;
                HorzAlignment h = Properties.Appearance.TextOptions.HAlignment;
                t.TextAlign = h == HorzAlignment.Far ? HorizontalAlignment.Right : h == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
        }
        public string SelectedText { get { return Box != null ? Box.SelectedText : ""; } set { if (Box != null) Box.SelectedText = value; } }
        public int SelectionStart { get { return Box != null ? Box.SelectionStart : 0; } set { if (Box != null) Box.SelectionStart = value; } }
        public int SelectionLength { get { return Box != null ? Box.SelectionLength : 0; } set { if (Box != null) Box.SelectionLength = value; } }
        public void Select(int start, int length) { if (Box != null) Box.Select(start, length); }
        public void DeselectAll() { if (Box != null) Box.DeselectAll(); }
        public void ScrollToCaret() { if (Box != null) Box.ScrollToCaret(); }
        public void Paste() { if (Box != null) Box.Paste(); }
    }

    /// <summary>A text editor with buttons (Properties.Buttons) that raise ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        public ButtonEdit()
        {
            Controls.Add(_buttons);
            _buttons.SendToBack();
            Properties.Buttons.CollectionChanged += (s, e) => BuildButtons();
            BuildButtons();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Whether a button of this kind is drawn by the hosted control itself (a combo box's arrow).</summary>
        protected virtual bool IsBuiltIn(EditorButton button) { return false; }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Box != null)
            {
                Box.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
                if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) Box.ReadOnly = true;
            }
            if (_buttons != null) BuildButtons();
        }

        private void BuildButtons()
        {
            if (_buttons == null) return;
            _buttons.Controls.Clear();
            bool fill = Inner != null && !Inner.Visible;
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible || IsBuiltIn(b)) continue;
                EditorButton eb = b;
                Button btn = new Button { Margin = Padding.Empty, Padding = Padding.Empty, Font = new Font(SystemFonts.DefaultFont.FontFamily, 7f), Height = Math.Max(18, Height), Width = b.Width > 0 ? b.Width : (b.Image != null ? 24 : (string.IsNullOrEmpty(b.Caption) ? 20 : 60)), Enabled = b.Enabled, Tag = b, FlatStyle = FlatStyle.Standard };
                if (b.Image != null) btn.Image = b.Image;
                btn.Text = !string.IsNullOrEmpty(b.Caption) ? b.Caption : (b.Image == null ? PredefinedText(b.Kind) : "");
                if (!string.IsNullOrEmpty(b.ToolTip)) new ToolTip().SetToolTip(btn, b.ToolTip);
                btn.Click += (s, e) => PerformClick(eb);
                _buttons.Controls.Add(btn);
            }
            if (fill) { _buttons.Dock = DockStyle.Fill; } else _buttons.Dock = DockStyle.Right;
        }
        private static string PredefinedText(ButtonPredefines kind)
        {
            switch (kind)
            {
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Up: return "^";
                case ButtonPredefines.Down: case ButtonPredefines.DownArrow: case ButtonPredefines.Combo: case ButtonPredefines.DropDown: return "v";
                case ButtonPredefines.Delete: case ButtonPredefines.Close: return "x";
                case ButtonPredefines.OK: return "OK";
                default: return "...";
            }
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (_buttons != null) foreach (Control c in _buttons.Controls) c.Height = Math.Max(18, Height); }

        /// <summary>Raises ButtonPressed and ButtonClick (here and on Properties) for a button.</summary>
        public void PerformClick(EditorButton button)
        {
            if (!Enabled) return;
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            // ButtonPressed is raised here only on the click, together with ButtonClick.
            // DevExpress raises it when the mouse goes down on the button.
            if (ButtonPressed != null) ButtonPressed(this, e);
            Properties.RaiseButtonPressed(this, e);
            if (ButtonClick != null) ButtonClick(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    /// <summary>Base of the editors with a drop-down.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        /// <summary>
        /// Only a hosted ComboBox opens here, so DateEdit, which hosts a DateTimePicker, does
        /// nothing on ShowPopup. DevExpress opens its calendar.
        /// </summary>
        public virtual void ShowPopup() { ComboBox c = Inner as ComboBox; if (c != null) c.DroppedDown = true; }
        protected override bool IsBuiltIn(EditorButton button)
        {
            return button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown;
        }
        protected void RaisePopup() { if (Popup != null) Popup(this, EventArgs.Empty); }
        protected bool RaiseQueryPopUp() { CancelEventArgs e = new CancelEventArgs(); if (QueryPopUp != null) QueryPopUp(this, e); return !e.Cancel; }
        protected void RaiseCloseUp(object value)
        {
            CloseUpEventArgs e = new CloseUpEventArgs(value);
            if (CloseUp != null) CloseUp(this, e);
            ((RepositoryItemPopupBase)Properties).RaiseCloseUp(this, e);
        }
        protected override Control CreateInnerControl()
        {
            ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false };
            c.DropDown += (s, e) => { if (!RaiseQueryPopUp()) BeginInvoke((MethodInvoker)(() => c.DroppedDown = false)); else RaisePopup(); };
            c.DropDownClosed += (s, e) => { RaiseCloseUp(EditValue); ((RepositoryItemPopupBase)Properties).RaiseClosed(this, new ClosedEventArgs(PopupCloseMode.Normal)); };
            return c;
        }
        protected ComboBox Combo { get { return Inner as ComboBox; } }
    }

    /// <summary>A combo box editor (ComboBox) listing Properties.Items; EditValue is the chosen item or the typed text.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit()
        {
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (Syncing) return;
                Syncing = true;
                try { ChangeEditValue(Combo.SelectedItem, false); } finally { Syncing = false; }
                if (Combo.SelectedIndex != _lastIndex) OnSelectedIndexChanged(EventArgs.Empty);
            };
            Combo.TextChanged += (s, e) =>
            {
                if (Syncing || Combo.DropDownStyle == ComboBoxStyle.DropDownList || Combo.SelectedIndex >= 0 && Equals(Combo.Text, Combo.GetItemText(Combo.SelectedItem))) return;
                Syncing = true;
                try { ChangeEditValue(Combo.Text, false); } finally { Syncing = false; }
            };
            Properties.Items.CollectionChanged += (s, e) => FillItems();
            // The combo's own drop-down button stays Buttons[0]: a button added in code comes after it.
            Properties.Buttons.AutoDefault = null;
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        private int _lastIndex = -1;
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (Combo != null && Combo.SelectedIndex != _lastIndex) OnSelectedIndexChanged(EventArgs.Empty);
        }
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (Combo != null) _lastIndex = Combo.SelectedIndex;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
            if (SelectedValueChanged != null) SelectedValueChanged(this, e);
            Properties.RaiseSelectedIndexChanged(this, e);
        }
        protected virtual IList DisplayItems { get { return Properties.Items; } }
        protected void FillItems()
        {
            if (Combo == null) return;
            Syncing = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                foreach (object o in DisplayItems) Combo.Items.Add(o ?? "");
                Combo.EndUpdate();
            }
            finally { Syncing = false; }
            ShowValue();
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Combo == null) return;
            ComboBoxStyle style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (Combo.DropDownStyle != style) { Combo.DropDownStyle = style; ShowValue(); }
            Combo.Enabled = Enabled && !Properties.ReadOnly;
            if (Properties.DropDownRows > 0) Combo.MaxDropDownItems = Properties.DropDownRows;
            Combo.Sorted = Properties.Sorted;
        }
        protected override void UpdateDisplay()
        {
            if (Combo == null) return;
            int index = IndexOfValue(EditValue);
            if (index >= 0) Combo.SelectedIndex = index;
            else
            {
                Combo.SelectedIndex = -1;
                if (Combo.DropDownStyle != ComboBoxStyle.DropDownList) Combo.Text = EditValue == null || EditValue == DBNull.Value ? "" : Properties.GetDisplayText(EditValue);
            }
        }
        protected virtual int IndexOfValue(object value)
        {
            if (value == null || value == DBNull.Value) return -1;
            for (int i = 0; i < Combo.Items.Count; i++) if (Equals(Combo.Items[i], value)) return i;
            return -1;
        }
        protected override string GetDisplayText()
        {
            if (Combo != null && Combo.DropDownStyle != ComboBoxStyle.DropDownList && Combo.Focused) return Combo.Text;
            return base.GetDisplayText();
        }
        public int SelectedIndex
        {
            get { return Combo.SelectedIndex; }
            set { if (value >= -1 && value < Combo.Items.Count) EditValue = value < 0 ? null : Combo.Items[value]; }
        }
        public object SelectedItem { get { return Combo.SelectedItem ?? EditValue; } set { EditValue = value; } }
        public new string SelectedText { get { return Combo.SelectedText; } set { Combo.SelectedText = value; } }
        public new int SelectionStart { get { return Combo.SelectionStart; } set { Combo.SelectionStart = value; } }
        public new int SelectionLength { get { return Combo.SelectionLength; } set { Combo.SelectionLength = value; } }
    }

    /// <summary>A combo of image items: EditValue is the chosen item's Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        /// <summary>
        /// The items are listed as text only and their images are not drawn here. DevExpress draws
        /// each item's image in the list and the edit box.
        /// </summary>
        protected override IList DisplayItems { get { return Properties.Items; } }
        public override object EditValue
        {
            get { ImageComboBoxItem i = base.EditValue as ImageComboBoxItem; return i != null ? i.Value : base.EditValue; }
            set { ImageComboBoxItem i = Properties.Items.GetItem(value); ChangeEditValue(i != null ? (object)i : value, true); }
        }
        protected override string GetDisplayText() { ImageComboBoxItem i = base.EditValue as ImageComboBoxItem; return i != null ? i.Description : base.GetDisplayText(); }
    }

    /// <summary>An editor with a most-recently-used list.</summary>
    public class MRUEdit : ComboBoxEdit
    {
        /// <summary>
        /// No most-recently-used behaviour is added here: entered values are never put into Items.
        /// DevExpress MRUEdit adds new entries to its list.
        /// </summary>
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMRUEdit(); }
        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }
    }

    /// <summary>
    /// A look-up editor: lists the rows of Properties.DataSource by DisplayMember; EditValue is the chosen row's
    /// ValueMember value (or the row itself without a ValueMember).
    /// </summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        private List<object> _rows = new List<object>();
        private PropertyDescriptorCollection _props;
        private IBindingList _bound;
        public LookUpEditBase()
        {
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (Syncing) return;
                Syncing = true;
                try { ChangeEditValue(Combo.SelectedIndex < 0 ? null : ValueOf(_rows[Combo.SelectedIndex]), false); } finally { Syncing = false; }
            };
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }
        private object _lastSource;
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Combo == null || _rows == null) return;
            Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && Properties.DataSource == null ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Combo.Enabled = Enabled && !Properties.ReadOnly;
            Fill();
        }
        /// <summary>Reads the rows of the data source into the list.</summary>
        protected void Fill()
        {
            object source = Properties.DataSource;
            if (!ReferenceEquals(source, _lastSource))
            {
                if (_bound != null) _bound.ListChanged -= OnListChanged;
                _lastSource = source;
                IList list = ListHelper.GetList(source);
                _bound = list as IBindingList;
                if (_bound != null) _bound.ListChanged += OnListChanged;
            }
            IList rows = ListHelper.GetList(source);
            _props = rows == null ? null : ListHelper.GetProperties(rows);
            _rows = new List<object>();
            if (rows != null) foreach (object o in rows) _rows.Add(o);
            Syncing = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                // Each row shows as one line of its DisplayMember text here. The DevExpress
                // LookUpEdit drop-down lists the rows in columns with headers.
                foreach (object r in _rows) Combo.Items.Add(DisplayOf(r));
                Combo.EndUpdate();
            }
            finally { Syncing = false; }
            ShowValue();
        }
        private void OnListChanged(object sender, ListChangedEventArgs e) { Fill(); }
        private object Field(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            return ListHelper.GetValue(row, member, _props);
        }
        protected object ValueOf(object row) { return Field(row, Properties.ValueMember); }
        protected string DisplayOf(object row)
        {
            string member = string.IsNullOrEmpty(Properties.DisplayMember) ? Properties.ValueMember : Properties.DisplayMember;
            object v = Field(row, member);
            return v == null || v == DBNull.Value ? "" : v.ToString();
        }
        protected int IndexOfValue(object value)
        {
            if (value == null || value == DBNull.Value) return -1;
            for (int i = 0; i < _rows.Count; i++)
            {
                object v = ValueOf(_rows[i]);
                if (Equals(v, value) || v != null && value != null && v.ToString() == value.ToString() && v.GetType() != value.GetType()) return i;
            }
            return -1;
        }
        protected override void UpdateDisplay()
        {
            if (Combo == null) return;
            int i = IndexOfValue(EditValue);
            Combo.SelectedIndex = i < Combo.Items.Count ? i : -1;
            if (i < 0 && Combo.DropDownStyle != ComboBoxStyle.DropDownList) Combo.Text = EditValue == null ? "" : EditValue.ToString();
        }
        protected override string GetDisplayText()
        {
            int i = IndexOfValue(EditValue);
            if (i >= 0) return DisplayOf(_rows[i]);
            // A NullText of "[EditValue is null]" gives empty text here. DevExpress shows that
            // text as it is in an empty LookUpEdit.
            if (EditValue == null || EditValue == DBNull.Value) return Properties.NullText == "[EditValue is null]" ? "" : Properties.NullText ?? "";
            return EditValue.ToString();
        }
        /// <summary>The data source row of the current value.</summary>
        public object GetSelectedDataRow() { int i = IndexOfValue(EditValue); return i < 0 ? null : _rows[i]; }
        public object GetColumnValue(string fieldName) { object r = GetSelectedDataRow(); return r == null ? null : Field(r, fieldName); }
        public object GetColumnValue(LookUpColumnInfo column) { return GetColumnValue(column.FieldName); }
        internal object RowByValue(object value) { int i = IndexOfValue(value); return i < 0 ? null : _rows[i]; }
        public int ItemIndex { get { return IndexOfValue(EditValue); } set { EditValue = value >= 0 && value < _rows.Count ? ValueOf(_rows[value]) : null; } }
        public new string SelectedText { get { return Combo.DropDownStyle == ComboBoxStyle.DropDownList ? Text : Combo.SelectedText; } set { if (Combo.DropDownStyle == ComboBoxStyle.DropDownList) EditValue = value; else Combo.SelectedText = value; } }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        public override string EditorTypeName { get { return "LookUpEdit"; } }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        protected override Control CreateInnerControl() { return new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, WordWrap = true, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle }; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public bool UseOptimizedRendering { get; set; }
        public string[] Lines { get { return ((TextBox)Box).Lines; } set { EditValue = string.Join(Environment.NewLine, value ?? new string[0]); } }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox t = Box as TextBox;
            if (t != null) { t.ScrollBars = Properties.ScrollBars; t.WordWrap = Properties.WordWrap; t.AcceptsTab = Properties.AcceptsTab; }
        }
    }

    /// <summary>A hyperlink shown as blue underlined text; clicking opens it.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            Box.ForeColor = Color.Blue;
            Box.Font = new Font(Box.Font, FontStyle.Underline);
            Box.Cursor = Cursors.Hand;
            Box.ReadOnly = true;
            Box.Click += (s, e) => ShowBrowser();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }
        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }
        public event OpenLinkEventHandler OpenLink;
        public void ShowBrowser()
        {
            OpenLinkEventArgs e = new OpenLinkEventArgs(EditValue);
            if (OpenLink != null) OpenLink(this, e);
            if (!e.Handled && e.EditValue != null) { try { System.Diagnostics.Process.Start(e.EditValue.ToString()); } catch (Exception) { } }
        }
        protected override string GetDisplayText() { return string.IsNullOrEmpty(Properties.Caption) ? base.GetDisplayText() : Properties.Caption; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>A numeric editor on a NumericUpDown; EditValue is a decimal.</summary>
    public class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown _num = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
        public SpinEdit()
        {
            AddInner(_num);
            base.EditValue = 0m;
            _num.ValueChanged += (s, e) => { if (!Syncing) { Syncing = true; try { ChangeEditValue(_num.Value, false); } finally { Syncing = false; } } };
            _num.Value = 0;
            OnPropertiesChanged();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal Value { get { return Convert.ToDecimal(EditValue ?? 0m); } set { EditValue = value; } }
        public event EventHandler ValueChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); }
        public override object EditValue
        {
            get { return base.EditValue; }
            set { decimal d; ChangeEditValue(value == null || value == DBNull.Value ? (object)null : decimal.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : value, true); }
        }
        protected override void UpdateDisplay()
        {
            decimal d = 0; try { d = Convert.ToDecimal(base.EditValue ?? 0m); } catch (Exception) { }
            _num.Value = Math.Max(_num.Minimum, Math.Min(_num.Maximum, d));
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_num == null) return;
            RepositoryItemSpinEdit p = Properties;
            bool limited = p.MinValue != 0 || p.MaxValue != 0;
            _num.Minimum = limited ? p.MinValue : decimal.MinValue;
            _num.Maximum = limited ? p.MaxValue : decimal.MaxValue;
            _num.DecimalPlaces = p.IsFloatValue ? 2 : 0;
            _num.Increment = p.Increment;
            _num.ReadOnly = p.ReadOnly;
        }
    }

    /// <summary>A date editor on a DateTimePicker; EditValue is a DateTime or null.</summary>
    public class DateEdit : PopupBaseEdit
    {
        private DateTimePicker _picker;
        protected override Control CreateInnerControl()
        {
            // An empty value shows here as the picker's unticked check box next to a date. An
            // empty DevExpress DateEdit shows a blank box or its NullText.
            _picker = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
            _picker.ValueChanged += (s, e) => { if (!Syncing) { Syncing = true; try { ChangeEditValue(_picker.Checked ? (object)_picker.Value : null, false); } finally { Syncing = false; } } };
            return _picker;
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        public override string EditorTypeName { get { return "DateEdit"; } }
        protected override bool IsBuiltIn(EditorButton button) { return true; }
        public DateTime DateTime { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }
        protected override void UpdateDisplay()
        {
            if (_picker == null) return;
            object v = EditValue;
            if (v is DateTime && (DateTime)v >= _picker.MinDate && (DateTime)v <= _picker.MaxDate) { _picker.Value = (DateTime)v; _picker.Checked = true; }
            else _picker.Checked = false;
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_picker == null) return;
            string mask = Properties.Mask.EditMask;
            // One-character masks and format strings such as "d" or "D" are not applied here, so
            // the short date format stays. DevExpress treats them as standard .NET date formats.
            if (!string.IsNullOrEmpty(mask) && mask.Length > 1) { _picker.Format = DateTimePickerFormat.Custom; _picker.CustomFormat = mask; }
            else if (!string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) && Properties.DisplayFormat.FormatString.Length > 1) { _picker.Format = DateTimePickerFormat.Custom; _picker.CustomFormat = Properties.DisplayFormat.FormatString; }
        }
    }

    /// <summary>A check box (CheckBox); EditValue is Checked (or ValueChecked/ValueUnchecked).</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _box = new CheckBox();
        public CheckEdit()
        {
            AddInner(_box);
            base.EditValue = false;
            _box.CheckStateChanged += (s, e) =>
            {
                if (Syncing) return;
                if (Properties.ReadOnly) { ShowValue(); return; }
                Syncing = true;
                try { ChangeEditValue(ValueFor(_box.CheckState), false); } finally { Syncing = false; }
            };
            OnPropertiesChanged();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        public override string EditorTypeName { get { return "CheckEdit"; } }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        private object ValueFor(CheckState state)
        {
            if (state == CheckState.Checked) return Properties.ValueChecked;
            if (state == CheckState.Unchecked) return Properties.ValueUnchecked;
            return Properties.ValueGrayed;
        }
        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = ValueFor(value); }
        }
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        protected override void UpdateDisplay() { _box.CheckState = CheckState; }
        protected override string GetDisplayText() { return Properties.Caption; }
        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this, EventArgs.Empty);
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            _box.Text = Properties.Caption;
            _box.ThreeState = Properties.AllowGrayed;
            _box.CheckAlign = Properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            _box.TextAlign = ContentAlignment.MiddleLeft;
            if (Properties.Appearance.Font != null) _box.Font = Properties.Appearance.Font;
            if (!Properties.Appearance.ForeColor.IsEmpty) _box.ForeColor = Properties.Appearance.ForeColor;
        }
    }

    /// <summary>A group of radio buttons (Properties.Items); EditValue is the Value of the checked item.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { AutoScroll = true };
        private int _selectedIndex = -1;
        public RadioGroup()
        {
            AddInner(_panel);
            Properties.Items.CollectionChanged += (s, e) => Build();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public event EventHandler SelectedIndexChanged;
        private void Build()
        {
            _panel.Controls.Clear();
            // Any Columns value other than 1 only switches to a left-to-right flow that wraps at
            // the panel's width. DevExpress lays the items out in the given number of columns.
            _panel.FlowDirection = Properties.Columns == 1 ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                RadioButton rb = new RadioButton { Text = Properties.Items[i].Description, AutoSize = true, Enabled = Properties.Items[i].Enabled };
                rb.CheckedChanged += (s, e) => { if (!Syncing && rb.Checked) SelectedIndex = index; };
                _panel.Controls.Add(rb);
            }
            ShowValue();
        }
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                int old = _selectedIndex;
                _selectedIndex = value >= 0 && value < Properties.Items.Count ? value : -1;
                EditValue = _selectedIndex >= 0 ? Properties.Items[_selectedIndex].Value : null;
                if (old != _selectedIndex) OnSelectedIndexChanged();
            }
        }
        private void OnSelectedIndexChanged() { if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty); Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty); }
        /// <summary>The chosen item while it still holds the value (items may share one), else the first item that does.</summary>
        private int IndexOf(object value)
        {
            if (_selectedIndex >= 0 && _selectedIndex < Properties.Items.Count && Equals(Properties.Items[_selectedIndex].Value, value)) return _selectedIndex;
            return Properties.Items.GetItemIndexByValue(value);
        }
        protected override void OnEditValueChanged()
        {
            int old = _selectedIndex;
            _selectedIndex = IndexOf(EditValue);
            base.OnEditValueChanged();
            if (old != _selectedIndex) OnSelectedIndexChanged();
        }
        protected override void UpdateDisplay()
        {
            int i = IndexOf(EditValue);
            for (int k = 0; k < _panel.Controls.Count; k++) ((RadioButton)_panel.Controls[k]).Checked = k == i;
        }
        protected override string GetDisplayText() { return _selectedIndex >= 0 && _selectedIndex < Properties.Items.Count ? Properties.Items[_selectedIndex].Description : ""; }
    }

    /// <summary>A progress bar (ProgressBar); Position is the value.</summary>
    public class ProgressBarControl : BaseEdit
    {
        protected readonly ProgressBar Bar = new ProgressBar();
        public ProgressBarControl() { AddInner(Bar); OnPropertiesChanged(); base.EditValue = 0; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }
        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }
        public override string EditorTypeName { get { return "ProgressBarEdit"; } }
        public int Position { get { return Convert.ToInt32(EditValue ?? 0); } set { EditValue = value; } }
        public void Increment(int value) { Position = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, Position + value)); }
        protected override void UpdateDisplay()
        {
            int v = 0; try { v = Convert.ToInt32(EditValue ?? 0); } catch (Exception) { }
            Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, v));
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Bar == null || Properties.Maximum < Properties.Minimum) return;
            Bar.Minimum = Properties.Minimum; Bar.Maximum = Properties.Maximum; Bar.Step = Properties.Step;
        }
    }

    /// <summary>A marquee (busy) progress bar.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly ProgressBar _bar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 100 };
        public MarqueeProgressBarControl() { AddInner(_bar); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMarqueeProgressBar(); }
        public new RepositoryItemMarqueeProgressBar Properties { get { return (RepositoryItemMarqueeProgressBar)base.Properties; } }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_bar != null) _bar.MarqueeAnimationSpeed = Properties.Stopped ? 0 : Math.Max(1, Properties.MarqueeAnimationSpeed);
        }
    }

    /// <summary>A list box (ListBox) over DataSource or Items.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public ListBoxControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); IntegralHeight = false; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool HotTrackItems { get; set; }
        /// <summary>
        /// SortOrder and HotTrackItems are only stored here: items are neither sorted nor
        /// highlighted under the mouse. DevExpress does both when these are set.
        /// </summary>
        public bool SortOrder { get; set; }
    }

    /// <summary>A list box with check boxes (CheckedListBox).</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public CheckedListBoxControl()
        {
            CheckOnClick = true; IntegralHeight = false;
            Items = new CheckedListBoxItemCollection(this);
            base.ItemCheck += (s, e) =>
            {
                CheckedListBoxItem item = e.Index >= 0 && e.Index < base.Items.Count ? base.Items[e.Index] as CheckedListBoxItem : null;
                if (item != null && !item.Enabled) { e.NewValue = e.CurrentValue; return; }
                if (item != null) item.CheckState = e.NewValue;
                if (ItemCheck != null) ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue));
            };
        }
        public new CheckedListBoxItemCollection Items { get; private set; }
        internal ObjectCollection BaseItems { get { return base.Items; } }
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public bool HotTrackItems { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>An item of a checked list box: a value, its text and its check state.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) : this(value, Convert.ToString(value), CheckState.Unchecked, true) { }
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) { Value = value; Description = description; CheckState = checkState; Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }

    public class CheckedListBoxItemCollection : IEnumerable
    {
        private readonly CheckedListBoxControl _owner;
        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { _owner = owner; }
        public int Count { get { return _owner.BaseItems.Count; } }
        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)_owner.BaseItems[index]; } }
        public int Add(CheckedListBoxItem item) { int i = _owner.BaseItems.Add(item); _owner.SetItemCheckState(i, item.CheckState); return i; }
        public int Add(object value) { return Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public int Add(object value, string description, CheckState checkState, bool enabled) { return Add(new CheckedListBoxItem(value, description, checkState, enabled)); }
        public int Add(object value, bool isChecked) { return Add(new CheckedListBoxItem(value, Convert.ToString(value), isChecked ? CheckState.Checked : CheckState.Unchecked, true)); }
        public void AddRange(CheckedListBoxItem[] items) { foreach (CheckedListBoxItem i in items) Add(i); }
        public void Remove(CheckedListBoxItem item) { _owner.BaseItems.Remove(item); }
        public void Clear() { _owner.BaseItems.Clear(); }
        public IEnumerator GetEnumerator() { return _owner.BaseItems.GetEnumerator(); }
    }

    /// <summary>A time editor (DateTimePicker showing the time); Time is the value.</summary>
    public class TimeEdit : PopupBaseEdit
    {
        private DateTimePicker _picker;
        protected override Control CreateInnerControl()
        {
            _picker = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true };
            _picker.ValueChanged += (s, e) => { if (!Syncing) { Syncing = true; try { ChangeEditValue(_picker.Value, false); } finally { Syncing = false; } } };
            return _picker;
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }
        public override string EditorTypeName { get { return "TimeEdit"; } }
        protected override bool IsBuiltIn(EditorButton button) { return true; }
        public DateTime Time { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }
        protected override void UpdateDisplay()
        {
            if (_picker != null && EditValue is DateTime && (DateTime)EditValue >= _picker.MinDate && (DateTime)EditValue <= _picker.MaxDate) _picker.Value = (DateTime)EditValue;
        }
    }

    /// <summary>Reads rows and fields of a data source (DataTable, DataView, DataSet, IListSource, IList).</summary>
    internal static class ListHelper
    {
        public static IList GetList(object source) { return GetList(source, null); }
        public static IList GetList(object source, string dataMember)
        {
            if (source == null) return null;
            if (source is System.Data.DataSet && !string.IsNullOrEmpty(dataMember)) return ((System.Data.DataSet)source).Tables[dataMember].DefaultView;
            if (source is System.Data.DataSet) { System.Data.DataSet ds = (System.Data.DataSet)source; return ds.Tables.Count > 0 ? ds.Tables[0].DefaultView : null; }
            if (source is IListSource) return ((IListSource)source).GetList();
            if (source is IList) return (IList)source;
            if (source is IEnumerable) { ArrayList l = new ArrayList(); foreach (object o in (IEnumerable)source) l.Add(o); return l; }
            return null;
        }
        public static PropertyDescriptorCollection GetProperties(IList list)
        {
            try { return ListBindingHelper.GetListItemProperties(list); } catch (Exception) { return PropertyDescriptorCollection.Empty; }
        }
        public static object GetValue(object row, string field, PropertyDescriptorCollection props)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            System.Data.DataRowView drv = row as System.Data.DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            System.Data.DataRow dr = row as System.Data.DataRow;
            if (dr != null) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            PropertyDescriptor p = props != null ? props.Find(field, true) : null;
            if (p == null || !p.ComponentType.IsInstanceOfType(row)) p = TypeDescriptor.GetProperties(row).Find(field, true);
            return p == null ? null : p.GetValue(row);
        }
        public static void SetValue(object row, string field, object value, PropertyDescriptorCollection props)
        {
            System.Data.DataRowView drv = row as System.Data.DataRowView;
            if (drv != null) { drv.Row[field] = value ?? DBNull.Value; return; }
            System.Data.DataRow dr = row as System.Data.DataRow;
            if (dr != null) { dr[field] = value ?? DBNull.Value; return; }
            PropertyDescriptor p = props != null ? props.Find(field, true) : null;
            if (p == null || !p.ComponentType.IsInstanceOfType(row)) p = TypeDescriptor.GetProperties(row).Find(field, true);
            if (p != null && !p.IsReadOnly)
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (value != null && value != DBNull.Value && !t.IsInstanceOfType(value)) { try { value = Convert.ChangeType(value, t); } catch (Exception) { } }
                p.SetValue(row, value == DBNull.Value ? null : value);
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None = 0, Default = 1, Information = 2, Warning = 3, Critical = 4, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>An error provider (WinForms ErrorProvider) that remembers which controls have errors.</summary>
    public class DXErrorProvider : Component
    {
        private readonly ErrorProvider _provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : this() { if (container != null) container.Add(this); }
        public DXErrorProvider(ContainerControl parent) : this() { ContainerControl = parent; }
        public ContainerControl ContainerControl { get { return _provider.ContainerControl; } set { _provider.ContainerControl = value; } }
        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText)) _errors.Remove(control); else _errors[control] = errorText;
            // The ErrorType argument is ignored, so every error shows the same WinForms icon.
            // DevExpress picks the icon by type, such as warning or information.
            _provider.SetError(control, errorText ?? "");
        }
        public bool HasErrors { get { return _errors.Count > 0; } }
    }
}
