/*
 * A caption label that draws a horizontal rule from just after its text to its right edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal class GroupLabel : System.Windows.Forms.Label
    {
        public GroupLabel()
        {
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleLeft;
            ForeColor = Color.CornflowerBlue;
        }

        /// <summary>
        /// The rule starts 5 pixels past the measured text width and one pixel below the vertical
        /// middle, and ends 2 pixels inside the right edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Size size = TextRenderer.MeasureText(Text, Font);
            Point p1 = new Point(this.ClientRectangle.Left + Padding.Left + size.Width + 5, this.ClientRectangle.Height / 2 + 1);
            Point p2 = new Point(this.ClientRectangle.Right - 2, this.ClientRectangle.Height / 2 + 1);
            e.Graphics.DrawLine(SystemPens.ControlDark, p1, p2);
        }
    }
}
