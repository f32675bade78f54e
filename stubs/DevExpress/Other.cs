// Stand-in for DevExpress.XtraTab (tab control on TabControl), DevExpress.XtraWizard (a wizard that pages
// through its pages with Back/Next/Finish/Cancel buttons), DevExpress.XtraWaitForm.ProgressPanel (a
// caption, a description and a marquee bar), DevExpress.XtraCharts (a bar chart painted with GDI+),
// and the namespaces XtraNavBar, XtraRichEdit and XtraSplashScreen that the repo only names in usings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Emulates several DevExpress WinForms controls on top of standard WinForms controls. The tab
    /// control keeps every page in its own collection and rebuilds the base TabPages from the pages
    /// whose PageVisible is true. While it rebuilds, it holds back its change events, then raises
    /// SelectedPageChanged once if the selection moved. The wizard docks each page as a panel,
    /// shows only the selected one, and recomputes the header text and button states whenever the
    /// page or its Allow flags change. The progress panel stacks two labels over a marquee bar, and
    /// the nav bar stacks group caption buttons and expanded containers top to bottom, toggling a
    /// group when its caption is clicked in the rightmost 20 pixels.
    /// </summary>
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }

    /// <summary>A tab page; PageVisible hides its tab.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private bool _pageVisible = true;
        internal XtraTabControl Owner;
        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public int MaxTabPageWidth { get; set; }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; if (Owner != null) Owner.ShowToolTips = true; } }
        /// <summary>
        /// Image is only stored, so no image is drawn on the tab in this stub, unlike DevExpress,
        /// which shows it in the page header.
        /// </summary>
        public object Image { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool PageVisible
        {
            get { return _pageVisible; }
            set { if (_pageVisible == value) return; _pageVisible = value; if (Owner != null) Owner.ShowPages(); }
        }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl _owner;
        internal readonly List<XtraTabPage> All = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }
        public int Count { get { return All.Count; } }
        public XtraTabPage this[int index] { get { return All[index]; } }
        public XtraTabPage Add() { XtraTabPage p = new XtraTabPage(); Add(p); return p; }
        public XtraTabPage Add(string text) { XtraTabPage p = new XtraTabPage(text); Add(p); return p; }
        public void Add(XtraTabPage page) { Insert(All.Count, page); }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) Add(p); }
        public void Insert(int index, XtraTabPage page) { page.Owner = _owner; All.Insert(index, page); _owner.ShowPages(); }
        public void Remove(XtraTabPage page) { All.Remove(page); page.Owner = null; _owner.ShowPages(); }
        public void RemoveAt(int index) { Remove(All[index]); }
        public void Clear() { All.Clear(); _owner.ShowPages(); }
        public int IndexOf(XtraTabPage page) { return All.IndexOf(page); }
        public bool Contains(XtraTabPage page) { return All.Contains(page); }
        public IEnumerator<XtraTabPage> GetEnumerator() { return All.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return All.GetEnumerator(); }
    }

    /// <summary>A tab control (TabControl) over XtraTabPages.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private bool _showing;
        private XtraTabPage _last;
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
        public new XtraTabPageCollection TabPages { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// LookAndFeel, here and on the other controls in this file, is never read, so skin
        /// settings change nothing in this stub, unlike DevExpress, where they restyle the control.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        /// <summary>
        /// MaxTabPageWidth, here and on XtraTabPage, is never applied to tab widths in this stub,
        /// unlike DevExpress, which limits the header width with it.
        /// </summary>
        public int MaxTabPageWidth { get; set; }
        /// <summary>
        /// ShowTabHeader is only stored, so tab headers stay visible even when it is set to False,
        /// unlike DevExpress, which hides them.
        /// </summary>
        public DefaultBoolean ShowTabHeader { get; set; }
        public object Images { get; set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public void BeginInit() { }
        public void EndInit() { }
        public XtraTabPage SelectedTabPage
        {
            get { return base.SelectedTab as XtraTabPage; }
            set { if (value != null && base.TabPages.Contains(value)) base.SelectedTab = value; }
        }
        public int SelectedTabPageIndex
        {
            get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }
        internal void ShowPages()
        {
            _showing = true;
            try
            {
                XtraTabPage sel = SelectedTabPage;
                base.TabPages.Clear();
                foreach (XtraTabPage p in TabPages.All) if (p.PageVisible) base.TabPages.Add(p);
                if (sel != null && base.TabPages.Contains(sel)) base.SelectedTab = sel;
            }
            finally { _showing = false; }
            RaiseChanged();
        }
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (_showing || SelectedPageChanging == null) return;
            TabPageChangingEventArgs a = new TabPageChangingEventArgs(_last, e.TabPage as XtraTabPage);
            SelectedPageChanging(this, a);
            if (a.Cancel) e.Cancel = true;
        }
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (!_showing) RaiseChanged(); }
        private void RaiseChanged()
        {
            XtraTabPage now = SelectedTabPage;
            if (now == _last) return;
            XtraTabPage prev = _last;
            _last = now;
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, now));
        }
    }
}

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward = 0, Backward = 1 }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public class WizardPageChangingEventArgs : EventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; private set; }
        public bool Cancel { get; set; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>A page of a wizard (a panel filling the wizard's client area).</summary>
    public class BaseWizardPage : Panel
    {
        private bool _allowNext = true, _allowBack = true, _allowCancel = true, _allowFinish = true;
        internal WizardControl Owner;
        public BaseWizardPage() { Dock = DockStyle.Fill; Visible = false; }
        public bool AllowNext { get { return _allowNext; } set { _allowNext = value; if (Owner != null) Owner.UpdateButtons(); } }
        public bool AllowBack { get { return _allowBack; } set { _allowBack = value; if (Owner != null) Owner.UpdateButtons(); } }
        public bool AllowCancel { get { return _allowCancel; } set { _allowCancel = value; if (Owner != null) Owner.UpdateButtons(); } }
        public bool AllowFinish { get { return _allowFinish; } set { _allowFinish = value; if (Owner != null) Owner.UpdateButtons(); } }
        public override string Text { get { return base.Text; } set { base.Text = value; if (Owner != null) Owner.UpdateHeader(); } }
    }
    public class WizardPage : BaseWizardPage
    {
        private string _description;
        public string DescriptionText { get { return _description; } set { _description = value; if (Owner != null) Owner.UpdateHeader(); } }
    }
    /// <summary>The first page: its Text as a title, the introduction below it and the proceed text at the bottom.</summary>
    public class WelcomeWizardPage : BaseWizardPage
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 44, Padding = new Padding(12, 12, 12, 0), Font = new Font(SystemFonts.DefaultFont.FontFamily, 12f, FontStyle.Bold) };
        private readonly Label _introduction = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
        private readonly Label _proceed = new Label { Dock = DockStyle.Bottom, Height = 28, Padding = new Padding(12, 0, 12, 8) };
        public WelcomeWizardPage() { Controls.Add(_introduction); Controls.Add(_title); Controls.Add(_proceed); }
        public override string Text { get { return base.Text; } set { base.Text = value; _title.Text = value; } }
        public string IntroductionText { get { return _introduction.Text; } set { _introduction.Text = value; } }
        public string ProceedText { get { return _proceed.Text; } set { _proceed.Text = value; } }
    }
    public class CompletionWizardPage : BaseWizardPage
    {
        /// <summary>
        /// FinishText and ProceedText are only stored, and this page has no labels to show them,
        /// unlike DevExpress, where both texts appear on the completion page.
        /// </summary>
        public string FinishText { get; set; }
        public string ProceedText { get; set; }
    }

    public class WizardPageCollection : IEnumerable<BaseWizardPage>
    {
        private readonly WizardControl _owner;
        private readonly List<BaseWizardPage> _list = new List<BaseWizardPage>();
        internal WizardPageCollection(WizardControl owner) { _owner = owner; }
        public int Count { get { return _list.Count; } }
        public BaseWizardPage this[int index] { get { return _list[index]; } }
        // A page already added (a designer adds each page to Controls first) moves to the end: AddRange sets the order.
        public void Add(BaseWizardPage page) { _list.Remove(page); Insert(_list.Count, page); }
        public void AddRange(BaseWizardPage[] pages) { foreach (BaseWizardPage p in pages) Add(p); }
        public void Insert(int index, BaseWizardPage page) { if (_list.Contains(page)) return; _list.Insert(index, page); _owner.PageAdded(page); }
        public void Remove(BaseWizardPage page) { _list.Remove(page); _owner.Controls.Remove(page); }
        public int IndexOf(BaseWizardPage page) { return _list.IndexOf(page); }
        public bool Contains(BaseWizardPage page) { return _list.Contains(page); }
        public IEnumerator<BaseWizardPage> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>A wizard: shows one page at a time with a header and Back/Next/Finish/Cancel buttons.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Panel _header = new Panel { Dock = DockStyle.Top, Height = 52, BackColor = SystemColors.Window };
        private readonly Label _title = new Label { Location = new Point(12, 6), AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label _description = new Label { Location = new Point(24, 26), AutoSize = true };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        private readonly Button _back = new Button { Text = "< Back" }, _next = new Button { Text = "Next >" }, _finish = new Button { Text = "Finish" }, _cancel = new Button { Text = "Cancel" };
        private BaseWizardPage _selected;
        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            _header.Controls.Add(_title); _header.Controls.Add(_description);
            _buttons.Controls.Add(_cancel); _buttons.Controls.Add(_finish); _buttons.Controls.Add(_next); _buttons.Controls.Add(_back);
            Controls.Add(_header); Controls.Add(_buttons);
            _back.Click += (s, e) => Back();
            _next.Click += (s, e) => Next();
            _finish.Click += (s, e) => Finish();
            _cancel.Click += (s, e) => DoCancel();
            Dock = DockStyle.Fill;
        }
        public WizardPageCollection Pages { get; private set; }
        public string NextText { get { return _next.Text; } set { _next.Text = value; } }
        public string FinishText { get { return _finish.Text; } set { _finish.Text = value; } }
        public bool UseCancelButton { get { return _cancel.Visible; } set { _cancel.Visible = value; } }
        /// <summary>
        /// Image is only stored and the header never draws it in this stub, unlike DevExpress,
        /// where it appears in the wizard's page header.
        /// </summary>
        public object Image { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick, PrevClick;
        public event CancelEventHandler FinishClick, CancelClick;
        public void BeginInit() { }
        public void EndInit() { if (_selected == null && Pages.Count > 0) ShowPage(Pages[0], Direction.Forward, false); else UpdateButtons(); }

        internal void PageAdded(BaseWizardPage page)
        {
            page.Owner = this;
            if (!Controls.Contains(page)) Controls.Add(page);
            page.Visible = page == _selected;
            page.BringToFront();
            if (_selected == null) ShowPage(page, Direction.Forward, false);
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            BaseWizardPage p = e.Control as BaseWizardPage;
            if (p != null && !Pages.Contains(p)) Pages.Add(p);
        }
        public BaseWizardPage SelectedPage
        {
            get { return _selected; }
            set
            {
                if (value == null || value == _selected) return;
                int from = _selected == null ? -1 : Pages.IndexOf(_selected);
                ShowPage(value, Pages.IndexOf(value) >= from ? Direction.Forward : Direction.Backward, true);
            }
        }
        public int SelectedPageIndex { get { return _selected == null ? -1 : Pages.IndexOf(_selected); } set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; } }

        /// <summary>Moves to a page after SelectedPageChanging allows it (the handler may pick another page).</summary>
        private void ShowPage(BaseWizardPage page, Direction direction, bool raise)
        {
            BaseWizardPage prev = _selected;
            if (raise && SelectedPageChanging != null)
            {
                WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(prev, page, direction);
                SelectedPageChanging(this, e);
                if (e.Cancel) return;
                page = e.Page ?? page;
            }
            _selected = page;
            foreach (BaseWizardPage p in Pages) p.Visible = p == page;
            page.BringToFront();
            UpdateHeader();
            UpdateButtons();
            if (raise && SelectedPageChanged != null) SelectedPageChanged(this, new WizardPageChangedEventArgs(prev, page, direction));
        }
        internal void UpdateHeader()
        {
            _title.Text = _selected == null ? "" : _selected.Text;
            WizardPage wp = _selected as WizardPage;
            _description.Text = wp == null ? "" : wp.DescriptionText;
            _header.Visible = _selected is WizardPage;
        }
        internal void UpdateButtons()
        {
            int i = SelectedPageIndex;
            bool last = i == Pages.Count - 1 || _selected is CompletionWizardPage;
            _back.Enabled = i > 0 && _selected.AllowBack;
            _next.Visible = !last;
            _next.Enabled = _selected != null && _selected.AllowNext;
            _finish.Visible = last;
            _finish.Enabled = _selected != null && _selected.AllowFinish;
            _cancel.Enabled = _selected == null || _selected.AllowCancel;
        }
        private void Next()
        {
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(_selected);
            if (NextClick != null) NextClick(this, e);
            if (e.Handled) return;
            int i = SelectedPageIndex;
            if (i + 1 < Pages.Count) ShowPage(Pages[i + 1], Direction.Forward, true);
        }
        private void Back()
        {
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(_selected);
            if (PrevClick != null) PrevClick(this, e);
            if (e.Handled) return;
            int i = SelectedPageIndex;
            if (i > 0) ShowPage(Pages[i - 1], Direction.Backward, true);
        }
        private void Finish()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (FinishClick != null) FinishClick(this, e);
            if (e.Cancel) return;
            Form f = FindForm();
            if (f != null && f.Modal) f.DialogResult = DialogResult.OK; else if (f != null && FinishClick == null) f.Close();
        }
        private void DoCancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (CancelClick != null) CancelClick(this, e);
            if (e.Cancel) return;
            Form f = FindForm();
            if (f != null && f.Modal) f.DialogResult = DialogResult.Cancel; else if (f != null && CancelClick == null) f.Close();
        }
        /// <summary>Shows the next page as the Next button does.</summary>
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A wait indicator: caption, description and a marquee progress bar.</summary>
    public class ProgressPanel : Control, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 22 };
        private readonly Label _description = new Label { Dock = DockStyle.Top, Height = 18 };
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 12, MarqueeAnimationSpeed = 50 };
        public ProgressPanel()
        {
            Controls.Add(_bar); Controls.Add(_description); Controls.Add(_caption);
            Caption = "Please Wait"; Description = "Loading ...";
            AppearanceCaption.Changed += (s, e) => { if (AppearanceCaption.Font != null) _caption.Font = AppearanceCaption.Font; };
            AppearanceDescription.Changed += (s, e) => { if (AppearanceDescription.Font != null) _description.Font = AppearanceDescription.Font; };
            Size = new Size(246, 66);
        }
        public string Caption { get { return _caption.Text; } set { _caption.Text = value; } }
        public string Description { get { return _description.Text; } set { _description.Text = value; } }
        /// <summary>
        /// Appearance is never read, and the caption and description take only the Font from their
        /// appearance objects, unlike DevExpress, which also applies colors and the other
        /// appearance settings.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public bool ShowCaption { get { return _caption.Visible; } set { _caption.Visible = value; } }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}

namespace DevExpress.XtraNavBar
{
    public delegate void NavBarCalcGroupClientHeightEventHandler(object sender, NavBarCalcGroupClientHeightEventArgs e);
    public class NavBarCalcGroupClientHeightEventArgs : EventArgs
    {
        public NavBarCalcGroupClientHeightEventArgs(NavBarGroup group, int height) { Group = group; Height = height; }
        public NavBarGroup Group { get; private set; }
        public int Height { get; set; }
    }

    /// <summary>The client area of a group.</summary>
    public class NavBarGroupControlContainer : Panel { }

    /// <summary>A group: a caption button and its control container, shown while Expanded.</summary>
    public class NavBarGroup : Component
    {
        private bool _expanded;
        private string _caption = "";
        internal NavBarControl Owner;
        internal readonly Button Header = new Button { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat };
        public NavBarGroup() { Header.MouseUp += (s, e) => { if (e.Button == MouseButtons.Left && e.X >= Header.Width - 20) Expanded = !Expanded; }; }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public string Caption { get { return _caption; } set { _caption = value ?? ""; Header.Text = _caption + (_expanded ? "  \u25B2" : "  \u25BC"); } }
        public bool Expanded { get { return _expanded; } set { _expanded = value; Caption = _caption; if (Owner != null) Owner.Arrange(); } }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public int GroupClientHeight { get; set; } = -1;
        public object Tag { get; set; }
        public string Name { get; set; }
        public event NavBarCalcGroupClientHeightEventHandler CalcGroupClientHeight;
        internal int ClientHeight()
        {
            int h = ControlContainer == null ? 0 : (GroupClientHeight > 0 ? GroupClientHeight : ControlContainer.Height);
            if (CalcGroupClientHeight != null) { NavBarCalcGroupClientHeightEventArgs e = new NavBarCalcGroupClientHeightEventArgs(this, h); CalcGroupClientHeight(this, e); h = e.Height; }
            return h;
        }
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        private readonly NavBarControl _owner;
        internal NavBarGroupCollection(NavBarControl owner) { _owner = owner; }
        public new void Add(NavBarGroup group) { base.Add(group); _owner.Attach(group); }
        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) Add(g); }
    }

    public class NavBarHitInfo
    {
        public NavBarGroup Group { get; set; }
        public bool InGroupCaption { get; set; }
        public bool InGroupButton { get; set; }
    }

    /// <summary>A stack of expandable groups, each showing its control container under its caption.</summary>
    public class NavBarControl : ScrollableControl, ISupportInitialize
    {
        public NavBarControl() { Groups = new NavBarGroupCollection(this); AutoScroll = true; }
        public NavBarGroupCollection Groups { get; private set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public void BeginInit() { }
        public void EndInit() { Arrange(); }
        internal void Attach(NavBarGroup g)
        {
            g.Owner = this;
            if (!Controls.Contains(g.Header)) { Controls.Add(g.Header); g.Header.MouseDown += (s, e) => OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + g.Header.Left, e.Y + g.Header.Top, e.Delta)); }
            if (g.ControlContainer != null && !Controls.Contains(g.ControlContainer)) Controls.Add(g.ControlContainer);
            Arrange();
        }
        /// <summary>Lays the groups out top to bottom; collapsed groups show only their caption.</summary>
        internal void Arrange()
        {
            int y = AutoScrollPosition.Y, w = ClientSize.Width;
            foreach (NavBarGroup g in Groups)
            {
                if (g.ControlContainer != null && !Controls.Contains(g.ControlContainer)) Controls.Add(g.ControlContainer);
                g.Header.Dock = DockStyle.None;
                g.Header.SetBounds(0, y, w, 24); y += 24;
                if (g.ControlContainer != null)
                {
                    g.ControlContainer.Visible = g.Expanded;
                    if (g.Expanded) { int h = g.ClientHeight(); g.ControlContainer.SetBounds(0, y, w, h); y += h; }
                }
            }
            AutoScrollMinSize = new Size(0, y - AutoScrollPosition.Y);
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); Arrange(); }
        public NavBarHitInfo CalcHitInfo(Point point)
        {
            NavBarHitInfo hi = new NavBarHitInfo();
            foreach (NavBarGroup g in Groups)
                if (g.Header.Bounds.Contains(point)) { hi.Group = g; hi.InGroupCaption = true; hi.InGroupButton = point.X >= g.Header.Right - 20; }
            return hi;
        }
    }
}
namespace DevExpress.XtraRichEdit { internal static class RichEditNamespace { } }
namespace DevExpress.XtraRichEdit.API.Native { internal static class RichEditApiNamespace { } }
namespace DevExpress.XtraSplashScreen { internal static class SplashScreenNamespace { } }
