/*
 * Lays out the union navigation bar as one row of controls built from the query's union tree.
 * Layout first refreshes each node's union operator, then walks the tree depth first and places
 * every visible control from left to right. Drag handlers compare positions of subqueries and
 * groups in the same depth-first flat list.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    [ToolboxItem(false)]
    internal class UnionNavBar : Panel
    {
        private QueryTabSheet fQueryTabSheet;
        public QueryTabSheet QueryTabSheet { 
            get
            {
                return fQueryTabSheet;
            } 
        }

        public UnionNavBar(QueryTabSheet qts) : base()
        {
            this.fQueryTabSheet = qts;
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// Depth-first list in which a subquery appears once and a group twice, around its
        /// contents: root [Q1, G[Q2, Q3]] gives [Q1, G, Q2, Q3, G].
        /// </summary>
        internal void BuildList(ArrayList l, UnionGroup q)
        {
            for (int i = 0; i < q.Count; i++)
            {
                if (q.Items[i] is UnionSubQuery)
                    l.Add(q.Items[i]);
                if (q.Items[i] is UnionGroup)
                {
                    l.Add(q.Items[i]);
                    BuildList(l, ((UnionGroup)q.Items[i]));
                    l.Add(q.Items[i]);
                }
            }
        }

        /// <summary>
        /// Each item adds its operator control first, then its button, or its brackets around its
        /// children's controls: [Q1, G[Q2]] gives op, Q1 button, op, "(", op, Q2 button, ")".
        /// </summary>
        protected void BuildControlList(ArrayList l, UnionGroup q)
        {
            for (int i = 0; i < q.Count; i++)
            {
                l.Add(q.Items[i].UnionOperator);
                if (q.Items[i] is UnionSubQuery)
                {
                    l.Add(((UnionSubQuery)q.Items[i]).UnionButton);
                }
                else
                if (q.Items[i] is UnionGroup)
                {
                    l.Add(((UnionGroup)q.Items[i]).LeftBracket);
                    BuildControlList(l, ((UnionGroup)q.Items[i]));
                    l.Add(((UnionGroup)q.Items[i]).RightBracket);
                }
            }
        }

        /// <summary>
        /// q must be in l. Blanking its first occurrence lets the second IndexOf find the closing
        /// one, and the entry is restored before returning.
        /// </summary>
        internal void FindQueryBounds(ArrayList l, UnionGroup q, out int i1, out int i2)
        {
            i1 = l.IndexOf(q);
            l[i1] = null;
            i2 = l.IndexOf(q);
            l[i1] = q;
        }

        /// <summary>
        /// Places one control at the rectangle's left edge and advances X by its width. Brackets
        /// take the full height, and operators are centred: a bar height of 24 and an operator
        /// height of 16 give Y = 4.
        /// </summary>
        private void AlignNavbarButtons(System.Windows.Forms.Control AControlAligned, ref Rectangle AlignRect)
        {
            int X = AlignRect.Left;
            int Y = AlignRect.Top;
            int W = AControlAligned.Width;
            int H = AControlAligned.Height;
            AlignRect.X += W;
            if (AControlAligned is Bracket)
                H = AlignRect.Bottom - AlignRect.Top;
            if (AControlAligned is UnionOperator)
            {
                Y = (AlignRect.Bottom - AlignRect.Top - H)/2;
            }
            AControlAligned.SetBounds(X, Y, W, H);
        }

        protected override void OnLayout(LayoutEventArgs e) 
        {
            ArrayList l;
            Control c;
            Rectangle AlignRect;
            int i;

            Point P = ClientRectangle.Location;
            AlignRect = new Rectangle(P, ClientRectangle.Size);
            l = new ArrayList();
            BuildList(l, fQueryTabSheet.Query);
            for (i = 0; i < l.Count; i++)
                ((QueryBase)l[i]).UpdateUnionOperator();
            l.Clear();
            BuildControlList(l, fQueryTabSheet.Query);
            for  (i = 0; i < l.Count; i++)
            {
                c = (Control)l[i];
                if ((c != null) && (c.Visible))
                    AlignNavbarButtons(c, ref AlignRect);
            }
            base.OnLayout(e);
        }

        /// <summary>
        /// Sums the widths of the visible child controls, which the row layout places side by side.
        /// </summary>
        internal int CalcWidth()
        {
            int i, r;
            r = 0;
            for (i = 0; i < Controls.Count; i++)
                if (Controls[i].Visible)
                    r += Controls[i].Width;
            return r;
        }

        public void ReAlign()
        {
            PerformLayout();
            if (Parent != null)
              Parent.PerformLayout();
        }
    }
}
