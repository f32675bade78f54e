// Stand-in for DevExpress.XtraBars (bar manager, bars, items, popup menus), XtraBars.Ribbon (the names the
// repo uses), XtraBars.Docking and XtraBars.Docking2010. Bars become ToolStrips placed in their
// BarDockControls; items become ToolStrip items that raise ItemClick (sender: the BarManager); popup menus
// become ContextMenuStrips; dock panels are captioned panels docked in the form, a tabbed document in what the
// docked panels leave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None = 0, Left, Top, Right, Bottom, Standalone }
    public enum BarItemPaintStyle { Standard = 0, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always = 0, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default = 0, Check, DropDown, CheckDropDown }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, KeyTip = 8, Width = 16 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
        public Keys Key { get; private set; }
    }

    public class BarItemImageOptions
    {
        internal BarItem Owner;
        private int _imageIndex = -1;
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; Owner?.Update(); } }
        public int DisabledImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public Image Image { get { return Owner?.Glyph; } set { if (Owner != null) Owner.Glyph = value; } }
    }

    /// <summary>A bar item; every place it shows in (ToolStrip item) follows its caption, image, state.</summary>
    public class BarItem : Component
    {
        private string _caption = "";
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private Image _glyph;
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();
        public BarItem() { ImageOptions = new BarItemImageOptions { Owner = this }; }
        public BarManager Manager { get; set; }
        public string Caption { get { return _caption; } set { _caption = value ?? ""; Update(); } }
        public string Name { get; set; } = "";
        public int Id { get; set; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; Update(); } }
        public Image Glyph { get { return _glyph; } set { _glyph = value; Update(); } }
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }
        public int LargeImageIndex { get; set; } = -1;
        public int ImageIndexDisabled { get { return ImageOptions.DisabledImageIndex; } set { ImageOptions.DisabledImageIndex = value; } }
        public BarItemImageOptions ImageOptions { get; private set; }
        public string Hint { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int Width { get; set; }
        public bool AllowHtmlText { get; set; }
        public event ItemClickEventHandler ItemClick;
        public BarItemLinkCollection Links { get; } = new BarItemLinkCollection(null);

        /// <summary>Raises ItemClick on the item and on its manager.</summary>
        public virtual void PerformClick() { PerformClick(null); }
        public void PerformClick(BarItemLink link)
        {
            if (!_enabled) return;
            OnClick();
            ItemClickEventArgs e = new ItemClickEventArgs(this, link);
            object sender = (object)Manager ?? this;
            if (ItemClick != null) ItemClick(sender, e);
            if (Manager != null) Manager.RaiseItemClick(e);
        }
        protected virtual void OnClick() { }

        internal Image ImageFor()
        {
            if (_glyph != null) return _glyph;
            int i = ImageOptions.ImageIndex;
            object list = ImageOptions.ImageList ?? (Manager != null ? Manager.Images : null);
            if (i < 0 || list == null) return null;
            if (list is ImageList) return i < ((ImageList)list).Images.Count ? ((ImageList)list).Images[i] : null;
            if (list is ImageCollection) return ((ImageCollection)list)[i];
            return null;
        }

        /// <summary>A new ToolStrip item that shows this item.</summary>
        internal virtual ToolStripItem CreateToolStripItem(bool inMenu, BarItemLink link)
        {
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            t.Click += (s, e) => PerformClick(link);
            Track(t);
            return t;
        }
        protected void Track(ToolStripItem t) { t.Tag = this; Shown.Add(t); t.Disposed += (s, e) => Shown.Remove(t); Apply(t); }
        internal void Update() { foreach (ToolStripItem t in Shown.ToArray()) Apply(t); }
        protected virtual void Apply(ToolStripItem t)
        {
            t.Text = _caption;
            t.Enabled = _enabled;
            t.Visible = _visibility != BarItemVisibility.Never && _visibility != BarItemVisibility.OnlyInCustomizing;
            t.Image = ImageFor();
            t.ToolTipText = string.IsNullOrEmpty(Hint) ? _caption : Hint;
            bool inMenu = t.Owner is ToolStripDropDown;
            t.DisplayStyle = t.Image == null || inMenu ? (t.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText)
                           : PaintStyle == BarItemPaintStyle.Standard || PaintStyle == BarItemPaintStyle.CaptionInMenu ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            if (!Appearance.BackColor.IsEmpty) t.BackColor = Appearance.BackColor;
            if (!Appearance.ForeColor.IsEmpty) t.ForeColor = Appearance.ForeColor;
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool _down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; if (manager != null) manager.Items.Add(this); }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public bool Down { get { return _down; } set { _down = value; Update(); } }
        public PopupMenu DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        /// <summary>
        /// Clicking a Check button toggles only its own Down state. Other buttons with the same
        /// GroupIndex are not released. In DevExpress, pressing a button in a group releases the
        /// others in that group.
        /// </summary>
        protected override void OnClick() { if (ButtonStyle == BarButtonStyle.Check) Down = AllowAllUp || GroupIndex == 0 ? !_down : true; }
        protected override void Apply(ToolStripItem t)
        {
            base.Apply(t);
            ToolStripButton b = t as ToolStripButton; if (b != null) b.Checked = _down;
            ToolStripMenuItem m = t as ToolStripMenuItem; if (m != null) m.Checked = _down;
        }
        internal override ToolStripItem CreateToolStripItem(bool inMenu, BarItemLink link)
        {
            if (DropDownControl == null || inMenu) return base.CreateToolStripItem(inMenu, link);
            ToolStripSplitButton s = new ToolStripSplitButton();
            s.ButtonClick += (o, e) => { if (ActAsDropDown) s.ShowDropDown(); else PerformClick(link); };
            s.DropDownOpening += (o, e) => { s.DropDownItems.Clear(); DropDownControl.Fill(s.DropDownItems); };
            s.DropDownItems.Add(new ToolStripMenuItem(""));
            Track(s);
            return s;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool _checked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { Manager = manager; _checked = check; }
        public bool Checked
        {
            get { return _checked; }
            set { if (_checked == value) return; _checked = value; Update(); if (CheckedChanged != null) CheckedChanged((object)Manager ?? this, new ItemClickEventArgs(this, null)); }
        }
        /// <summary>
        /// GroupIndex is stored but never read, so checked items that share a group can all be
        /// checked at once. In DevExpress, checking one item of a group unchecks the rest.
        /// </summary>
        public int GroupIndex { get; set; }
        public event ItemClickEventHandler CheckedChanged;
        protected override void OnClick() { Checked = !_checked; }
        protected override void Apply(ToolStripItem t)
        {
            base.Apply(t);
            ToolStripButton b = t as ToolStripButton; if (b != null) b.Checked = _checked;
            ToolStripMenuItem m = t as ToolStripMenuItem; if (m != null) m.Checked = _checked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        internal override ToolStripItem CreateToolStripItem(bool inMenu, BarItemLink link)
        {
            ToolStripLabel l = new ToolStripLabel();
            l.Click += (s, e) => PerformClick(link);
            Track(l);
            return l;
        }
    }

    /// <summary>A sub-menu: a drop-down button listing its links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; if (manager != null) manager.Items.Add(this); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) ItemLinks.Add(i); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public event EventHandler Popup, CloseUp;
        internal override ToolStripItem CreateToolStripItem(bool inMenu, BarItemLink link)
        {
            ToolStripDropDownItem d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem(""));
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                if (Popup != null) Popup(this, EventArgs.Empty);
                BarManager.FillItems(d.DropDownItems, ItemLinks, true);
            };
            d.DropDownClosed += (s, e) => { if (CloseUp != null) CloseUp(this, EventArgs.Empty); };
            Track(d);
            return d;
        }
    }

    /// <summary>A link: an item's place on a bar, sub-menu or popup menu.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get { return Item.Caption; } }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> _links = new List<BarItemLink>();
        private readonly object _owner;
        internal event EventHandler Changed;
        internal BarItemLinkCollection(object owner) { _owner = owner; }
        public int Count { get { return _links.Count; } }
        public BarItemLink this[int index] { get { return _links[index]; } }
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink l = new BarItemLink(item, beginGroup);
            _links.Add(l);
            item.Links.AddLink(l);
            Raise();
            return l;
        }
        /// <summary>
        /// Unlike Add, Insert does not record the new link in the item's Links, and neither Remove
        /// method takes a link out of there. As a result, an item's Links can miss links it has or
        /// keep links it no longer has. In DevExpress, BarItem.Links lists the item's current
        /// links.
        /// </summary>
        public BarItemLink Insert(int index, BarItem item) { BarItemLink l = new BarItemLink(item, false); _links.Insert(index, l); Raise(); return l; }
        public void Remove(BarItemLink link) { _links.Remove(link); Raise(); }
        public void Remove(BarItem item) { _links.RemoveAll(l => l.Item == item); Raise(); }
        public void RemoveAt(int index) { _links.RemoveAt(index); Raise(); }
        public void Clear() { _links.Clear(); Raise(); }
        internal void AddLink(BarItemLink link) { _links.Add(link); }
        private void Raise() { if (Changed != null) Changed(this, EventArgs.Empty); }
        public IEnumerator<BarItemLink> GetEnumerator() { return _links.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _links.GetEnumerator(); }
    }

    /// <summary>A link as the designer writes it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item, false) { PaintStyle = paintStyle; UserDefine = userDefine; }
        /// <summary>
        /// The key tip, most-recently-used flag, width and glyph passed here are discarded, so a
        /// link never gets its own key tip, width or image. DevExpress applies them when the
        /// matching UserDefine flag is set.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { PaintStyle = paintStyle; UserDefine = userDefine; Visible = visible; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
        public bool Visible { get; private set; } = true;
        public BarLinkUserDefines UserDefine { get; private set; }
        public BarItemPaintStyle PaintStyle { get; private set; }
    }

    public class LinksInfo
    {
        private readonly BarItemLinkCollection _links;
        internal LinksInfo(BarItemLinkCollection links) { _links = links; }
        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo i in infos)
            {
                BarItemLink l = _links.Add(i.Item, i.BeginGroup);
                l.Visible = i.Visible;
                // The paint style is copied onto the item too, because Apply reads the item's
                // style, so it reaches every link of that item. In DevExpress, a user-defined
                // paint style stays with this one link.
                if ((i.UserDefine & BarLinkUserDefines.PaintStyle) != 0) { l.PaintStyle = i.PaintStyle; i.Item.PaintStyle = i.PaintStyle; }
            }
        }
        public void Clear() { _links.Clear(); }
    }

    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool RotateWhenVertical { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool AllowDelete { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>A tool bar: shown as a ToolStrip (MenuStrip for the main menu, StatusStrip for the status bar).</summary>
    public class Bar : Component
    {
        private bool _visible = true;
        internal ToolStrip Strip;
        public Bar() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); ItemLinks.Changed += (s, e) => Rebuild(); }
        public Bar(BarManager manager) : this() { Manager = manager; if (manager != null) manager.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }
        public BarManager Manager { get; set; }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public Point Offset { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public bool Visible { get { return _visible; } set { _visible = value; if (Strip != null) { Strip.Visible = value; BarDockControl host = Strip.Parent as BarDockControl; if (host != null) host.Arrange(); } } }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) ItemLinks.Add(i); }
        public void ClearLinks() { ItemLinks.Clear(); }
        internal void Rebuild()
        {
            if (Strip == null) return;
            foreach (ToolStripItem t in new ArrayList(Strip.Items)) t.Dispose();
            Strip.Items.Clear();
            BarManager.FillItems(Strip.Items, ItemLinks, Strip is MenuStrip);
        }
    }

    public class Bars : CollectionBase
    {
        private readonly BarManager _manager;
        internal Bars(BarManager manager) { _manager = manager; }
        public Bar this[int index] { get { return (Bar)List[index]; } }
        public Bar this[string name] { get { foreach (Bar b in List) if (b.BarName == name) return b; return null; } }
        public int Add(Bar bar) { bar.Manager = _manager; return List.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (Bar b in bars) Add(b); }
        public void Remove(Bar bar) { List.Remove(bar); }
    }

    public class BarManagerItems : CollectionBase
    {
        private readonly BarManager _manager;
        internal BarManagerItems(BarManager manager) { _manager = manager; }
        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public int Add(BarItem item) { item.Manager = _manager; return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        public void Remove(BarItem item) { List.Remove(item); }
        public bool Contains(BarItem item) { return List.Contains(item); }
    }

    public class BarDockControls : CollectionBase
    {
        private readonly BarManager _manager;
        internal BarDockControls(BarManager manager) { _manager = manager; }
        public BarDockControl this[int index] { get { return (BarDockControl)List[index]; } }
        public int Add(BarDockControl control) { control.Manager = _manager; return List.Add(control); }
        public void AddRange(BarDockControl[] controls) { foreach (BarDockControl c in controls) Add(c); }
        internal BarDockControl For(DockStyle dock) { foreach (BarDockControl c in List) if (c.Dock == dock && !(c is StandaloneBarDockControl)) return c; return null; }
    }

    /// <summary>A strip along a side of the form that holds the bars docked there.</summary>
    public class BarDockControl : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public BarDockControl() { }
        public BarManager Manager { get; set; }
        public bool IsVertical { get { return Dock == DockStyle.Left || Dock == DockStyle.Right; } }
        internal void Arrange()
        {
            int extent = 0;
            foreach (Control c in Controls)
            {
                Bar bar = c.Tag as Bar;
                if (bar != null && !bar.Visible) continue;
                extent += IsVertical ? c.PreferredSize.Width : c.PreferredSize.Height;
            }
            if (IsVertical) Width = extent; else Height = extent;
        }
    }
    public class StandaloneBarDockControl : BarDockControl
    {
    }

    /// <summary>The owner of a form's bars and items; builds the ToolStrips when initialised.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control _form;
        private int _init;
        public BarManager() { Bars = new Bars(this); Items = new BarManagerItems(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }
        public Bars Bars { get; private set; }
        public BarManagerItems Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public Control Form { get { return _form; } set { _form = value; if (_init == 0) Build(); } }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        public object Controller { get; set; }
        public object MenuManager { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) { if (ItemClick != null) ItemClick(this, e); }
        public void BeginInit() { _init++; }
        public void EndInit() { if (_init > 0) _init--; if (_init == 0) Build(); }
        public void BeginUpdate() { _init++; }
        public void EndUpdate() { EndInit(); }
        public void ForceInitialize() { Build(); }

        /// <summary>Puts a ToolStrip for every bar into the dock control of its side.</summary>
        internal void Build()
        {
            if (_form == null) return;
            foreach (Bar bar in Bars)
            {
                if (bar.Strip != null) continue;
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                strip.Text = bar.Text;
                strip.Tag = bar;
                strip.Visible = bar.Visible;
                strip.ImageScalingSize = new Size(16, 16);
                bar.Strip = strip;
                bar.Rebuild();
                BarDockControl host = bar.StandaloneBarDockControl;
                // DockRow, DockCol and Offset are not used here. Each bar goes into its side's
                // dock control in Bars order. A None or Standalone bar without a
                // StandaloneBarDockControl lands at the top. DevExpress places bars by row and
                // column and floats a bar whose dock style is None.
                DockStyle dock = bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                if (host == null) host = DockControls.For(dock);
                if (host == null)
                {
                    host = new BarDockControl { Dock = dock, Manager = this };
                    DockControls.Add(host);
                    _form.Controls.Add(host);
                }
                if (host.IsVertical) { strip.Dock = DockStyle.Left; strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow; }
                else strip.Dock = DockStyle.Top;
                host.Controls.Add(strip);
                strip.BringToFront();
                host.Arrange();
            }
            foreach (BarDockControl c in DockControls) if (c.Parent == _form && !(c is StandaloneBarDockControl)) { c.Arrange(); c.SendToBack(); }
        }

        /// <summary>Adds ToolStrip items for the links (separators before group starts).</summary>
        internal static void FillItems(ToolStripItemCollection items, BarItemLinkCollection links, bool inMenu)
        {
            foreach (BarItemLink l in links)
            {
                if (!l.Visible) continue;
                if (l.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(l.Item.CreateToolStripItem(inMenu, l));
            }
        }
    }


    /// <summary>A context menu of bar items (a ContextMenuStrip).</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip _menu;
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public BarManager Manager { get; set; }
        public object Ribbon { get; set; }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public bool Visible { get { return _menu != null && _menu.Visible; } }
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup, CloseUp;
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) ItemLinks.Add(i); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public void BeginInit() { }
        public void EndInit() { }
        internal void Fill(ToolStripItemCollection items) { BarManager.FillItems(items, ItemLinks, true); }
        /// <summary>Shows the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (BeforePopup != null) BeforePopup(this, e);
            if (e.Cancel) return;
            if (_menu != null) _menu.Dispose();
            _menu = new ContextMenuStrip();
            Fill(_menu.Items);
            _menu.Closed += (s, a) => { if (CloseUp != null) CloseUp(this, EventArgs.Empty); };
            if (Popup != null) Popup(this, EventArgs.Empty);
            _menu.Show(screenPoint);
        }
        public void ShowPopup(BarManager manager, Point screenPoint) { Manager = manager; ShowPopup(screenPoint); }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    /// <summary>The bar manager of a ribbon: Form is the ribbon's host control.</summary>
    public class RibbonBarManager : BarManager
    {
        public RibbonBarManager() { }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float = 0, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible = 0, Hidden, AutoHide }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; private set; }
    }

    public class DockPanelOptions
    {
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool AllowDockAsTabbedDocument { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool AllowDockFill { get; set; } = true;
    }

    /// <summary>The client area of a dock panel.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = System.Windows.Forms.DockStyle.Fill; }
    }

    /// <summary>A captioned panel docked to a side of the form; child dock panels share its area.</summary>
    public class DockPanel : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private readonly Panel _header = new Panel { Dock = System.Windows.Forms.DockStyle.Top, Height = 20 };
        private readonly Label _caption = new Label { Dock = System.Windows.Forms.DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Button _close = new Button { Dock = System.Windows.Forms.DockStyle.Right, Width = 20, Text = "x", FlatStyle = FlatStyle.Flat };
        private DockingStyle _dock = DockingStyle.Float;
        private DockVisibility _visibility;
        public DockPanel()
        {
            _header.BackColor = SystemColors.ActiveCaption;
            _caption.ForeColor = SystemColors.ActiveCaptionText;
            _close.FlatAppearance.BorderSize = 0;
            _header.Controls.Add(_caption);
            _header.Controls.Add(_close);
            _close.Click += (s, e) => Close();
            Controls.Add(_header);
            Size = new Size(200, 200);
        }
        public Guid ID { get; set; }
        public DockManager DockManager { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size FloatSize { get; set; }
        public Point FloatLocation { get; set; }
        public bool FloatVertical { get; set; }
        public Size OriginalSize { get; set; }
        public bool DockedAsTabbedDocument { get; set; }
        public bool Tabbed { get; set; }
        public int Index { get; set; }
        public object ImageIndex { get; set; }
        public ControlContainer ControlContainer { get { foreach (Control c in Controls) if (c is ControlContainer) return (ControlContainer)c; return null; } }
        public event DockPanelEventHandler ClosedPanel, ClosingPanel, VisibilityChanged;
        public override string Text { get { return base.Text; } set { base.Text = value; _caption.Text = value; } }
        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                _dock = value;
                switch (value)
                {
                    case DockingStyle.Top: base.Dock = System.Windows.Forms.DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = System.Windows.Forms.DockStyle.Bottom; break;
                    case DockingStyle.Left: base.Dock = System.Windows.Forms.DockStyle.Left; break;
                    case DockingStyle.Right: base.Dock = System.Windows.Forms.DockStyle.Right; break;
                    // Float falls to Fill here, so a floating panel fills the form's free area. In
                    // DevExpress, a floating panel opens in its own window instead.
                    default: base.Dock = System.Windows.Forms.DockStyle.Fill; break;
                }
            }
        }
        public DockVisibility Visibility
        {
            get { return _visibility; }
            // AutoHide keeps the panel fully shown here. DevExpress collapses an auto-hidden panel
            // to a tab on the form's edge.
            set { _visibility = value; base.Visible = value != DockVisibility.Hidden; if (VisibilityChanged != null) VisibilityChanged(this, new DockPanelEventArgs(this)); }
        }
        public new bool Visible { get { return base.Visible; } set { _visibility = value ? DockVisibility.Visible : DockVisibility.Hidden; base.Visible = value; } }
        public void Close()
        {
            if (ClosingPanel != null) ClosingPanel(this, new DockPanelEventArgs(this));
            Visibility = DockVisibility.Hidden;
            if (ClosedPanel != null) ClosedPanel(this, new DockPanelEventArgs(this));
        }
        public new void Show() { Visibility = DockVisibility.Visible; }
        public new void Hide() { Visibility = DockVisibility.Hidden; }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer) e.Control.BringToFront();
            if (e.Control is DockPanel) _header.Visible = false;
        }
        /// <summary>Child dock panels share the client area in the order they were added (stacked along the
        /// longer side), each in proportion to its size.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            _close.Visible = Options.ShowCloseButton;
            base.OnLayout(levent);
            List<DockPanel> children = new List<DockPanel>();
            foreach (Control c in Controls) if (c is DockPanel && c.Visible) children.Add((DockPanel)c);
            if (children.Count == 0) return;
            Rectangle r = DisplayRectangle;
            // Tabbed is never read, so child panels are always split side by side. DevExpress
            // shows the children of a tabbed panel as tabs, one at a time.
            bool vertical = r.Height >= r.Width;
            int length = vertical ? r.Height : r.Width, total = 0, at = 0;
            foreach (DockPanel p in children) total += Math.Max(1, vertical ? p.Height : p.Width);
            for (int i = 0; i < children.Count; i++)
            {
                DockPanel p = children[i];
                int size = i == children.Count - 1 ? length - at : length * Math.Max(1, vertical ? p.Height : p.Width) / total;
                p.SetDockOnly();
                if (vertical) p.SetBounds(r.X, r.Y + at, r.Width, size);
                else p.SetBounds(r.X + at, r.Y, size, r.Height);
                at += size;
            }
        }
        internal void SetDockOnly() { if (base.Dock != System.Windows.Forms.DockStyle.None) base.Dock = System.Windows.Forms.DockStyle.None; }
        /// <summary>A panel docked as a tabbed document fills the document area (what the docked panels leave).</summary>
        internal void SetDocumentDock() { base.Dock = System.Windows.Forms.DockStyle.Fill; }
    }

    public class DockPanelCollection : CollectionBase
    {
        public DockPanel this[int index] { get { return (DockPanel)List[index]; } }
        public int Add(DockPanel panel) { return List.Add(panel); }
        public void AddRange(DockPanel[] panels) { foreach (DockPanel p in panels) List.Add(p); }
    }

    /// <summary>Places its root dock panels in the form when initialised.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private Control _form;
        private int _init;
        public DockManager() { }
        public DockManager(IContainer container) : this() { if (container != null) container.Add(this); }
        public Control Form { get { return _form; } set { _form = value; if (_init == 0) Place(); } }
        public object Images { get; set; }
        public object MenuManager { get; set; }
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public System.Collections.Specialized.StringCollection TopZIndexControls { get; } = new System.Collections.Specialized.StringCollection();
        public event DockPanelEventHandler ClosedPanel;
        public void BeginInit() { _init++; }
        public void EndInit() { if (_init > 0) _init--; if (_init == 0) Place(); }
        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel p = new DockPanel { DockManager = this };
            p.Dock = dock;
            RootPanels.Add(p);
            if (_form != null) Place();
            return p;
        }
        private void Place()
        {
            if (_form == null) return;
            foreach (DockPanel p in RootPanels)
            {
                p.DockManager = this;
                p.ClosedPanel -= OnClosed; p.ClosedPanel += OnClosed;
                if (p.Parent == null) _form.Controls.Add(p);
            }
            foreach (DockPanel p in RootPanels) if (p.DockedAsTabbedDocument) p.SetDocumentDock();
            foreach (DockPanel p in RootPanels) if (p.Dock == DockingStyle.Fill || p.Dock == DockingStyle.Float || p.DockedAsTabbedDocument) p.BringToFront();
            List<Control> bars = new List<Control>();
            foreach (Control c in _form.Controls) if (c is BarDockControl) bars.Add(c);
            foreach (Control c in bars) c.SendToBack();
        }
        /// <summary>Saves each panel's ID, visibility and size as XML.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream)
        {
            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("DockLayout");
            // Only ID, visibility, width and height are written, in a format of this stub's own.
            // The layout DevExpress saves also records each panel's dock position, parent and
            // floating state.
            foreach (DockPanel p in AllPanels())
                root.Add(new System.Xml.Linq.XElement("Panel", new System.Xml.Linq.XAttribute("ID", p.ID), new System.Xml.Linq.XAttribute("Visibility", p.Visibility),
                    new System.Xml.Linq.XAttribute("Width", p.Width), new System.Xml.Linq.XAttribute("Height", p.Height)));
            root.Save(stream);
        }
        /// <summary>Applies a layout saved by SaveLayoutToStream to the panels it names.</summary>
        public void RestoreLayoutFromStream(System.IO.Stream stream)
        {
            System.Xml.Linq.XElement root;
            try { root = System.Xml.Linq.XElement.Load(stream); } catch (System.Xml.XmlException) { return; }
            foreach (System.Xml.Linq.XElement e in root.Elements("Panel"))
            {
                Guid id; if (!Guid.TryParse((string)e.Attribute("ID"), out id)) continue;
                DockPanel p = AllPanels().Find(x => x.ID == id);
                if (p == null) continue;
                DockVisibility v; if (Enum.TryParse((string)e.Attribute("Visibility"), out v)) p.Visibility = v;
                if (p.Dock == DockingStyle.Left || p.Dock == DockingStyle.Right) p.Width = (int?)e.Attribute("Width") ?? p.Width;
                if (p.Dock == DockingStyle.Top || p.Dock == DockingStyle.Bottom) p.Height = (int?)e.Attribute("Height") ?? p.Height;
            }
        }
        private List<DockPanel> AllPanels()
        {
            List<DockPanel> l = new List<DockPanel>();
            Action<Control> walk = null;
            walk = c => { foreach (Control x in c.Controls) if (x is DockPanel) { l.Add((DockPanel)x); walk(x); } };
            foreach (DockPanel p in RootPanels) { l.Add(p); walk(p); }
            return l;
        }
        private void OnClosed(object sender, DockPanelEventArgs e) { if (ClosedPanel != null) ClosedPanel(this, e); }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Document manager: its documents' panels are shown by the dock manager, so it only keeps settings.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        public DocumentManager() { }
        public DocumentManager(IContainer container) : this() { if (container != null) container.Add(this); }
        public Control ContainerControl { get; set; }
        public object MenuManager { get; set; }
        public DefaultBoolean ShowThumbnailsInTaskBar { get; set; }
        public Views.BaseView View { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class ViewCollection : List<Views.BaseView>
    {
        public void AddRange(Views.BaseView[] views) { base.AddRange(views); }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);
    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; private set; }
    }
    public class BaseDocumentProperties
    {
        public DefaultBoolean AllowClose { get; set; }
        public DefaultBoolean AllowFloat { get; set; }
        public DefaultBoolean ShowPinButton { get; set; }
        public DefaultBoolean AllowFloatOnDoubleClick { get; set; }
    }
    public class BaseDocument : Component
    {
        public string Caption { get; set; }
        public Control Control { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public BaseDocumentProperties Properties { get; } = new BaseDocumentProperties();
    }
    public class BaseView : Component, ISupportInitialize
    {
        public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();
        public DefaultBoolean UseDocumentSelector { get; set; }
        public DefaultBoolean AllowResetLayout { get; set; }
        public event DocumentCancelEventHandler BeginFloating;
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Nothing in this stub calls RaiseBeginFloating, so BeginFloating never fires. In
        /// DevExpress it is raised when a user starts to float a document, and cancelling it keeps
        /// the document docked.
        /// </summary>
        internal bool RaiseBeginFloating(BaseDocument d) { DocumentCancelEventArgs e = new DocumentCancelEventArgs(d); if (BeginFloating != null) BeginFloating(this, e); return !e.Cancel; }
    }
    public class BaseDocumentCollection : List<BaseDocument>
    {
        public void AddRange(BaseDocument[] documents) { base.AddRange(documents); }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class Document : DevExpress.XtraBars.Docking2010.Views.BaseDocument, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { } }
    public class DocumentGroup : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public DocumentGroupItems Items { get; } = new DocumentGroupItems();
    }
    public class DocumentGroupItems : List<Document>
    {
        public void AddRange(Document[] documents) { base.AddRange(documents); }
    }
    public class DocumentGroupProperties { public bool ShowDocumentSelectorButton { get; set; } = true; public bool ShowTabHeader { get; set; } = true; }
    public class DocumentProperties { public bool AllowFloat { get; set; } = true; public bool ShowInDocumentSelector { get; set; } = true; public bool ShowPinButton { get; set; } = true; public bool AllowClose { get; set; } = true; }
    public class TabbedView : DevExpress.XtraBars.Docking2010.Views.BaseView
    {
        public TabbedView() { }
        public TabbedView(IContainer container) : this() { if (container != null) container.Add(this); }
        public DocumentGroupCollection DocumentGroups { get; } = new DocumentGroupCollection();
        public DocumentGroupProperties DocumentGroupProperties { get; } = new DocumentGroupProperties();
        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
    }
    public class DocumentGroupCollection : List<DocumentGroup>
    {
        public void AddRange(DocumentGroup[] groups) { base.AddRange(groups); }
    }
}
