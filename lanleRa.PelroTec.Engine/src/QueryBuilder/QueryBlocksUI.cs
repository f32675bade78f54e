/*
 * Provides the small Windows Forms controls of the union navigation bar: a subquery button,
 * opening and closing group brackets, and an operator icon. Dragging a button or bracket starts a
 * Move drag that carries the control itself. The target's OnDragOver checks the dragged type and
 * how the groups are nested to decide whether Move is allowed. OnDragDrop then reorders subqueries
 * or widens or narrows groups through the UnionSubQuery and UnionGroup methods. Reordering
 * compares positions in a flat list that the parent UnionNavBar builds from the root query, so
 * buttons and brackets must sit directly in a UnionNavBar. Right-clicks fill the query builder's
 * shared popup menu and then show it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Radio button drawn as a push button that stands for one UnionSubQuery. Because it is a
    /// RadioButton, checking it unchecks the other auto-check radio buttons in the same container,
    /// so only one subquery button appears pressed at a time.
    /// </summary>
    [ToolboxItem(false)]
    public sealed class UnionButton : RadioButton, IUnionButton
    {
        /// <summary>
        /// Subquery this button stands for; it is set once in the constructor and exposed read-only
        /// through UnionSubQuery.
        /// </summary>
        private readonly UnionSubQuery fUnionSubQuery;
        /// <summary>
        /// Client point of the last mouse press. Mouse up sets X to -10 to mark that no press is in
        /// progress, so later moves cannot start a drag.
        /// </summary>
        private Point fDownPos;
        ///////////////////////////////////
        /// Properties
        public UnionSubQuery UnionSubQuery
        {
            get
            {
                return fUnionSubQuery;
            }
        }
        ///////////////////////////////////
        /// overrides    
        public UnionButton(UnionSubQuery unionSubQuery)
            : base()
        {
            fUnionSubQuery = unionSubQuery;
            // Fixed width 24 and the fixed-size styles keep the button from resizing, and
            // Selectable off with TabStop false keeps it out of keyboard focus. StandardClick and
            // StandardDoubleClick are switched on so the Click and DoubleClick overrides are
            // raised.
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleLeft;
            Width = 24;
            Text = "Q";
            Font = new Font("Arial", 11, FontStyle.Bold);
            AllowDrop = true;
            UseVisualStyleBackColor = true;
            TabStop = false;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
        }
        protected override void OnClick(EventArgs e)
        {
            // The subquery becomes the root query's ActiveUnionSubquery before the base raises
            // Click, so Click handlers already see the new active subquery.
            fUnionSubQuery.RootQuery.ActiveUnionSubquery = fUnionSubQuery;
            base.OnClick(e);
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            fUnionSubQuery.OnEditPropsEvent(this, EventArgs.Empty);
            base.OnDoubleClick(e);
        }
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Three payload kinds are handled here; any other payload reaches the base handler
            // with the model unchanged.
            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                UnionButton unionButton;
                ArrayList unionList;
                int dropIndex;
                int dragIndex;

                unionButton = (UnionButton)drgevent.Data.GetData(typeof(UnionButton));
                // The parent UnionNavBar flattens the whole tree from the root query, so positions
                // can be compared across nested groups. Example: in flat order [A, B, C], dropping
                // C on A gives dropIndex 0 < dragIndex 2, so C goes before A; dropping A on C
                // gives 2 > 0, so A goes after C. Equal indexes take the InsertAfter branch.
                unionList = new ArrayList();
                ((UnionNavBar)Parent).BuildList(unionList, fUnionSubQuery.RootQuery);
                dropIndex = unionList.IndexOf(fUnionSubQuery);
                dragIndex = unionList.IndexOf(unionButton.UnionSubQuery);
                if (dropIndex < dragIndex)
                    fUnionSubQuery.InsertBefore(unionButton.UnionSubQuery);
                else
                    fUnionSubQuery.InsertAfter(unionButton.UnionSubQuery);
            }
            else if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket leftBracket;

                leftBracket = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // A left bracket from this subquery's own group shrinks that group from its start.
                // A left bracket from another group pulls this subquery into that group's start;
                // OnDragOver only allows that for a later sibling group.
                if (Equals(leftBracket.Query, fUnionSubQuery.ParentQuery))
                    leftBracket.Query.RemoveFromBegin(fUnionSubQuery);
                else
                    leftBracket.Query.AddToBegin(fUnionSubQuery);
            }
            else if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket rightBracket;
                rightBracket = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // Mirror of the left-bracket case: the own group's right bracket shrinks the group
                // from its end, and an earlier sibling group's right bracket extends that group's
                // end to include this subquery.
                if (Equals(rightBracket.Query, fUnionSubQuery.ParentQuery))
                    rightBracket.Query.RemoveFromEnd(fUnionSubQuery);
                else
                    rightBracket.Query.AddToEnd(fUnionSubQuery);
            }

            // The base raises DragDrop only after the model has changed, so DragDrop handlers see
            // the new order.
            base.OnDragDrop(drgevent);
        }
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // The effect starts at None, so any other payload, or a bracket that fails the rules
            // below, is refused.
            drgevent.Effect = DragDropEffects.None;

            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            else if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket leftBracket = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // A left bracket is accepted if it belongs to this subquery's own group, or to a
                // sibling group under the same parent that comes after this subquery in Items. &&
                // binds tighter than ||, so the index test applies only to the sibling case.
                if (Equals(leftBracket.Query, fUnionSubQuery.ParentQuery) ||
                    Equals(leftBracket.Query.ParentQuery, fUnionSubQuery.ParentQuery) &&
                    fUnionSubQuery.ParentQuery.Items.IndexOf(fUnionSubQuery) < fUnionSubQuery.ParentQuery.Items.IndexOf(leftBracket.Query))
                {
                    drgevent.Effect = DragDropEffects.Move;
                }
            }
            else if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket rightBracket = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // Mirror of the left-bracket rule: the own group, or a sibling group that comes
                // before this subquery in the parent's Items.
                if (Equals(rightBracket.Query, fUnionSubQuery.ParentQuery) ||
                     Equals(rightBracket.Query.ParentQuery, fUnionSubQuery.ParentQuery) &&
                     fUnionSubQuery.ParentQuery.Items.IndexOf(fUnionSubQuery) > fUnionSubQuery.ParentQuery.Items.IndexOf(rightBracket.Query))
                {
                    drgevent.Effect = DragDropEffects.Move;
                }
            }

            base.OnDragOver(drgevent);
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // A press checks the button at once. OnMouseMove requires Checked, so only the pressed
            // button can start a drag.
            Checked = true;

            fDownPos.X = mevent.X;
            fDownPos.Y = mevent.Y;

            base.OnMouseDown(mevent);
        }
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            if (fDownPos.X != -10 && Checked && mevent.Button == MouseButtons.Left)
            {
                // A drag starts once the pointer moves more than 4 pixels on either axis with the
                // left button held. Example: pressed at (5,5), a move to (10,5) differs by 5 and
                // starts it, but (9,8) does not. The button itself is the drag data, so targets
                // read it back by type.
                if (Math.Abs(mevent.X - fDownPos.X) > 4 || Math.Abs(mevent.Y - fDownPos.Y) > 4)
                    DoDragDrop(this, DragDropEffects.Move);
            }

            base.OnMouseMove(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // The marker is reset for every button, including right, before any popup is shown.
            fDownPos.X = -10;
            if (mevent.Button == MouseButtons.Right)
            {
                // The returned menu is not used here; PopupMenuPopup then receives this control,
                // the subquery and the cursor position in client coordinates. Right releases skip
                // the base handler.
                GetPopupMenu();
                fUnionSubQuery.QueryBuilder.PopupMenuPopup(this, fUnionSubQuery, this.PointToClient(Control.MousePosition));
            }
            else
                base.OnMouseUp(mevent);
        }
        /// <summary>
        /// Lets code that holds only an IUnionButton reach the underlying control.
        /// </summary>
        public Control GetControl()
        {
            return this;
        }
        public void ReAlign()
        {
            // Lays out the container's children again; does nothing while the button has no
            // parent.
            if (Parent != null)
                Parent.PerformLayout();
        }
        private ContextMenu GetPopupMenu()
        {
            return fUnionSubQuery.GetPopupMenu();
        }
        /// <summary>
        /// Explicit interface member that forwards to the inherited RadioButton.Checked.
        /// </summary>
        bool IUnionButton.Checked
        {
            get
            {
                return Checked;
            }
            set
            {
                Checked = value;
            }
        }
    }
    ///////////////////////////////////
    ///
    [ToolboxItem(false)]
    public class Bracket : Label
    {
        /// <summary>
        /// Bracket is the label base for the opening and closing marks of one UnionGroup; this
        /// field is that group, which subclasses and drop targets read through Query.
        /// </summary>
        private readonly UnionGroup fQuery;
        /// <summary>
        /// Rectangle of SystemInformation.DragSize centred on the last press point. It is empty
        /// when no press is active, and a drag begins only after the pointer leaves it with the
        /// left button down.
        /// </summary>
        private Rectangle fDragBoxFromMouseDown;
        ///////////////////////////////////
        /// Properties
        public UnionGroup Query
        {
            get
            {
                return fQuery;
            }
        }
        ///////////////////////////////////
        /// overrides
        public Bracket(UnionGroup query)
            : base()
        {
            fQuery = query;
            // Narrow, fixed-size label that never takes focus. StandardClick is turned off, so
            // plain mouse releases raise no Click event.
            Width = 10;
            TextAlign = ContentAlignment.MiddleLeft;
            Font = new Font("Arial", 11, FontStyle.Bold);
            AllowDrop = true;
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.StandardClick, false);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Size dragSize;

            dragSize = SystemInformation.DragSize;
            // Example: with a DragSize of 4 by 4 and a press at (10,10), the box spans (8,8) to
            // (12,12), and small moves inside it are ignored.
            fDragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing empties the box, so a later move without a new press cannot start a drag.
            fDragBoxFromMouseDown = Rectangle.Empty;

            base.OnMouseUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            const MouseButtons mouseButtons = MouseButtons.Left;

            // (e.Button & Left) == Left holds whenever the left button is among the buttons held,
            // even with others pressed.
            if (((e.Button & mouseButtons) == mouseButtons) && (fDragBoxFromMouseDown != Rectangle.Empty) &&
                !fDragBoxFromMouseDown.Contains(e.X, e.Y))
                DoDragDrop(this, DragDropEffects.Move);

            base.OnMouseMove(e);
        }
        /// <summary>
        /// Base menu comes from the group; LeftBracket and RightBracket override it with their own
        /// bracket menus.
        /// </summary>
        protected virtual ContextMenu GetPopupMenu()
        {
            return fQuery.GetPopupMenu();
        }
        public void ReAlign()
        {
            Parent.PerformLayout();
        }
    }
    ///////////////////////////////////
    ///
    [ToolboxItem(false)]
    public sealed class LeftBracket : Bracket
    {
        /// <summary>
        /// Opening bracket of a group. It accepts union buttons and brackets and moves them into or
        /// out of the group's start.
        /// </summary>
        public LeftBracket(UnionGroup q)
            : base(q)
        {
            Text = "(";
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right release fetches the left-bracket menu, then calls PopupMenuPopup with
                // this bracket, its group and the cursor in client coordinates. Other buttons go
                // to the base, which clears the drag box.
                GetPopupMenu();
                Query.QueryBuilder.PopupMenuPopup(this, Query, this.PointToClient(Control.MousePosition));
            }
            else
                base.OnMouseUp(e);
        }
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            drgevent.Effect = DragDropEffects.None;
            if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket leftBracket = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // Accepts its own bracket, whose drop does nothing, or the left bracket of a
                // sibling group that comes after this group in the shared parent's Items.
                if (Equals(leftBracket, this) ||
                    Equals(leftBracket.Query.ParentQuery, Query.ParentQuery) &&
                    Query.ParentQuery.Items.IndexOf(Query) < Query.ParentQuery.Items.IndexOf(leftBracket.Query))
                {
                    drgevent.Effect = DragDropEffects.Move;
                }
            }
            else if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket rightBracket = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // A right bracket is accepted only from the group that directly contains this
                // group.
                if (Equals(rightBracket.Query, Query.ParentQuery))
                    drgevent.Effect = DragDropEffects.Move;
            }
            else if (drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.UnionButton") ||
                     drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.DevExpressUnionButton"))
            {
                drgevent.Effect = DragDropEffects.Move;
            }

            base.OnDragOver(drgevent);
        }
        protected override ContextMenu GetPopupMenu()
        {
            return Query.LeftBracketPopupMenu();
        }
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.UnionButton") ||
                drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.DevExpressUnionButton"))
            {
                IUnionButton unionButton;
                ArrayList unionList;
                int dropIndex;
                int dragIndex;

                // GetData returns null when the format is absent, so the second name is tried;
                // either type is then used only through IUnionButton.
                unionButton = (IUnionButton)drgevent.Data.GetData("lanleRa.PelroTec.Engine.QueryBuilder.UnionButton");
                if (unionButton == null)
                    unionButton = (IUnionButton)drgevent.Data.GetData("lanleRa.PelroTec.Engine.QueryBuilder.DevExpressUnionButton");

                unionList = new ArrayList();
                ((UnionNavBar)Parent).BuildList(unionList, Query.RootQuery);
                // Both positions come from the same flat list of the whole tree. If this group
                // comes first, the subquery is placed just before the group, outside it. Otherwise
                // it is reparented into this group and moved to index 0 of Items, becoming the
                // group's first member.
                dropIndex = unionList.IndexOf(Query);
                dragIndex = unionList.IndexOf(unionButton.UnionSubQuery);

                if (dropIndex < dragIndex)
                    Query.InsertBefore(unionButton.UnionSubQuery);
                else
                {
                    unionButton.UnionSubQuery.ParentQuery = Query;
                    dropIndex = Query.Items.IndexOf(unionButton.UnionSubQuery);
                    Helpers.IListMove(Query.Items, dropIndex, 0);
                    // Moving Items directly needs an explicit realign of the navigation bar; this
                    // is skipped when there is no root query.
                    Query.RootQuery?.QueryPage.UnionNavBar.ReAlign();
                }
            }
            else if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket leftBracket;

                leftBracket = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));

                // Dropping the bracket on itself changes nothing and also skips the base drop
                // handler.
                if (Equals(leftBracket, this))
                    return;
                // The parent group's left bracket releases this group from the parent's start; a
                // later sibling's left bracket pulls this group into that sibling's start.
                if (Equals(leftBracket.Query, Query.ParentQuery))
                    leftBracket.Query.RemoveFromBegin(Query);
                else
                    leftBracket.Query.AddToBegin(Query);
            }
            else if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket rightBracket;

                rightBracket = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // The enclosing group's right bracket, the only one OnDragOver lets through,
                // releases this group from that group's end.
                if (Equals(rightBracket.Query, Query.ParentQuery))
                    rightBracket.Query.RemoveFromEnd(Query);
                else
                    rightBracket.Query.AddToEnd(Query);
            }

            base.OnDragDrop(drgevent);
        }
    }
    ///////////////////////////////////
    ///
    [ToolboxItem(false)]
    public class RightBracket : Bracket
    {
        /// <summary>
        /// Closing bracket of a group; its drag and drop rules mirror LeftBracket, with start and
        /// end swapped.
        /// </summary>
        public RightBracket(UnionGroup q)
            : base(q)
        {
            Text = ")";
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                GetPopupMenu();
                Query.QueryBuilder.PopupMenuPopup(this, Query, this.PointToClient(Control.MousePosition));
            }
            else
                base.OnMouseUp(e);
        }
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            drgevent.Effect = DragDropEffects.None;

            if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket rightBracket = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // Accepts its own bracket, whose drop returns early, or the right bracket of a
                // sibling group that comes before this group in the shared parent's Items.
                if (Equals(rightBracket, this) ||
                    Equals(rightBracket.Query.ParentQuery, Query.ParentQuery) &&
                    Query.ParentQuery.Items.IndexOf(Query) > Query.ParentQuery.Items.IndexOf(rightBracket.Query))
                {
                    drgevent.Effect = DragDropEffects.Move;
                }
            }
            else if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket leftBracket = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // A left bracket is accepted only from the group that directly contains this
                // group.
                if (Equals(leftBracket.Query, Query.ParentQuery))
                    drgevent.Effect = DragDropEffects.Move;
            }
            else if (drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.UnionButton") ||
                     drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.DevExpressUnionButton"))
            {
                drgevent.Effect = DragDropEffects.Move;
            }

            base.OnDragOver(drgevent);
        }
        protected override ContextMenu GetPopupMenu()
        {
            return Query.RightBracketPopupMenu();
        }
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.UnionButton") ||
                drgevent.Data.GetDataPresent("lanleRa.PelroTec.Engine.QueryBuilder.DevExpressUnionButton"))
            {
                int dropIndex;
                int dragIndex;
                ArrayList unionList;
                IUnionButton unionButton;

                unionList = new ArrayList();

                unionButton = (IUnionButton)drgevent.Data.GetData("lanleRa.PelroTec.Engine.QueryBuilder.UnionButton");
                if (unionButton == null)
                    unionButton = (IUnionButton)drgevent.Data.GetData("lanleRa.PelroTec.Engine.QueryBuilder.DevExpressUnionButton");
                ((UnionNavBar)Parent).BuildList(unionList, Query.RootQuery);
                ((UnionNavBar)Parent).FindQueryBounds(unionList, Query, out dropIndex, out dragIndex);
                // The first out value of FindQueryBounds is overwritten at once with the button's
                // flat position; only the second, held in dragIndex, is compared. When the button
                // lies past it, the subquery is reparented into this group and moved to the last
                // slot of Items. Otherwise it is inserted after the group.
                dropIndex = unionList.IndexOf(unionButton.UnionSubQuery);
                if (dragIndex < dropIndex)
                {
                    unionButton.UnionSubQuery.ParentQuery = Query;
                    dragIndex = Query.Items.IndexOf(unionButton.UnionSubQuery);
                    Helpers.IListMove(Query.Items, dragIndex, Query.Items.Count - 1);
                    // As in LeftBracket, moving Items directly is followed by an explicit realign
                    // of the navigation bar.
                    Query.RootQuery?.QueryPage.UnionNavBar.ReAlign();
                }
                else
                    Query.InsertAfter(unionButton.UnionSubQuery);
            }
            else if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket leftBracket;
                leftBracket = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                if (Equals(leftBracket.Query, Query.ParentQuery))
                    leftBracket.Query.RemoveFromBegin(Query);
                else
                    leftBracket.Query.AddToBegin(Query);
            }
            else if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket rightBracket;

                rightBracket = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // Dropping the bracket on itself returns early and also skips the base handler.
                if (Equals(rightBracket, this))
                    return;
                if (Equals(rightBracket.Query, Query.ParentQuery))
                    rightBracket.Query.RemoveFromEnd(Query);
                else
                    rightBracket.Query.AddToEnd(Query);
            }

            base.OnDragDrop(drgevent);
        }
    }
    ///////////////////////////////////
    /// UnionOperator
    [ToolboxItem(false)]
    public sealed class UnionOperator : PictureBox
    {
        /// <summary>
        /// Tooltip shows the full lower-case operator name, such as "union all"; the icon itself is
        /// drawn in OnPaint.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Owner passed to the constructor, cast to QueryBase. It supplies the SQL AST, the syntax
        /// provider and the shared popup menu.
        /// </summary>
        private QueryBase fQueryBase;
        /// <summary>
        /// Never null or empty: it starts as "union", and the setter replaces null or empty with
        /// "union". UpdateContent relies on this when it reads the first character.
        /// </summary>
        private string fUnionOperator;
        private bool fAll;
        ///////////////////////////////////
        /// properties
        public string Operator
        {
            get
            {
                return fUnionOperator;
            }
            set
            {
                SetUnionOperator(value);
            }
        }
        public bool All
        {
            get
            {
                return fAll;
            }
            set
            {
                SetAll(value);
            }
        }
        ///////////////////////////////////
        /// overrides
        public UnionOperator(ControlOwner owner)
            : base()
        {
            // A 16 by 16 icon. The operator "union" and All false are set before UpdateContent
            // builds the text and tooltip. The owner must be a QueryBase, or the cast throws
            // InvalidCastException.
            Width = 16;
            Height = 16;
            fUnionOperator = "union";

            SizeMode = PictureBoxSizeMode.CenterImage;

            fAll = false;

            fQueryBase = (QueryBase)owner;
            Font = new Font("Arial", 13, FontStyle.Bold);

            UpdateContent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            Image image = null;

            // The image is picked from the operator currently in the AST, not from fUnionOperator.
            // With no syntax provider, or no image, the client area is just filled with the
            // control colour.
            if (fQueryBase.QueryBuilder.SyntaxProvider != null)
            {
                var tempUO = fQueryBase.AstQueryBase.GetSimpleUnionOperator(fQueryBase.SQLContext.SQLBuilderExpression);
                image = fQueryBase.QueryBuilder.SyntaxProvider.GetUnionOperatorImage(tempUO);
            }

            if (image != null)
            {
                // GetBounds reports the image rectangle and sets the unit, so the image is drawn
                // at its own size.
                GraphicsUnit sUnitPixel = GraphicsUnit.World;
                RectangleF bounds = image.GetBounds(ref sUnitPixel);
                pe.Graphics.DrawImage(image, bounds);
            }
            else
            {
                pe.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
            }

            base.OnPaint(pe);
        }
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // Refuses every drop, so buttons and brackets cannot be dropped on the operator icon.
            drgevent.Effect = DragDropEffects.None;

            base.OnDragOver(drgevent);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // With a syntax provider set, any mouse button opens the menu. GetPopupMenu refills the
            // shared menu, which is then shown at the release point, already in client
            // coordinates. Invalidate queues a repaint so the icon follows the operator now in the
            // AST.
            if (fQueryBase.QueryBuilder.SyntaxProvider != null)
            {
                GetPopupMenu();
                fQueryBase.QueryBuilder.PopupMenuPopup(this, fQueryBase, new Point(e.X, e.Y));
            }
            base.Invalidate();
            base.OnMouseUp(e);
        }
        private void SetAll(bool value)
        {
            // Acts only on a real change: it rebuilds text and tooltip, lays out the parent and
            // repaints. Setting the same value does nothing.
            if (fAll != value)
            {
                fAll = value;
                UpdateContent();
                ReAlign();
                Invalidate();
            }
        }
        private void SetUnionOperator(string value)
        {
            if (fUnionOperator != value)
            {
                // Null or empty falls back to "union". Only the field changes; Text and the
                // tooltip keep their old values until UpdateContent runs.
                if (!String.IsNullOrEmpty(value))
                {
                    fUnionOperator = value;
                }
                else
                {
                    fUnionOperator = "union";
                }
            }
        }
        public void UpdateContent()
        {
            // Text is the first letter in lower case, plus "a" when All is set. The tooltip is the
            // full name in lower case, plus " all". Example: "Union" with All gives "ua" and
            // "union all"; "except" without All gives "e" and "except".
            string text = Char.ToLower(fUnionOperator[0]).ToString();
            if (All)
                text += "a";
            Text = text;

            text = fUnionOperator.ToLower();
            if (All)
            {
                text += " all";
            }
            toolTip.SetToolTip(this, text);
        }
        public ContextMenu GetPopupMenu()
        {
            var items = new System.Collections.Generic.List<string>();
            // The current operator from the AST is upper-cased, so the comparison below ignores
            // case.
            var uo = fQueryBase.AstQueryBase.GetSimpleUnionOperator(fQueryBase.SQLContext.SQLBuilderExpression).ToUpper();

            fQueryBase.QueryBuilder.SyntaxProvider.GetUnionOperatorList(items);

            // The builder's popup menu is shared, so it is cleared before this icon's items are
            // added, and PopupMenuCompleted is called afterwards. Each item uses
            // SetUnionOperatorEvent as its handler. The fifth argument is true only for the item
            // equal to the current operator.
            fQueryBase.QueryBuilder.PopupMenuClear();
            for (int i = 0; i < items.Count; i++)
                fQueryBase.QueryBuilder.PopupMenuAddItem(
                    null,
                    items[i],
                    fQueryBase.SetUnionOperatorEvent,
                    false,
                    (uo == items[i].ToUpper()),
                    true,
                    null);
            fQueryBase.QueryBuilder.PopupMenuCompleted();

            return fQueryBase.QueryBuilder.PopupMenu;
        }
        public void ReAlign()
        {
            // Lays out the container again; does nothing when there is no parent.
            Parent?.PerformLayout();
        }
    }
}
