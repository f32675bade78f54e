/*
 * Hosts the table boxes of one union sub-query as child controls and paints the join lines between
 * them itself, walking the sub-query's FROM clause groups recursively for both painting and mouse
 * hit-testing. A mouse press hit-tests the lines and stores the hit LinkControl in FocusedControl.
 * The Delete key, double-click and the right-click menu then act on that focused link, and
 * painters read the same property to draw it highlighted. Layout realigns every visible
 * LinkControl, drops of metadata objects become new boxes, and whatever the pane does not handle
 * is forwarded to the owning QueryBuilder.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	[System.ComponentModel.ToolboxItem(false)]
    public sealed class DiagramPane : Panel, IDiagramPane
    {
        #region Private Fields
        /// <summary>
        /// Taken from the sub-query panel in the constructor, so the panel must already have its
        /// QueryBuilder when the pane is built.
        /// </summary>
        private readonly QueryBuilder _queryBuilder;
        /// <summary>
        /// The selected link control, or null; changed only through SetFocusedControl, which
        /// repaints the previous selection.
        /// </summary>
        private Control _focusedControl;
        private readonly UnionSubQueryPanel _unionSubQueryPanel;
        /// <summary>
        /// Set by OnScroll to the number of DataSourceControl children at that moment, and readable
        /// and writable through IDiagramPane.
        /// </summary>
        private int _isScrolling = 0;
        #endregion

        #region Public Properties
        public QueryBuilder QueryBuilder
        {
            get { return _queryBuilder; }
        }
        public Control FocusedControl
        {
            get { return _focusedControl; }
            set { SetFocusedControl(value); }
        }
        int IDiagramPane.IsScrolling
        {
            get { return _isScrolling; }
            set { _isScrolling = value; }
        }
        /// <summary>
        /// True exactly when the border is FixedSingle; setting false always gives Fixed3D, so a
        /// border of None also reads as false.
        /// </summary>
        public bool FlatBorder
        {
            get { return this.BorderStyle == BorderStyle.FixedSingle; }
            set { this.BorderStyle = (value) ? BorderStyle.FixedSingle : BorderStyle.Fixed3D; }
        }
        #endregion

        #region Init & Done
        public DiagramPane(UnionSubQueryPanel unionSubQueryPanel)
        {
            _unionSubQueryPanel = unionSubQueryPanel;
            _queryBuilder = _unionSubQueryPanel.QueryBuilder;

            SuspendLayout();
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets OnPaint draw the
            // lines without flicker. Selectable lets the pane take focus, so it receives the
            // Delete key in OnKeyDown.
            base.SetStyle(ControlStyles.ContainerControl |
                ControlStyles.UserPaint | ControlStyles.Selectable |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Text = "Query Builder Diagram Pane";
            AllowDrop = true;
            this.AutoScroll = true;
            this.AutoScrollMargin = new Size(20, 20);
            AutoSize = false;
            Dock = DockStyle.Fill;
            BackColor = SystemColors.Window;
            ResumeLayout();
        }// ctor
        #endregion

        #region Control events
        /// <summary>
        /// Recounts on every scroll: with three table boxes and any number of link controls,
        /// _isScrolling becomes 3.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se) {
            _isScrolling = 0;
            foreach (Control control in this.Controls) {
                if (control is DataSourceControl) {
                    _isScrolling += 1;
                }
            }
            base.OnScroll(se);
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            base.OnMouseWheel(e);
        }
        #endregion

        Control IDiagramPane.GetControl()
        {
            return this;
        }

        /// <summary>
        /// Paints the group's own links before recursing into nested groups, so joins at every
        /// nesting depth are drawn; links whose controls are not yet created are skipped.
        /// </summary>
        private void PaintLinksOfDatasourceGroup(Graphics g, DatasourceGroup dg)
        {
            foreach(Link l in dg.Links)
            {
                if (l.ControlsCreated) l.LinkControl.PaintLink(g);
            }
            foreach(DataSourceBase di in dg.Items)
            {
                if (di is DatasourceGroup) PaintLinksOfDatasourceGroup(g, (DatasourceGroup)di);
            }
        }

        /// <summary>
        /// Depth-first search: the group's own links are tested first, then nested groups in item
        /// order, and the first link whose line is hit is returned; null when no line is near the
        /// point.
        /// </summary>
        private Link HitTestDatasourceLinks(Point p, DatasourceGroup dg)
        {
            Link r = null;
            foreach(Link l in dg.Links)
            {
                if (l.ControlsCreated && l.LinkControl.HitTest(p)) 
                { 
                    r = l;
                    break;
                }
            }
            if (r == null) foreach(DataSourceBase di in dg.Items)
            {
                if (di is DatasourceGroup) r = HitTestDatasourceLinks(p, (DatasourceGroup)di);
                if (r != null) break;
            }
            return r;
        }

        #region Paint diagram pane
        /// <summary>
        /// Only the join lines are drawn here; the background comes from OnPaintBackground, and the
        /// table boxes paint themselves as child controls.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            PaintLinksOfDatasourceGroup(e.Graphics, _unionSubQueryPanel.UnionSubQuery.FromClause);
        }
        #endregion

        #region Control layout
        /// <summary>
        /// Skipped while the pane or its QueryBuilder is being torn down, since AlignLink reads the
        /// linked data sources and their boxes.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            if (!this.QueryBuilder.IsDisposing && !this.IsDisposed && !this.Disposing)
            {
                foreach(Control control in this.Controls)
                {
                    if (control is LinkControl && control.Visible) 
                    {
                        ((LinkControl)control).AlignLink();
                    }
                }
            }
            base.OnLayout(e);
        }
        #endregion

        #region Drag-n-drop
        protected override void OnDragOver(DragEventArgs e)
        {
            // Starts at None so any drag that is neither a metadata object nor accepted by
            // QueryBuilder.ForwardedDragOver is refused.
            e.Effect = DragDropEffects.None;

            if(e.Data!=null &&
                (e.Data.GetDataPresent(typeof(MetadataTable)) ||
                e.Data.GetDataPresent(typeof(MetadataView))||
                e.Data.GetDataPresent(typeof(MetadataProcedure))||
                e.Data.GetDataPresent(typeof(MetadataSynonym))))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
                this.QueryBuilder.ForwardedDragOver(e);
                        
            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if(e.Data!=null)
            {
                if(e.Data.GetDataPresent(typeof(MetadataTable)) ||
                    e.Data.GetDataPresent(typeof(MetadataView))||
                    e.Data.GetDataPresent(typeof(MetadataProcedure))||
                    e.Data.GetDataPresent(typeof(MetadataSynonym)))
                {
                    // Tries the four metadata types in the same order as the check above and keeps
                    // the first one present; the drop point is passed in screen coordinates, as
                    // DragEventArgs supplies them.
                    MetadataObject md = (MetadataObject)e.Data.GetData(typeof(MetadataTable));
                    if(md==null)
                    {
                        md = (MetadataObject)e.Data.GetData(typeof(MetadataView));
                        if(md==null)
                        {
                            md = (MetadataObject)e.Data.GetData(typeof(MetadataProcedure));
                            if(md==null)
                            {
                                md = (MetadataObject)e.Data.GetData(typeof(MetadataSynonym));
                            }
                        }
                    }

                    if(md!=null)
                    {
                        this.QueryBuilder.MetadataTree.AddMetadataObjectAt(md, new Point(e.X, e.Y));
                    }
                    else
                        this.QueryBuilder.ForwardedDragDrop(e);
                }
                else
                {
                    this.QueryBuilder.ForwardedDragDrop(e);
                }
            }
            else
                this.QueryBuilder.ForwardedDragDrop(e);

            base.OnDragDrop(e);
        }
		
        #endregion

        #region Focus control
        /// <summary>
        /// While disposing, the reference is only dropped. Otherwise, on a real change, the
        /// previous control is invalidated so its highlight is cleared, and the new control so its
        /// highlight is drawn.
        /// </summary>
        private void SetFocusedControl(Control value)
        {
            if (this.Disposing)
            {
                _focusedControl = null;
                return;
            }

            if (_focusedControl != value)
            {
                if (_focusedControl != null)
                    _focusedControl.Invalidate();

                Control prev = _focusedControl;
                _focusedControl = value;

                if (_focusedControl != null)
                    _focusedControl.Invalidate();
            }
        }
        #endregion

        #region interface IDiagramPane
        #region Coordinates
        /// <summary>
        /// Picks the column with the lowest free slot. Columns start at x = 10 and are window = 60
        /// + DefaultDiagramObjectWidth apart while x + c.Width stays under the usable width; in
        /// each column y starts at 10, moves below any other data source box sitting exactly at (x,
        /// y), then rescans. Example: width 150 gives window 210; with client width 800 and c.Width
        /// 150 the columns are 10, 220, 430 and 640; a 100-high box at (10, 10) pushes column 10 to
        /// y = 130, so column 220 at y = 10 wins.
        /// </summary>
        Point IDiagramPane.FindPositionForNewDataSource(IDataSourceControl c)
        {
            Point result = new Point();
            int left = int.MaxValue;
            int top = int.MaxValue;
            #region Const
            const int hStep = 10;
            const int vStep = 10;
            int realClientWidth;
            int window;
            #endregion
            realClientWidth = ClientSize.Width;
            window = 60 + this.QueryBuilder.DefaultDiagramObjectWidth;			// мин. ширина диаграммы + отступ
            // ClientSize is zero before the pane is laid out, so fall back to the QueryBuilder's
            // width, then to 800; anything under 300 becomes 500.
            if (realClientWidth == 0)
            {
                realClientWidth = QueryBuilder.ClientSize.Width;				// Для инициализации (в процессе инициализации все равно, куда она встанет)
            }
            if (realClientWidth == 0)
            {
                realClientWidth = 800;
            }
            if (realClientWidth < 300)
            {
                realClientWidth = 500;
            }
            // If no column fits, left and top stay int.MaxValue and are returned as the position.
            for (int x = hStep; x + c.Width < realClientWidth; x += window)
            {
                // y
                int y = vStep;
                bool find = true;
                while (find)
                {
                    find = false;
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        if (this.Controls[i] != c && this.Controls[i] is IDataSourceControl)
                        {
                            Control curr = this.Controls[i];
                            if (curr.Top == y && curr.Left == x)
                            {
                                // Moves below the blocking box with a 20-pixel gap; with snapping
                                // on, y is rounded down to a multiple of the snap height, e.g. 130
                                // with a snap height of 8 becomes 128.
                                y += curr.Height + 20;
                                if (this.QueryBuilder.SnapDiagramObjects)
                                {
                                    if (this.QueryBuilder.SnapSize.Height != 0)
                                    {	//+без границ	
                                        y -= y % this.QueryBuilder.SnapSize.Height;
                                    }
                                }
                                find = true;
                                break;
                            }
                        }
                    }
                }

                // Strict comparison, so on equal heights the leftmost column is kept.
                if (y < top)
                {
                    left = x;
                    top = y;
                }
            }
            result.X = left;
            result.Y = top;
            return result;
        }

        public bool GetVScrollVisible()
        {
            return VScroll;
        }

        public bool GetHScrollVisible()
        {
            return HScroll;
        }
        #endregion
        #endregion

        /// <summary>
        /// Selects the link under the cursor or clears the selection, then takes focus so a
        /// following Delete reaches OnKeyDown, and invalidates so the painters redraw the
        /// highlight.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Link l = HitTestDatasourceLinks(e.Location, _unionSubQueryPanel.UnionSubQuery.FromClause);
            FocusedControl = (l != null) ? (Control)l.LinkControl : null;
            this.Focus();
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A right click shows the link's menu when a line is hit, else the sub-query's menu;
            // GetPopupMenu and GetPopupMenuWA fill the QueryBuilder's shared popup before
            // PopupMenuPopup shows it. Right-button releases never reach base.OnMouseUp.
            if (e.Button == MouseButtons.Right)
            {
                Link l = HitTestDatasourceLinks(e.Location, _unionSubQueryPanel.UnionSubQuery.FromClause);
                if (l != null)
                {
                    l.LinkControl.GetPopupMenu();
                    this.QueryBuilder.PopupMenuPopup(this, l, e.Location);
                    this.Invalidate();
                }
                else
                {
                    _unionSubQueryPanel.UnionSubQuery.GetPopupMenuWA();
                    this.QueryBuilder.PopupMenuPopup(this, _unionSubQueryPanel.UnionSubQuery, e.Location);
                }
            }
            else
                base.OnMouseUp(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // With a focused link and manipulations allowed, its properties are edited and a link
            // left without an expression is disposed; with manipulations denied nothing happens.
            // Without a focused link the sub-query's properties are edited.
            if (FocusedControl != null && FocusedControl is LinkControl)
            {
                Link l = ((LinkControl)FocusedControl).Link;
                if (l.QueryBuilder.LinkOptions.LinkManipulations != LinkManipulations.Deny)
                {
                    l.EditProps();
                    if (l.LinkExpression == null)
                        l.Dispose();
                    this.Invalidate();
                }
            }
            else
            {
                _unionSubQueryPanel.UnionSubQuery.EditProps();
            }

            base.OnDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && FocusedControl != null && FocusedControl is LinkControl)
            {
                Link l = ((LinkControl)FocusedControl).Link;
                if (!l.IsDisposing)
                {
                    if (l.QueryBuilder.LinkOptions.LinkManipulations != LinkManipulations.Deny)
                    {
                        // check before removal!!!
                        bool cancel = false;
                        // Handlers can veto through cancel before anything changes. The disposal
                        // is bracketed by BeginUpdate and EndUpdate, with EndUpdate in finally so
                        // the query leaves update mode even if Dispose throws.
                        this.QueryBuilder.OnLinkDeleting(this.QueryBuilder, l.DatasourceGroup.Query, l, ref cancel);
                        if (!cancel)
                        {
                            this.QueryBuilder.Query.BeginUpdate();
                            try
                            {
                                ((LinkControl)FocusedControl).Link.Dispose();
                            }
                            finally
                            {
                                this.QueryBuilder.Query.EndUpdate();
                            }
                            this.Invalidate();
                        }
                        // Delete on a focused link is consumed whether or not it was removed, so
                        // base.OnKeyDown never sees it.
                        return;
                    }
                }
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// ScrollableControl calls this when a child becomes active; returning the current
        /// DisplayRectangle origin keeps the view still when a box is clicked. Only
        /// EnsureDataSourceVisible sets scrollingIntoView, so its ScrollControlIntoView call
        /// really scrolls.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            if (scrollingIntoView != true)
            {
                return new Point(DisplayRectangle.X, DisplayRectangle.Y);
            }
            return base.ScrollToControl(activeControl);
        }
        private bool scrollingIntoView;
        public void EnsureDataSourceVisible(IDataSourceControl c)
        {
            this.scrollingIntoView = true;
            base.ScrollControlIntoView(c.GetControl());
            this.scrollingIntoView = false;
        }

        /// <summary>
        /// On a left-button press the QueryBuilder takes focus first; while SQL is loading or
        /// changing, the press is swallowed and SQLChanging is cleared, so that one press produces
        /// no OnMouseDown.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == 0x201)		// Mouse down
            {
                if (QueryBuilder.CanFocus)
                {
                    QueryBuilder.Focus();
                }

                if (this.QueryBuilder.IsSQLLoading() || this.QueryBuilder.SQLChanging)
                {
                    this.QueryBuilder.SQLChanging = false;
                    return;
                }
            }
            base.WndProc(ref msg);
        }

        void IDiagramPane.PerformLayout() {
            this.PerformLayout();
        }
    }
}
