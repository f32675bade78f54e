/*
 * Hosts the diagram of one union sub-query. Data source controls and link controls are child
 * controls, but the links themselves are painted straight onto the pane by walking the FROM
 * clause's tree of data source groups. Mouse down and mouse up hit-test that same tree, so a click
 * either focuses a link or clears the focus, and a right click opens the popup for the link or for
 * the sub-query. Double click and Delete act on whichever link control FocusedControl holds.
 * Tree-node drags that carry a Tag become new metadata objects, and all other drag data goes to
 * the owning QueryBuilder.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Container for visual components, inner component of <see cref='QueryBuilder'/>
    /// </summary>
    [ToolboxItem(false)]
    public class DiagramPane : Panel
    {
        private QueryBuilder fQueryBuilder;
        private Control fFocusedControl;
        /// <summary>
        /// The sub-query tab that owns this pane; its UnionSubQuery.FromClause is the root group
        /// used for painting and hit-testing.
        /// </summary>
        private UnionSubQueryPanel fTab;

        /// <summary>
        /// Query builder
        /// </summary>
        public QueryBuilder QueryBuilder
        {
            get
            {
                return fQueryBuilder;
            }
        }
        /// <summary>
        /// Rewritten on every scroll as the number of DataSourceControl children; this class never
        /// reads it.
        /// </summary>
        internal int fDoNotSnap = 0;

        /// <summary>
        /// Control which have focus
        /// </summary>
        public Control FocusedControl
        {
            get
            {
                return fFocusedControl;
            }
            set
            {
                SetFocusedControl(value);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tab">tab which contain diagram pane</param>
        public DiagramPane(UnionSubQueryPanel tab)
        {
            fTab = tab;
            // The query builder is taken from the tab, so the tab must already be attached to one
            // when the pane is built.
            fQueryBuilder = fTab.QueryBuilder;
            SuspendLayout();
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer gives flicker-free
            // drawing of links in OnPaint; Selectable lets Focus() in OnMouseDown make the pane
            // receive the Delete key in OnKeyDown.
            SetStyle(ControlStyles.ContainerControl
                | ControlStyles.UserPaint
                | ControlStyles.Selectable
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);


            Text = "Query Builder Diagram Pane";
            AllowDrop = true;
            AutoScroll = true;            
            // Leaves 20 pixels of scrollable space beyond the right and bottom edges of the
            // furthest child.
            AutoScrollMargin = new Size(20, 20);
            AutoSize = false;
            ResumeLayout();
        }

        /// <summary>
        /// Intercept scroll event
        /// </summary>
        /// <param name="se"></param>
        protected override void OnScroll(ScrollEventArgs se)
        {
            // Counts the DataSourceControl children, e.g. three tables and two links on the pane
            // give 3.
            fDoNotSnap = 0;
            foreach (Control c in Controls)
                if (c is DataSourceControl)
                    fDoNotSnap++;
            base.OnScroll(se);
        }

        /// <summary>
        /// Intercept mouse wheel
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Paints a group's own links first and then recurses into nested groups, so links at every
        /// depth of the FROM clause are drawn; links whose controls are not yet created are
        /// skipped.
        /// </summary>
        private void PaintLinksOfDatasourceGroup(Graphics g, DatasourceGroup dg)
        {
            foreach (Link dl in dg.Links)
                if (dl.ControlsCreated)
                    dl.LinkControl.PaintLink(g);
            foreach (DataSourceBase ds in dg.Items)
                if (ds is DatasourceGroup)
                    PaintLinksOfDatasourceGroup(g, (DatasourceGroup)ds);
        }

        /// <summary>
        /// Depth-first search that returns the first link whose control contains p. The group's own
        /// links are checked before its nested groups, and once a nested group returns a hit, the
        /// remaining groups are not searched; null means no link is under p.
        /// </summary>
        private Link HitTestDatasourceLinks(Point p, DatasourceGroup dg)
        {
            Link Result = null;
            foreach (Link dl in dg.Links)
                if (dl.ControlsCreated && dl.LinkControl.HitTest(p))
                {
                    Result = dl;
                    break;
                }
            if (Result == null)
                foreach (DataSourceBase ds in dg.Items)
                    if ((Result == null) && (ds is DatasourceGroup))
                        Result = HitTestDatasourceLinks(p, (DatasourceGroup)ds);
            return Result;
        }

        /// <summary>
        /// Intercept paint event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the links are drawn here; base.OnPaint is not called, so Paint event handlers
            // on the pane are not raised.
            PaintLinksOfDatasourceGroup(e.Graphics, fTab.UnionSubQuery.FromClause);
        }

        /// <summary>
        /// Intercept layout event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Visible link controls are realigned before the base layout runs, so they follow the
            // data source controls they connect.
            foreach (Control c in Controls)
                if ((c is LinkControl) && (c.Visible))
                    ((LinkControl)c).AlignLink();
            base.OnLayout(e);
        }

        /// <summary>
        /// Intercept drag over event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragOver(DragEventArgs e)
        {
            // The effect starts at None, so drags that are not accepted end with no effect unless
            // the forwarded QueryBuilder handler sets one.
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                if (((TreeNode)e.Data.GetData(typeof(TreeNode))).Tag != null)
                    e.Effect = DragDropEffects.Copy;
                else
                    QueryBuilder.ForwardedDragOver(e);
            }
            else
                QueryBuilder.ForwardedDragOver(e);
            base.OnDragOver(e);
        }

        /// <summary>
        /// Intercept drag drop event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragDrop(DragEventArgs e)
        {
            TreeNode tn = null;
            if ((e.Data != null) && (e.Data.GetDataPresent(typeof(TreeNode))))
            {
                tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
                // e.X and e.Y are screen coordinates in WinForms drag events and are passed on
                // unconverted.
                if ((tn != null) && (tn.Tag != null))
                    QueryBuilder.fMetadataTree.AddMetadataObjectFromNodeAt(tn, new Point(e.X, e.Y));
                else
                    QueryBuilder.ForwardedDragDrop(e);
            }
            else
                QueryBuilder.ForwardedDragDrop(e);
            base.OnDragDrop(e);
        }

        private void SetFocusedControl(Control Value)
        {
            // While disposing, the reference is only cleared and nothing is invalidated.
            if (this.Disposing)
            {
                fFocusedControl = null;
            }
            else
            {
                if (fFocusedControl != Value)
                {
                    // The old control is invalidated before the swap and the new control after
                    // it, so each repaints with its new focus state.
                    if (fFocusedControl != null)
                        fFocusedControl.Invalidate();
                    Control PrevFocusedControl = fFocusedControl;
                    fFocusedControl = Value;
                    if (fFocusedControl != null)
                        fFocusedControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// Find suitable position for new <paramref name="c"/> control
        /// </summary>
        /// <param name="c">control</param>
        /// <returns>point for new control</returns>
        public Point FindPos(DataSourceControl c)
        {
            // Scans columns DeltaLeft apart from the left edge. In each column it steps down past
            // stacked data source controls and picks the column whose free slot is highest. With
            // the display origin at 0,0 and a default object width of 150, the columns start at x
            // = 10, 220, 430 and so on.
            Point Result = new Point();
            int PaneLeft;
            int PaneTop;
            int DeltaLeft;
            int AddTop;
            int LeftLimit;
            int i;
            int XPos;
            int YPos;
            int MinYPos;
            bool HasRects;
            int PaneWidth;

            PaneLeft = DisplayRectangle.X + 10;
            PaneTop = DisplayRectangle.Y + 10;
            AddTop = 20;
            DeltaLeft = 60 + QueryBuilder.DefaultDiagramObjectWidth;
            LeftLimit = int.MaxValue;
            MinYPos = int.MaxValue;
            XPos = PaneLeft;
            // Width fallback chain: the pane's own client width, then the query builder's, then
            // 800; any result under 300 becomes 500, so a 250-pixel pane is treated as 500 wide.
            PaneWidth = ClientSize.Width;
            if (PaneWidth == 0)
                PaneWidth = QueryBuilder.ClientSize.Width;
            if (PaneWidth == 0)
                PaneWidth = 800;
            if (PaneWidth < 300)
                PaneWidth = 500;
            // A column is tried only if the new control fits entirely before PaneWidth; if even
            // the first column does not fit, the loop never runs and both coordinates stay
            // int.MaxValue.
            while (XPos + c.Width < PaneWidth)
            {
                YPos = PaneTop;
                do
                {
                    HasRects = false;
                    for (i = 0; i < Controls.Count; i++)
                    {
                        if ((Controls[i] != c) && (Controls[i] is DataSourceControl))
                        {
                            // Only a control whose top-left corner sits exactly on (XPos, YPos)
                            // counts as occupying the slot; a control moved by any amount no
                            // longer blocks it.
                            if ((Controls[i].Top == YPos) && (Controls[i].Left == XPos))
                            {
                                // With snapping, a 100-pixel control at y = 10 moves the slot to
                                // 130, and a snap height of 16 rounds that down to 128.
                                YPos += Controls[i].Height + AddTop;
                                if ((QueryBuilder.SnapDiagramObjects) && (QueryBuilder.SnapSize.Height != 0))
                                    YPos -= YPos % QueryBuilder.SnapSize.Height;
                                HasRects = true;
                                break;
                            }
                        }
                    }
                }
                while (HasRects);
                // The strict comparison keeps the leftmost column when several columns offer the
                // same top.
                if (YPos < MinYPos)
                {
                    LeftLimit = XPos;
                    MinYPos = YPos;
                }
                XPos += DeltaLeft;
            }
            Result.X = LeftLimit;
            Result.Y = MinYPos;
            return Result;
        }

        /// <summary>
        /// Returns states of vertical scroll bar
        /// </summary>
        /// <returns></returns>
        public virtual bool GetVScrollVisible()
        {
            return VScroll;
        }

        /// <summary>
        /// Returns states of horizontal scroll bar
        /// </summary>
        /// <returns></returns>
        public virtual bool GetHScrollVisible()
        {
            return HScroll;
        }

        /// <summary>
        /// Intercept mouse down event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click on a link focuses its control, and a click anywhere else clears the focus;
            // the pane then takes keyboard focus and repaints so the link highlight changes.
            Link dl = HitTestDatasourceLinks(e.Location, fTab.UnionSubQuery.FromClause);
            if (dl == null)
                FocusedControl = null;
            else
                FocusedControl = dl.LinkControl;
            Focus();
            Invalidate();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Intercept mouse up event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A mouse up over a link is consumed for every button and never reaches the base
            // handler; only the right button opens that link's popup.
            Link dl = HitTestDatasourceLinks(e.Location, fTab.UnionSubQuery.FromClause);
            if (dl != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    dl.LinkControl.GetPopupMenu();
                    // The popup is placed at the cursor position converted to pane client
                    // coordinates.
                    QueryBuilder.PopupMenuPopup(dl.LinkControl, dl, PointToClient(Control.MousePosition));
                }
                return;
            }

            // A right click on empty diagram space opens the sub-query's own popup menu.
            if (e.Button == MouseButtons.Right)
            {
                fTab.UnionSubQuery.GetPopupMenuWA();
                QueryBuilder.PopupMenuPopup(this, fTab.UnionSubQuery, PointToClient(Control.MousePosition));
                return;
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Intercept double click event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            // Edits the focused link's properties in a form centred on the parent, then repaints
            // to show the changes.
            if ((FocusedControl != null) && (FocusedControl is LinkControl))
            {
                ((LinkControl)FocusedControl).Link.EditProps(FormStartPosition.CenterParent);
                Invalidate();
            }
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Intercept key down event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && (FocusedControl != null) && (FocusedControl is LinkControl))
            {
                // Disposing the link is bracketed by BeginUpdate and EndUpdate, and the finally
                // block closes the update even if Dispose throws; the Delete key is then not
                // passed on to the base handler.
                QueryBuilder.Query.BeginUpdate();
                try
                {
                    ((LinkControl)FocusedControl).Link.Dispose();
                }
                finally
                {
                    QueryBuilder.Query.EndUpdate();
                }
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Ovveride standart method
        /// </summary>
        /// <param name="activeControl"></param>
        /// <returns></returns>
        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the current display origin keeps the scroll position unchanged when a
            // child control gets focus.
            return new Point(DisplayRectangle.X, DisplayRectangle.Y);
        }
    }
}
