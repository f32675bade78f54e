/*
 * Shows one union subquery as a "Q" toggle button in the union navigation bar. A click makes its
 * subquery the root query's active one, and a double click raises the subquery's edit-properties
 * event. A right click shows its popup menu. A press followed by more than 4 pixels of movement
 * starts a move drag that carries the button. Dropped buttons reorder subqueries through
 * InsertBefore/InsertAfter, and dropped brackets change group membership through the group's begin
 * and end calls.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections;

    [ToolboxItem(false)]
    internal class UnionButton : RadioButton
    {
        /// <summary>
        /// Subquery this button stands for; bracket drop handlers read it from the dragged button.
        /// </summary>
        internal UnionSubQuery fUnionSubQuery;
        /// <summary>
        /// Press position for drag detection; X = -10 marks that no press is active.
        /// </summary>
        private Point fDownPos;

        public UnionButton(UnionSubQuery usq) : base()
        {
            fUnionSubQuery = usq;
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleLeft;
            Width = 24;
            Text = "Q";
            Font = new Font("Arial", 11.0F, FontStyle.Bold);
            AllowDrop = true;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
            // Unlike brackets, standard click and double click stay on, so OnClick and
            // OnDoubleClick run.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
        }
        protected override void OnClick(EventArgs e) 
        {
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
            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                int i1, i2;
                ArrayList l;
                UnionButton src;
                l = new ArrayList();
                src = (UnionButton)drgevent.Data.GetData(typeof(UnionButton));
                ((UnionNavBar)Parent).BuildList(l, fUnionSubQuery.RootQuery);
                i1 = l.IndexOf(fUnionSubQuery);
                i2 = l.IndexOf(src.fUnionSubQuery);
                // Order in BuildList's flat list decides the side. Example: [Q1, Q2, Q3]; dropping
                // Q3 on Q1 gives 0 < 2 and Q1.InsertBefore(Q3), while dropping Q1 on Q3 gives 2 >
                // 0 and Q3.InsertAfter(Q1).
                if (i1 < i2)
                    fUnionSubQuery.InsertBefore(src.fUnionSubQuery);
                else
                    fUnionSubQuery.InsertAfter(src.fUnionSubQuery);
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket src;
                src = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // A left bracket of this subquery's own group leads to RemoveFromBegin; one from
                // any other group leads to AddToBegin.
                if (src.fQuery == fUnionSubQuery.ParentQuery)
                    src.fQuery.RemoveFromBegin(fUnionSubQuery);
                else
                    src.fQuery.AddToBegin(fUnionSubQuery);
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket src;
                src = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                if (src.fQuery == fUnionSubQuery.ParentQuery)
                    src.fQuery.RemoveFromEnd(fUnionSubQuery);
                else
                    src.fQuery.AddToEnd(fUnionSubQuery);
            }
            base.OnDragDrop(drgevent);
        }

        protected override void OnDragOver(DragEventArgs drgevent) 
        {
            drgevent.Effect = DragDropEffects.None;
            // Any union button is accepted, including this one.
            if (drgevent.Data.GetDataPresent(typeof(UnionButton)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(LeftBracket)))
            {
                LeftBracket src;
                src = (LeftBracket)drgevent.Data.GetData(typeof(LeftBracket));
                // Accepted from the containing group, or from a sibling group placed after this
                // subquery. For items [Q1, G], dragging G's "(" over Q1 gives 0 < 1.
                if ((src.fQuery == fUnionSubQuery.ParentQuery) ||
                    ((src.fQuery.ParentQuery == fUnionSubQuery.ParentQuery) &&
                     (fUnionSubQuery.ParentQuery.Items.IndexOf(fUnionSubQuery) < 
                       fUnionSubQuery.ParentQuery.Items.IndexOf(src.fQuery)))
                   )
                    drgevent.Effect = DragDropEffects.Move;
            }
            else
            if (drgevent.Data.GetDataPresent(typeof(RightBracket)))
            {
                RightBracket src;
                src = (RightBracket)drgevent.Data.GetData(typeof(RightBracket));
                // Mirror rule: accepted from the containing group, or from a sibling group placed
                // before this subquery.
                if ((src.fQuery == fUnionSubQuery.ParentQuery) ||
                     ((src.fQuery.ParentQuery == fUnionSubQuery.ParentQuery) &&
                       (fUnionSubQuery.ParentQuery.Items.IndexOf(fUnionSubQuery) > 
                         fUnionSubQuery.ParentQuery.Items.IndexOf(src.fQuery)))
                    )
                    drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragOver(drgevent);
        }

        protected override void OnMouseDown(MouseEventArgs mevent) 
        {
            // Pressing checks the button at once, which OnMouseMove requires before it drags.
            Checked = true;
            fDownPos.X = mevent.X;
            fDownPos.Y = mevent.Y;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseMove(MouseEventArgs mevent) 
        {
            // Needs an active press (X not -10), a checked button and the left button, then more
            // than 4 pixels of movement on either axis: a press at (10,10) moved to (15,10) gives
            // 5 > 4.
            if ((fDownPos.X != -10) && Checked && (mevent.Button == MouseButtons.Left))
            {
                if ((Math.Abs(mevent.X - fDownPos.X) > 4) || (Math.Abs(mevent.Y - fDownPos.Y) > 4))
                    DoDragDrop(this, DragDropEffects.Move);
            }
            base.OnMouseMove(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent) 
        {
            // Ends the press so later moves can't drag; a right click builds and shows the menu
            // instead of running the base handler.
            fDownPos.X = -10;
            if (mevent.Button == MouseButtons.Right)
              {
                GetPopupMenu();
                fUnionSubQuery.QueryBuilder.PopupMenuPopup(this, fUnionSubQuery, PointToClient(Control.MousePosition));
              }
            else
              base.OnMouseUp(mevent);
        }

        public void ReAlign()
        {
            if (Parent != null)
                Parent.PerformLayout();
        }

        protected ContextMenu GetPopupMenu()
        {
            return fUnionSubQuery.GetPopupMenu();
        }
    }
}
