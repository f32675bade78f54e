/*
 * Shows the union operator between navigation bar items as a small picture box. The text is a
 * short code and the tooltip the full operator, both rebuilt by UpdateContent. Painting uses an
 * image from the syntax provider for the operator read from the query's AST. A mouse release opens
 * a menu of the provider's operators, each wired to the query's SetUnionOperatorEvent.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;

    [ToolboxItem(false)]
    internal class UnionOperator : PictureBox
    {
        /// <summary>
        /// Owner passed to the constructor; it supplies the query builder, syntax provider, AST and
        /// SQL context.
        /// </summary>
        private QueryBase fQueryBase;
        private String fUnionOperator;
        private bool fAll;
        private System.Windows.Forms.ToolTip fTip;

        /// <summary>
        /// Gets or sets current union operator.
        /// </summary>
        public String Operator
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

        /// <summary>
        /// Gets or sets current the flag of 'all' union operator.
        /// </summary>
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

        public UnionOperator(ControlOwner AOwner) : base()
        {
            Width = 16;
            Height = 16;
            fUnionOperator = "union";
            SizeMode = PictureBoxSizeMode.CenterImage;
            fAll = false;
            // The owner must be a QueryBase, or the cast throws.
            fQueryBase = (QueryBase)AOwner;
            Font = new Font("Arial", 13.0F, FontStyle.Bold);
            UpdateContent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            System.Drawing.Image c;
            // The image follows the operator in the AST, not fUnionOperator; without a syntax
            // provider the background is filled instead.
            if(fQueryBase.QueryBuilder.SyntaxProvider != null)
            {
                String QUnion;
                QUnion = fQueryBase.astQueryBase.GetSimpleUnionOperator(fQueryBase.SQLContext.SQLBuilderExpression);
                c = fQueryBase.QueryBuilder.SyntaxProvider.GetUnionOperatorImage(QUnion);
            }
            else
                c = null;

            if (c != null)
            {
                GraphicsUnit Unit;
                RectangleF Bounds;
                Unit = GraphicsUnit.World;
                // GetBounds in world units gives the image's own rectangle, so it is drawn at its
                // own size.
                Bounds = c.GetBounds(ref Unit);
                pe.Graphics.DrawImage(c, Bounds);
            }
            else
                pe.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
            base.OnPaint(pe);
        }

        protected override void OnDragDrop(DragEventArgs drgevent) 
        {
          base.OnDragDrop(drgevent);
        }

        protected override void OnDragOver(DragEventArgs drgevent) 
        {
            // The operator never accepts drops.
            drgevent.Effect = DragDropEffects.None;
            base.OnDragOver(drgevent);
        }

        protected override void OnMouseUp(MouseEventArgs e) 
        {
            // When a syntax provider is set, any mouse button opens the operator menu at the click point.
            if (fQueryBase.QueryBuilder.SyntaxProvider != null)
            {
                GetPopupMenu();
                fQueryBase.QueryBuilder.PopupMenuPopup(this, fQueryBase, new Point(e.X, e.Y));
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        private void SetAll(bool Value)
        {
            // Only a change rebuilds text and tooltip, relayouts the parent and repaints.
            if (fAll != Value)
            {
                fAll = Value;
                UpdateContent();
                ReAlign();
                Invalidate();
            }
        }

        private void SetUnionOperator(String Value)
        {
            // Null or empty falls back to "union". Text and tooltip pick up the new value only at
            // the next UpdateContent call.
            if (fUnionOperator != Value)
            {
                if(!String.IsNullOrEmpty(Value))
                {
                    fUnionOperator = Value;
                }
                else
                {
                    fUnionOperator = "union";
                }
            }
        }

        public void UpdateContent()
        {
            Char Symbol;
            String Result;
            System.Windows.Forms.ToolTip Tip;

            // Needs an operator of at least two characters: "union" gives "n", or "na" with All,
            // and the tooltip "union all".
            Symbol = Char.ToLower(fUnionOperator[1]);

            Result = Symbol.ToString();
            if (All) Result += "a";
            Text = Result;

            Result = fUnionOperator.ToLower();
            if (All) Result += " all";
            // The ToolTip is created on the first call and reused afterwards.
            if (fTip == null)
                fTip = new System.Windows.Forms.ToolTip();
            Tip = fTip;
            Tip.SetToolTip(this, Result);
        }

        protected ContextMenu GetPopupMenu()
        {
            List<String> List;
            String Operator;

            List = new List<String>();
            // The current operator and each list entry are compared in upper case, so the entry
            // matching the AST operator gets a true flag whatever its case.
            Operator = fQueryBase.astQueryBase.GetSimpleUnionOperator(fQueryBase.SQLContext.SQLBuilderExpression).ToUpper();
            fQueryBase.QueryBuilder.SyntaxProvider.GetUnionOperatorList(List);
            // The query builder's shared menu is cleared and refilled, then returned after
            // PopupMenuCompleted.
            fQueryBase.QueryBuilder.PopupMenuClear();

            for (int i = 0; i < List.Count; i++)
            {
                fQueryBase.QueryBuilder.PopupMenuAddItem(null, List[i], new EventHandler(fQueryBase.SetUnionOperatorEvent), false,
                    Operator == List[i].ToUpper(), true, null);
            }
            fQueryBase.QueryBuilder.PopupMenuCompleted();
            return fQueryBase.QueryBuilder.PopupMenu;
        }

       public void ReAlign()
        {
            if (Parent != null)
                Parent.PerformLayout();
        }
    }
}
