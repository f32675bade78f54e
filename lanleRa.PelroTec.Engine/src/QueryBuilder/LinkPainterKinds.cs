/*
 * The three link painters LinkPainters registers: Simple draws the bare line; Access draws it with
 * a small block at each end, on the side of the window the line meets, filled where that side is
 * an outer side; MSSQL draws it with a diamond in the middle, filled when the line is focused.
 */
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [LinkPainterFriendlyName("Simple")]
    public class LinkPainterSimple : LinkPainter
    {
        public LinkPainterSimple(QueryBuilder queryBuilder) : base(queryBuilder) { }

        public override void PaintLink(Graphics g, Point[] line, bool focused, LinkConnectToSide firstSide, LinkConnectToSide secondSide, Link link)
        {
            DrawLine(g, line, focused ? SystemColors.Highlight : SystemColors.ControlDarkDark, 0, 1);
        }
    }

    [LinkPainterFriendlyName("MS Access")]
    public class LinkPainterAccess : LinkPainter
    {
        public LinkPainterAccess(QueryBuilder queryBuilder) : base(queryBuilder) { }

        public override void PaintLink(Graphics g, Point[] line, bool focused, LinkConnectToSide firstSide, LinkConnectToSide secondSide, Link link)
        {
            Color color = focused ? SystemColors.Highlight : SystemColors.ControlDarkDark;
            DrawLine(g, line, color, 0, focused ? 2 : 1);
            using (Pen pen = new Pen(color))
            using (Brush brush = new SolidBrush(focused ? MarkColorFocused : MarkColor))
            {
                // A null link makes both flags false, so neither end mark gets the brush and both
                // are drawn unfilled.
                bool leftOuter = link != null && link.LeftType == LinkSideType.Outer;
                bool rightOuter = link != null && link.RightType == LinkSideType.Outer;
                // The first point pairs with firstSide and the last point with secondSide, so the
                // line needs at least one point or the indexing throws.
                DrawSideMark(link, g, pen, leftOuter ? brush : null, line[0], firstSide);
                DrawSideMark(link, g, pen, rightOuter ? brush : null, line[line.Length - 1], secondSide);
            }
        }

        private void DrawSideMark(Link link, Graphics g, Pen pen, Brush brush, Point center, LinkConnectToSide side)
        {
            // Any side value other than Left, not only Right, takes the right-side mark.
            if (side == LinkConnectToSide.Left)
                DrawLeftSideMark(link, g, pen, brush, center, 3, 2);
            else
                DrawRightSideMark(link, g, pen, brush, center, 3, 2);
        }
    }

    [LinkPainterFriendlyName("MS SQL Server")]
    public class LinkPainterMSSQL : LinkPainter
    {
        public LinkPainterMSSQL(QueryBuilder queryBuilder) : base(queryBuilder) { }

        public override void PaintLink(Graphics g, Point[] line, bool focused, LinkConnectToSide firstSide, LinkConnectToSide secondSide, Link link)
        {
            Color color = focused ? SystemColors.Highlight : SystemColors.ControlDarkDark;
            DrawLine(g, line, color, 0, 1);
            // The mark sits on the middle segment: 4 points give indices 1 and 2, and 5 points
            // also give 1 and 2, so an odd count uses the segment just before the middle point.
            // Fewer than two points make the first index negative and throw.
            Point a = line[line.Length / 2 - 1], b = line[line.Length / 2];
            // Integer division truncates, so a = (0,0) and b = (5,3) give the center (2,1).
            Point center = new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2);
            // The pen and brush live only inside this block, so the mark must be drawn before it
            // ends and they are disposed.
            using (Pen pen = new Pen(color))
            using (Brush brush = new SolidBrush(focused ? MarkColorFocused : MarkColor))
            {
                DrawCenterMark(link, g, pen, brush, center, 4);
            }
        }
    }
}
