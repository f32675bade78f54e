/*
 * Written for the build: the split button the map setup screens declare (SplitButtonDemo.SplitButton,
 * as the classic designers name it). A button with an arrow part on its right that drops down its
 * ContextMenuStrip below it; with AlwaysDropDown the whole button drops the menu down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplitButtonDemo
{
    public class SplitButton : Button
    {
        private const int ArrowWidth = 16;

        public bool AlwaysDropDown { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = Width - ArrowWidth + 4, y = Height / 2 - 2;
            pevent.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left && ContextMenuStrip != null && (AlwaysDropDown || mevent.X >= Width - ArrowWidth))
            {
                ContextMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (AlwaysDropDown && ContextMenuStrip != null)
            {
                return;
            }
            base.OnClick(e);
        }
    }
}
