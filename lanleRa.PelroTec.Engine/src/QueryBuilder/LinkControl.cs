/*
 * A zero-sized control standing for one join Link; it paints nothing itself, and the diagram pane
 * calls PaintLink, HitTest and AlignLink on it. Each paint converts the two joined field
 * rectangles into pane coordinates, picks which side of each box the line leaves from, stores a
 * four-point polyline in _line and hands it to the QueryBuilder's LinkStyle painter or the default
 * one. HitTest tests the mouse against that same polyline, so a line can be hit only after it has
 * been painted. It also builds the link's context menu, whose outer-join items toggle the link's
 * side types.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [System.ComponentModel.ToolboxItem(false)]
    public sealed class LinkControl : Control
    {
    	#region Private Fields
    	private IDiagramPane _diagramPane;
        private Link _link;
		
        #region Ловля мышью области линии
        /// <summary>
        /// Side of each field box the line leaves from; set by AlignLink and passed to the painter.
        /// </summary>
        private LinkConnectToSide _firstSide;
        private LinkConnectToSide _secondSide;
        #endregion
        #endregion
        
        #region Public Properties
		internal IDiagramPane DiagramPane {
			get { return _diagramPane; }
			set { _diagramPane = value; }
		}

        public LinkConnectToSide FirstSide
        {
            get { return _firstSide; }
        }

        public LinkConnectToSide SecondSide
        {
            get { return _secondSide; }
        }

        public Link Link
        {
            get { return _link; }
        }
        #endregion

        /// <summary>
        /// Size zero at the origin keeps the control from covering any part of the diagram; the
        /// line exists only as pane painting.
        /// </summary>
        public LinkControl(Link link)
        {
            _link = link;
            Dock = DockStyle.None;
            MaximumSize = new Size(0, 0);
            Location = new Point(0, 0);
            Size = new Size(0, 0);
            TabStop = true;
            SetStyle(ControlStyles.Selectable, true);
            Visible = true;
        }

        /// <summary>
        /// Repaints the parent so the removed link's line disappears.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Parent != null)
                Parent.Invalidate();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns a zero-height horizontal stub at the vertical middle of r, reaching
        /// queryBuilderEnterLineSize outward from the chosen edge; on the Left side Width is
        /// negative, so Right lies left of Left. Example with a size of 10: r from x 100 to 250 and
        /// y 40 to 60 on the Left side gives X 100, Right 90, Y 50.
        /// </summary>
        private Rectangle CalcEnterLine(Rectangle r, LinkConnectToSide side, LinkSideType linkType)
        {
            Rectangle result = new Rectangle();
            result.Y = (r.Top + r.Bottom) / 2;
            result.Height = 0;
            if (side == LinkConnectToSide.Left)
            {
                result.X = r.Left;
                result.Width = -Helpers.queryBuilderEnterLineSize;
            }
            else
            {
                result.X = r.Right;
                result.Width = Helpers.queryBuilderEnterLineSize;
            }

            return result;
        }

        /// <summary>
        /// Points run box edge, stub end, stub end, box edge: _line[0] and [1] come from the first
        /// stub, [2] and [3] from the second in reverse, so the line goes out from the first field,
        /// across, and into the second.
        /// </summary>
        private void CalcLinkPoints(Rectangle firstRect, Rectangle secondRect)
        {
            // Line creation
            Graphics g = this.DiagramPane.GetControl().CreateGraphics();
            Rectangle first = CalcEnterLine(firstRect, _firstSide, this.Link.LeftType);
            Rectangle second = CalcEnterLine(secondRect, _secondSide, this.Link.RightType);

            _line[0].X = first.Left;
            _line[0].Y = first.Top;
            _line[1].X = first.Right;
            _line[1].Y = first.Bottom;
            _line[2].X = second.Right;
            _line[2].Y = second.Bottom;
            _line[3].X = second.Left;
            _line[3].Y = second.Top;
            g.Dispose();
        }

        /// <summary>
        /// Refills the QueryBuilder's shared popup rather than owning one, so it must run just
        /// before the menu is shown; returns null and leaves the popup untouched when link
        /// manipulation is denied.
        /// </summary>
        public ContextMenu GetPopupMenu()
        {
            if (this.Link.QueryBuilder.LinkOptions.LinkManipulations != LinkManipulations.Deny)
            {
                this.Link.QueryBuilder.PopupMenuClear();
                this.Link.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemove", Helpers.strRemove), 
                    new EventHandler(this.Link.RemoveEvent), false, false, true, null);
                this.Link.QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
                if (this.Link.QueryBuilder.LinkOptions.LinkManipulations != LinkManipulations.Deny)
                {
                    // && binds tighter than ||, so From links always get the outer-join items
                    // while Where links get them only when the syntax provider supports Oracle or
                    // Transact-SQL joins. Each item is passed whether that side is already Outer.
                    if ((this.Link.Place == LinkPlace.From)
                        || (this.Link.Place == LinkPlace.Where)
                        && ((this.Link.SQLContext.SyntaxProvider.IsSupportOracleJoins()) ||
                            (this.Link.SQLContext.SyntaxProvider.IsSupportTransactSQLJoins())))
                    {
                        string str = Helpers.Localizer.GetString("strSelectAllRowsFrom", Helpers.strSelectAllRowsFrom);
                        this.Link.QueryBuilder.PopupMenuAddItem(null, string.Format(str, this.Link.LeftDatasource.Caption), new EventHandler(SelectAllRowsFromLeft), false,
                            (this.Link.LeftType == LinkSideType.Outer), true, null);
                        this.Link.QueryBuilder.PopupMenuAddItem(null, string.Format(str, this.Link.RightDatasource.Caption), new EventHandler(SelectAllRowsFromRight), false,
                            (this.Link.RightType == LinkSideType.Outer), true, null);
                        this.Link.QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
                    }
                }

                this.Link.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strEdit", Helpers.strEdit),
                    new EventHandler(this.Link.OnEditPropsEvent), true, false, true, null);
                this.Link.QueryBuilder.PopupMenuCompleted();
                return this.Link.QueryBuilder.PopupMenu;
            }
            else
                return null;
        }


        /// <summary>
        /// Returns without changes until both data sources have created controls. When one field
        /// rectangle lies fully left of the other, the line runs between the facing edges; when
        /// they overlap horizontally, both ends use the side whose edges are closer. Example: left
        /// field 100 to 250, right field 120 to 300 gives |100-120| = 20 against |250-300| = 50, so
        /// both ends use Left.
        /// </summary>
        public void AlignLink()
        {
            LinkControl link_control = this;

            Link Link = link_control.Link;
            DataSource rs = Link.RightDatasource;
            if (rs == null || (!rs.ControlsCreated) || Disposing)
            {
                return;
            }
            DataSource ls = Link.LeftDatasource;
            if (ls == null || (!ls.ControlsCreated) || Disposing)
            {
                return;
            }

            Rectangle lClient = ls.CalcFieldRect(Link.LeftField);
            Rectangle lRect = _diagramPane.GetControl().RectangleToClient(ls.DSControl.RectangleToScreen(lClient));

            Rectangle rClient = rs.CalcFieldRect(Link.RightField);
            Rectangle rRect = _diagramPane.GetControl().RectangleToClient(rs.DSControl.RectangleToScreen(rClient));

            int left, top, width, height;
            if (lRect.Right < rRect.Left)
            {	// distance between
                left = lRect.Right;
                top = Math.Min(lRect.Top, rRect.Top);
                width = rRect.Left - left;
                height = Math.Max(lRect.Bottom, rRect.Bottom) - top;
                _firstSide = LinkConnectToSide.Right;
                _secondSide = LinkConnectToSide.Left;
            }
            else if (rRect.Right < lRect.Left)
            {	// distance between
                left = rRect.Right;
                top = Math.Min(lRect.Top, rRect.Top);
                width = lRect.Left - left;
                height = Math.Max(lRect.Bottom, rRect.Bottom) - top;
                _firstSide = LinkConnectToSide.Left;
                _secondSide = LinkConnectToSide.Right;
            }
            else
            {	// intersect
                if (Math.Abs(lRect.Left - rRect.Left) <= Math.Abs(lRect.Right - rRect.Right))
                {	// left from left
                    left = Math.Min(lRect.Left, rRect.Left) - Helpers.queryBuilderEnterLineSize;
                    top = Math.Min(lRect.Top, rRect.Top);
                    width = Math.Max(lRect.Left, rRect.Left) - left;
                    height = Math.Max(lRect.Bottom, rRect.Bottom) - top;
                    _firstSide = LinkConnectToSide.Left;
                    _secondSide = LinkConnectToSide.Left;
                }
                else
                {	// right from right
                    left = Math.Min(lRect.Right, rRect.Right) - Helpers.queryBuilderEnterLineSize;
                    top = Math.Min(lRect.Top, rRect.Top);
                    width = Math.Max(lRect.Right, rRect.Right) - left;
                    height = Math.Max(lRect.Bottom, rRect.Bottom) - top;
                    _firstSide = LinkConnectToSide.Right;
                    _secondSide = LinkConnectToSide.Right;
                }
            }
            // min width
            if (width < Helpers.queryBuilderEnterLineSize)
            {
                int l = left + width - Helpers.queryBuilderEnterLineSize;
                int r = left + Helpers.queryBuilderEnterLineSize;
                left = l;
                width = r - l;
            }
            // height
            int deltaY = 20;
            // width
            top -= deltaY;
            left -= 2;
            height += deltaY * 2 + 1;
            width += 4;
            link_control.CalcLinkPoints(lRect, rRect);
        }

        /// <summary>
        /// Lays out the whole parent pane, whose OnLayout realigns every visible link, not only
        /// this one; needs a parent.
        /// </summary>
        public void ReAlign()
        {
            this.Parent.PerformLayout();
        }

        /// <summary>
        /// Builds the three segments of _line and tests them with a 10-pixel pen, so a point within
        /// about 5 pixels of the line counts as a hit.
        /// </summary>
        public bool HitTest(Point p)
        {
            using (GraphicsPath path = new GraphicsPath())
            using (Pen pen = new Pen(Color.Black, 10))
            {
                path.AddLine(_line[0].X, _line[0].Y, _line[1].X, _line[1].Y);
                path.AddLine(_line[1].X, _line[1].Y, _line[2].X, _line[2].Y);
                path.AddLine(_line[2].X, _line[2].Y, _line[3].X, _line[3].Y);
                return path.IsOutlineVisible(p, pen);
            }
        }

        /// <summary>
        /// Recomputed on every paint; shared with HitTest and passed to the painter, which receives
        /// this array itself.
        /// </summary>
        private Point[] _line = new Point[4];
        /// <summary>
        /// Skips painting while either box is missing or being disposed. Field rectangles go from
        /// box client to screen to pane client before CalcLinkPoints, and the link is drawn
        /// highlighted when the pane's FocusedControl is this control.
        /// </summary>
        public void PaintLink(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            DataSource rs = this.Link.RightDatasource;
            if (rs == null || (!rs.ControlsCreated) || rs.DSControl == null || rs.DSControl.Disposing)
            {
                return;
            }

            DataSource ls = this.Link.LeftDatasource;
            if (ls == null || (!ls.ControlsCreated) || ls.DSControl == null || ls.DSControl.Disposing)
            {
                return;
            }

            Rectangle lClient = ls.CalcFieldRect(this.Link.LeftField);
            Rectangle lRect = _diagramPane.GetControl().RectangleToClient(ls.DSControl.RectangleToScreen(lClient));
            Rectangle rClient = rs.CalcFieldRect(this.Link.RightField);
            Rectangle rRect = _diagramPane.GetControl().RectangleToClient(rs.DSControl.RectangleToScreen(rClient));
            // painting
            this.CalcLinkPoints(lRect, rRect);
            if (_link.QueryBuilder.LinkStyle != null)
                _link.QueryBuilder.LinkStyle.PaintLink(g, _line, _diagramPane.FocusedControl == this, _firstSide, _secondSide, _link);
            else
                Helpers.DefaultLinkPainter.PaintLink(g, _line, _diagramPane.FocusedControl == this, _firstSide, _secondSide, _link);
        }

        /// <summary>
        /// Toggles the left side between Inner and Outer; any other side type is left as it is.
        /// </summary>
        private void SelectAllRowsFromLeft(object sender, EventArgs e)
        {
            switch (this.Link.LeftType)
            {
                case LinkSideType.Inner:
                    this.Link.LeftType = LinkSideType.Outer;
                    break;
                case LinkSideType.Outer:
                    this.Link.LeftType = LinkSideType.Inner;
                    break;
            }
        }

        private void SelectAllRowsFromRight(object sender, EventArgs e)
        {
            switch (this.Link.RightType)
            {
                case LinkSideType.Inner:
                    this.Link.RightType = LinkSideType.Outer;
                    break;
                case LinkSideType.Outer:
                    this.Link.RightType = LinkSideType.Inner;
                    break;
            }
        }
    }
}
