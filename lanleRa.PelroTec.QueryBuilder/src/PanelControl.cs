/*
 * Panel with four border flags, all true by default, plus virtual accessors for whether its scroll
 * bars are shown. Setting any flag stores it, asks the parent, if there is one, to redo its layout
 * and invalidates the panel. No check is made for an unchanged value, so repeating an assignment
 * repeats the layout and repaint.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    internal class PanelControl : Panel
    {
        private bool fTopBorder;
        private bool fLeftBorder;
        private bool fBottomBorder;
        private bool fRightBorder;

        [DefaultValue(true)]
        public bool TopBorder
        {
            get
            {
                return fTopBorder;
            }

            set
            {
                SetTopBorder(value);
            }
        }

        [DefaultValue(true)]
        public bool LeftBorder
        {
            get
            {
                return fLeftBorder;
            }

            set
            {
                SetLeftBorder(value);
            }
        }

        [DefaultValue(true)]
        public bool BottomBorder
        {
            get
            {
                return fBottomBorder;
            }

            set
            {
                SetBottomBorder(value);
            }
        }

        [DefaultValue(true)]
        public bool RightBorder
        {
            get
            {
                return fRightBorder;
            }

            set
            {
                SetRightBorder(value);
            }
        }

        public PanelControl()
            : base()
        {
            fTopBorder = true;
            fLeftBorder = true;
            fBottomBorder = true;
            fRightBorder = true;
        }

        private void SetBottomBorder(bool Value)
        {
            fBottomBorder = Value;
            if (Parent != null)
            {
                Parent.PerformLayout();
            }

            Invalidate();
        }

        private void SetLeftBorder(bool Value)
        {
            fLeftBorder = Value;
            if (Parent != null)
            {
                Parent.PerformLayout();
            }

            Invalidate();
        }

        private void SetRightBorder(bool Value)
        {
            fRightBorder = Value;
            if (Parent != null)
            {
                Parent.PerformLayout();
            }

            Invalidate();
        }

        private void SetTopBorder(bool Value)
        {
            fTopBorder = Value;
            if (Parent != null)
            {
                Parent.PerformLayout();
            }

            Invalidate();
        }

        /// <summary>
        /// Returns the protected ScrollableControl.VScroll state; since the method is virtual, a
        /// subclass can report its own scroll bar instead.
        /// </summary>
        public virtual bool GetVScrollVisible()
        {
            return VScroll;
        }

        public virtual bool GetHScrollVisible()
        {
            return HScroll;
        }
    }
}
