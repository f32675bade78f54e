/*
 * Draws the parentheses that mark a union group in the union navigation bar and lets the user drag
 * them to change grouping. Bracket records a drag box on mouse down and starts a move drag once
 * the pointer leaves it. LeftBracket and RightBracket show "(" and ")" and decide which drops they
 * accept. A dropped bracket goes to the group's AddToBegin/RemoveFromBegin or
 * AddToEnd/RemoveFromEnd calls. A dropped UnionButton is placed by comparing positions in
 * UnionNavBar.BuildList's flat list, either through InsertBefore/InsertAfter or by reparenting the
 * subquery into the group.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    /// <summary>
    /// Shared base of both brackets: a fixed-size, non-selectable label tied to one union group.
    /// </summary>
    [ToolboxItem(false)]
    internal class Bracket : Label
    {
        /// <summary>
        /// Group whose start or end this bracket marks; drop handlers on other controls read it
        /// from the dragged bracket.
        /// </summary>
        internal UnionGroup fQuery;
        /// <summary>
        /// Area around the last press point; Rectangle.Empty means no press is pending, so no drag
        /// can start.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;

        public Bracket(UnionGroup q)
            : base()
        {
            fQuery = q;
            TextAlign = ContentAlignment.MiddleLeft;
            Width = 10;
            Font = new Font("Arial", 11.0F, FontStyle.Bold);
            AllowDrop = true;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
            SetStyle(ControlStyles.StandardClick, false);
        }

        /// <summary>
        /// Centres a box of the system drag size on the press point: a 4x4 drag size and a press at
        /// (20,30) give a 4x4 box whose corner is (18,28).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Size dragSize = SystemInformation.DragSize;
            dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragBoxFromMouseDown = Rectangle.Empty;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// A drag starts only while the left button is held and the pointer has left the box, so a
        /// plain click starts none. The bracket itself is the drag data, and targets look it up by
        /// its concrete type.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if ((dragBoxFromMouseDown != Rectangle.Empty) && (!dragBoxFromMouseDown.Contains(e.X, e.Y)))
                  DoDragDrop(this, DragDropEffects.Move);
            }
            base.OnMouseMove(e);
        }

        protected virtual ContextMenu GetPopupMenu()
        {
            return fQuery.GetPopupMenu();
        }
        public void ReAlign()
        {
            Parent.PerformLayout();
        }
}

    [ToolboxItem(false)]
    internal class LeftBracket : Bracket
    {

        public LeftBracket(UnionGroup q) : base(q)
        {
            Text = "(";
        }

        /// <summary>
        /// A right click builds this bracket's menu and then pops up the query builder menu at the
        /// cursor, converted to client coordinates; the returned menu is not used here.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) 
        {
            if (e.Button == MouseButtons.Right)
              {
                GetPopupMenu();
                fQuery.QueryBuilder.PopupMenuPopup(this, fQuery, PointToClient(Control.MousePosition));
              }
            else
              base.OnMouseUp(e);
        }

        /// <summary>
        /// Effect starts as None, so any drag data not matched below is refused.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent) 
        {
            drgevent.Effect = DragDropEffects.None;
            if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket src;
                src = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // Another left bracket is accepted if it is this one, or if it belongs to a
                // sibling group placed after this group. Example: parent items [Q1, G1, G2];
                // dragging G2's "(" over G1's gives 1 < 2, so Move.
                if ((src == this) || 
                    ((src.fQuery.ParentQuery == fQuery.ParentQuery) &&
                     (fQuery.ParentQuery.Items.IndexOf(fQuery) < 
                       fQuery.ParentQuery.Items.IndexOf(src.fQuery)))
                   )
                    drgevent.Effect = DragDropEffects.Move;
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket src;
                src = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // A right bracket is accepted only from the group that directly contains this
                // group.
                if (src.fQuery == fQuery.ParentQuery)
                    drgevent.Effect = DragDropEffects.Move;
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragOver(drgevent);
        }

        protected override ContextMenu GetPopupMenu()
        {
            return fQuery.LeftBracketPopupMenu();
        }

        protected override void OnDragDrop(DragEventArgs drgevent) 
        {
            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                int i1, i2;
                ArrayList l;
                UnionButton src;
                l = new ArrayList();
                src = (UnionButton)drgevent.Data.GetData(typeof(UnionButton));
                ((UnionNavBar)Parent).BuildList(l, fQuery.RootQuery);
                // BuildList puts a group's first occurrence before its contents, so i1 is the
                // opening bracket's position. Example: flat list [Q1, G, Q2, G, Q3]; dropping Q1
                // gives i1 = 1, i2 = 0, so Q1 moves into G; dropping Q2 or Q3 gives i1 < i2, so
                // InsertBefore is called.
                i1 = l.IndexOf(fQuery);
                i2 = l.IndexOf(src.fUnionSubQuery);
                if (i1 < i2)
                    fQuery.InsertBefore(src.fUnionSubQuery);
                else
                {
                    // Reparenting puts the subquery into the group's Items; index 0 then places it
                    // right after "(", and the bar is realigned when a root query exists.
                    src.fUnionSubQuery.ParentQuery = fQuery;
                    i1 = fQuery.Items.IndexOf(src.fUnionSubQuery);
                    Helpers.IListMove(fQuery.Items, i1, 0);
                    if (fQuery.RootQuery != null)
                      fQuery.RootQuery.QueryPage.UnionNavBar.ReAlign();
                }
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket src;
                src = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // Dropping the bracket on itself returns before the base handler runs.
                if (src == this)
                    return;
                if (src.fQuery == fQuery.ParentQuery)
                    src.fQuery.RemoveFromBegin(fQuery);
                else
                    src.fQuery.AddToBegin(fQuery);
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket src;
                src = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                if (src.fQuery == fQuery.ParentQuery)
                    src.fQuery.RemoveFromEnd(fQuery);
                else
                    src.fQuery.AddToEnd(fQuery);
            }
            base.OnDragDrop(drgevent);
        }
    }

    /// <summary>
    /// Closing bracket ")" of a group; its drop rules mirror LeftBracket with the positions
    /// reversed.
    /// </summary>
    [ToolboxItem(false)]
    internal class RightBracket : Bracket
    {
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
                fQuery.QueryBuilder.PopupMenuPopup(this, fQuery, PointToClient(Control.MousePosition));
            }
            else
                base.OnMouseUp(e);
        }

        protected override void OnDragOver(DragEventArgs drgevent) 
        {
            drgevent.Effect = DragDropEffects.None;
            if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket src;
                src = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // Accepted if it is this bracket, or if it comes from a sibling group placed
                // before this group: for items [G1, G2], dragging G1's ")" over G2's gives 1 > 0.
                if ((src == this) || 
                    ((src.fQuery.ParentQuery == fQuery.ParentQuery) &&
                     (fQuery.ParentQuery.Items.IndexOf(fQuery) > 
                       fQuery.ParentQuery.Items.IndexOf(src.fQuery)))
                   )
                    drgevent.Effect = DragDropEffects.Move;
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket src;
                src = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                if (src.fQuery == fQuery.ParentQuery)
                    drgevent.Effect = DragDropEffects.Move;
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragOver(drgevent);
        }

        protected override ContextMenu GetPopupMenu()
        {
            return fQuery.RightBracketPopupMenu();
        }

        protected override void OnDragDrop(DragEventArgs drgevent) 
        {
            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                int i1, i2;
                ArrayList l;
                UnionButton src;
                l = new ArrayList();
                src = (UnionButton)drgevent.Data.GetData(typeof(UnionButton));
                ((UnionNavBar)Parent).BuildList(l, fQuery.RootQuery);
                ((UnionNavBar)Parent).FindQueryBounds(l, fQuery, out i1, out i2);
                // FindQueryBounds leaves i2 at the group's second occurrence, its closing bracket,
                // and i1 is then reused for the subquery. Example: [Q1, G, Q2, G, Q3]; dropping Q3
                // gives i2 = 3 < i1 = 4, so Q3 becomes G's last item; Q1 or Q2 goes to
                // InsertAfter.
                i1 = l.IndexOf(src.fUnionSubQuery);
                if (i2 < i1)
                {
                    // After reparenting, moving the subquery to the last index places it just
                    // before ")".
                    src.fUnionSubQuery.ParentQuery = fQuery;
                    i1 = fQuery.Items.IndexOf(src.fUnionSubQuery);
                    Helpers.IListMove(fQuery.Items, i1, (fQuery.Items.Count - 1));
                    if (fQuery.RootQuery != null)
                      fQuery.RootQuery.QueryPage.UnionNavBar.ReAlign();
                }
                else
                    fQuery.InsertAfter(src.fUnionSubQuery);
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket src;
                src = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                if (src.fQuery == fQuery.ParentQuery)
                    src.fQuery.RemoveFromBegin(fQuery);
                else
                    src.fQuery.AddToBegin(fQuery);
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket src;
                src = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // Only a dragged right bracket can be this control, so the self check sits in this
                // branch.
                if (src == this)
                    return;
                if (src.fQuery == fQuery.ParentQuery)
                    src.fQuery.RemoveFromEnd(fQuery);
                else
                    src.fQuery.AddToEnd(fQuery);
            }
            base.OnDragDrop(drgevent);
        }
    }
}
