// Stand-in for DevExpress.Utils (appearances, image collections, shortcuts, tool tips, menus, drawing),
// DevExpress.LookAndFeel, DevExpress.Skins and DevExpress.UserSkins: plain WinForms-based classes.
// Look-and-feel and skin calls keep their values and change nothing on screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True = 0, False = 1, Default = 2 }
    public enum HorzAlignment { Default = 0, Near = 1, Center = 2, Far = 3 }
    public enum VertAlignment { Default = 0, Top = 1, Center = 2, Bottom = 3 }
    public enum WordWrap { Default = 0, Wrap = 1, NoWrap = 2 }
    public enum Trimming { Default = 0, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None = 0, Numeric = 1, DateTime = 2, Custom = 3 }

    /// <summary>Text layout options of an appearance.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    /// <summary>Which appearance settings are in use.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>Colours, font and text options; raises Changed so an owner control can apply them.</summary>
    public class AppearanceObject
    {
        private Font _font;
        private Color _foreColor = Color.Empty, _backColor = Color.Empty;
        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        public event EventHandler Changed;
        public Font Font { get { return _font; } set { _font = value; Options.UseFont = true; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BackColor { get { return _backColor; } set { _backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        protected void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
        /// <summary>
        /// Only the font and the two colours are copied here, and the Use flags, text options,
        /// BackColor2, BorderColor and Image stay as they were; DevExpress Assign copies the whole
        /// appearance, options included.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            _font = source._font; _foreColor = source._foreColor; _backColor = source._backColor;
            OnChanged();
        }
        /// <summary>Applies the set colours and font to a control.</summary>
        public void ApplyTo(Control control)
        {
            if (control == null) return;
            if (_font != null) control.Font = _font;
            if (!_foreColor.IsEmpty) control.ForeColor = _foreColor;
            if (!_backColor.IsEmpty && _backColor.A == 255) control.BackColor = _backColor;
        }
    }

    [Serializable]
    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>A keyboard shortcut.</summary>
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    /// <summary>The serialized image list of an ImageCollection, as resources hold it.</summary>
    [Serializable]
    public class ImageCollectionStreamer : ISerializable
    {
        private readonly List<Image> _images = new List<Image>();
        public ImageCollectionStreamer() { }
        protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context)
        {
            // Images are kept as a list of PNG byte arrays under "Images".
            try
            {
                byte[][] data = (byte[][])info.GetValue("Images", typeof(byte[][]));
                foreach (byte[] b in data) _images.Add(Image.FromStream(new System.IO.MemoryStream(b)));
            }
            catch (SerializationException) { }
        }
        public IList<Image> Images { get { return _images; } }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            List<byte[]> data = new List<byte[]>();
            foreach (Image i in _images) { var ms = new System.IO.MemoryStream(); i.Save(ms, System.Drawing.Imaging.ImageFormat.Png); data.Add(ms.ToArray()); }
            info.AddValue("Images", data.ToArray());
        }
    }

    /// <summary>A list of images, indexed by position; the WinForms ImageList it fills is available through ImageList.</summary>
    public partial class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageCollectionImages _images = new ImageCollectionImages();
        private ImageCollectionStreamer _stream;
        public ImageCollection() { }
        public ImageCollection(IContainer container) : this() { if (container != null) container.Add(this); }
        public ImageCollectionImages Images { get { return _images; } }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionStreamer ImageStream
        {
            get { return _stream; }
            set { _stream = value; if (value != null) foreach (Image i in value.Images) _images.Add(i); Refill(); }
        }
        public void AddImage(Image image) { _images.Add(image); Refill(); }
        public void AddImage(Image image, string name) { _images.Add(image, name); Refill(); }
        public Image this[int index] { get { return index >= 0 && index < _images.Count ? _images[index] : null; } }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// A WinForms ImageList holding the same images; the one list is refilled when images are
        /// added later (designers give a control the collection before its ImageStream is set).
        /// </summary>
        public ImageList ToImageList()
        {
            if (_list == null) _list = new ImageList { ImageSize = ImageSize, ColorDepth = ColorDepth.Depth32Bit };
            Refill();
            return _list;
        }
    }

    public class ImageCollectionImages : IEnumerable
    {
        private readonly List<Image> _list = new List<Image>();
        private readonly List<string> _names = new List<string>();
        public int Count { get { return _list.Count; } }
        public Image this[int index] { get { return _list[index]; } }
        public Image this[string name] { get { int i = _names.IndexOf(name); return i < 0 ? null : _list[i]; } }
        public void Add(Image image) { Add(image, null); }
        public void Add(Image image, string name) { _list.Add(image); _names.Add(name); }
        public void SetKeyName(int index, string name) { while (_names.Count <= index) { _names.Add(null); _list.Add(null); } _names[index] = name; }
        public string GetName(int index) { return _names[index]; }
        public void Clear() { _list.Clear(); _names.Clear(); }
        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>Tool tip provider: shows the text of the tool tip info that GetActiveObjectInfo returns.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        private static ToolTipController _default;
        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { if (container != null) container.Add(this); }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// AllowHtmlText and CloseOnClick are only kept in this stub, and Appearance is never
        /// applied, so tips show plain text in the standard WinForms style, whereas DevExpress
        /// renders HTML tags when AllowHtmlText is on.
        /// </summary>
        public bool AllowHtmlText { get; set; }
        public int AutoPopDelay { get { return _tip.AutoPopDelay; } set { _tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return _tip.InitialDelay; } set { _tip.InitialDelay = value; } }
        public DefaultBoolean CloseOnClick { get; set; }
        /// <summary>Shows a tool tip with the text at the mouse position.</summary>
        public void ShowHint(string text)
        {
            Form f = Form.ActiveForm;
            if (f == null || string.IsNullOrEmpty(text)) return;
            Point p = f.PointToClient(Control.MousePosition);
            _tip.Show(text, f, p.X + 12, p.Y + 12, 8000);
            _shown.Add(f);
        }
        public void SetToolTip(Control control, string text) { _tip.SetToolTip(control, text); }
        private readonly List<Control> _shown = new List<Control>();
        /// <summary>Asks the handlers for the tool tip of a point in the control and shows it.</summary>
        public void ShowFor(Control control, Point point)
        {
            if (GetActiveObjectInfo == null) return;
            ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, point);
            GetActiveObjectInfo(this, e);
            if (e.Info != null && !string.IsNullOrEmpty(e.Info.Text)) { _tip.Show(e.Info.Text, control, point.X + 12, point.Y + 12, 4000); _shown.Add(control); }
        }
        /// <summary>
        /// Shows tool tips for a control as the mouse moves over its part <paramref name="source"/>: GetActiveObjectInfo
        /// gets the control and the mouse position in the control's coordinates.
        /// </summary>
        public void Attach(Control control, Control source)
        {
            object last = null;
            source.MouseMove += (s, e) =>
            {
                if (GetActiveObjectInfo == null) return;
                Point p = control.PointToClient(source.PointToScreen(e.Location));
                ToolTipControllerGetActiveObjectInfoEventArgs a = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, p);
                GetActiveObjectInfo(this, a);
                object o = a.Info == null ? null : a.Info.Object;
                if (a.Info == null || string.IsNullOrEmpty(a.Info.Text)) { _tip.Hide(source); last = null; }
                else if (!Equals(o, last)) { _tip.Show(a.Info.Text, source, e.X + 12, e.Y + 12, 4000); }
                last = o;
            };
            source.MouseLeave += (s, e) => { _tip.Hide(source); last = null; };
        }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, Point controlMousePosition)
        { SelectedControl = control; SelectedObject = selectedObject; ControlMousePosition = controlMousePosition; }
        public Control SelectedControl { get; private set; }
        public object SelectedObject { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Which parts of a layout are saved.</summary>
    public class OptionsLayoutBase
    {
        public static readonly OptionsLayoutBase FullLayout = new OptionsLayoutBase();
    }

    /// <summary>Display/edit format of a value.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            // A composite format string such as "{0:n2}" is dropped here and the value is written
            // in its general format; DevExpress applies a format string with braces as a composite
            // format.
            if (!string.IsNullOrEmpty(FormatString) && value is IFormattable)
                return ((IFormattable)value).ToString(FormatString.Contains("{") ? null : FormatString, null);
            return value.ToString();
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu item of a DevExpress popup menu; becomes a ToolStripMenuItem.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        public void PerformClick() { if (Click != null) Click(this, EventArgs.Empty); }
        public ToolStripItem ToToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
            item.Click += (s, e) => PerformClick();
            return item;
        }
    }


    public class DXMenuItemCollection : List<DXMenuItem> { }

    /// <summary>A popup menu of DXMenuItems, shown as a ContextMenuStrip.</summary>
    public class DXPopupMenu : DXMenuItem
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        public void ShowPopup(Control control, Point point)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (DXMenuItem i in Items)
            {
                if (i.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                menu.Items.Add(i.ToToolStripItem());
            }
            menu.Show(control, point);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>Wraps a Graphics for custom drawing.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
        public Graphics Graphics { get; private set; }
        /// <summary>
        /// Empty in this stub, which creates no pens or brushes; the DevExpress cache releases the
        /// drawing objects it created when disposed.
        /// </summary>
        public void Dispose() { }
    }
}

namespace DevExpress.LookAndFeel
{

    /// <summary>Skin settings; kept, never applied.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel();
        public static UserLookAndFeel Default { get { return _default; } }
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(string skinName) { SkinName = skinName ?? ""; }
        public void Assign(UserLookAndFeel source) { if (source != null) SkinName = source.SkinName; }
    }

}

namespace DevExpress.Skins
{
    /// <summary>Skin registry; form skins change nothing here.</summary>
    public class SkinManager
    {
        private static readonly SkinManager _default = new SkinManager();
        public static SkinManager Default { get { return _default; } }
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public class BonusSkins
    {
        /// <summary>
        /// Does nothing in this stub, so no extra skins exist; in DevExpress it registers the bonus
        /// skin library so its skin names can be chosen.
        /// </summary>
        public static void Register() { }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum = 0, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound = 0, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None = 0, Ascending, Descending }
    public enum CollectionChangeAction { Add = 1, Remove = 2, Refresh = 3 }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, -1) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
