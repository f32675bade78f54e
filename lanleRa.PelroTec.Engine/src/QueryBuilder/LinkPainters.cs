/*
 * Pluggable join-line painters: LinkPainter subclasses draw the four-point polyline a LinkControl
 * computes, using shared helpers for offset lines and for end or center marks, and
 * LinkPainterFriendlyNameAttribute gives each subclass a display name. LinkPainters is a registry
 * of painter types that creates instances by type, type name or display name through a constructor
 * taking the QueryBuilder; the name lookups fall back to LinkPainterAccess.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    #region class LinkPainterFriendlyNameAttribute
    [AttributeUsage(AttributeTargets.Class)]
    public class LinkPainterFriendlyNameAttribute : Attribute
    {
        private string fName;

        public string FriendlyName
        {
            get { return fName; }
        }

        public LinkPainterFriendlyNameAttribute(string name)
            : base()
        {
            fName = name;
        }

        public override string ToString()
        {
            return fName;
        }
    }
    #endregion class LinkPainterFriendlyNameAttribute

    #region abstract class LinkPainter
    [Serializable()]
    public abstract class LinkPainter
    {
        /// <summary>
        /// Not serialized, so a deserialized painter has no QueryBuilder; the color setters check
        /// for null before notifying it.
        /// </summary>
        [NonSerialized()]
        private QueryBuilder fQueryBuilder;

        private Color fMarkColor;
        private Color fMarkColorFocused;

        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QueryBuilder QueryBuilder
        {
            get { return fQueryBuilder; }
        }

        public Color MarkColor
        {
            get { return fMarkColor; }
            set { SetMarkColor(value); }
        }

        public Color MarkColorFocused
        {
            get { return fMarkColorFocused; }
            set { SetMarkColorFocused(value); }
        }

        // Methods
        // ************************************************
        public abstract void PaintLink(Graphics g, Point[] line, bool focused, LinkConnectToSide firstSide, LinkConnectToSide secondSide, Link link);

        public LinkPainter(QueryBuilder queryBuilder) :
            base()
        {
            fQueryBuilder = queryBuilder;
            fMarkColor = SystemColors.Control;
            fMarkColorFocused = SystemColors.ControlDark;
        }

        /// <summary>
        /// Notifies the QueryBuilder through DoUpdateControlParams only when the color actually
        /// changes and a QueryBuilder is set.
        /// </summary>
        private void SetMarkColor(Color value)
        {
            if (fMarkColor != value)
            {
                fMarkColor = value;
                if (this.QueryBuilder != null)
                    this.QueryBuilder.DoUpdateControlParams();
            }
        }

        private void SetMarkColorFocused(Color value)
        {
            if (fMarkColorFocused != value)
            {
                fMarkColorFocused = value;
                if (this.QueryBuilder != null)
                    this.QueryBuilder.DoUpdateControlParams();
            }
        }

        protected void DrawLine(Graphics g, Point[] line, Color color, int dy, int width)
        {
            Point[] fromLine = new Point[line.Length];
            Array.Copy(line, fromLine, line.Length);
            if (dy != 0)
            {
                for (int i = 0; i < fromLine.Length; i++)
                {
                    fromLine[i].Y += dy;
                }
            }
            using (Pen pen = new Pen(color, width))
                g.DrawLines(pen, fromLine);
        }

        /// <summary>
        /// Draws a rectangle 2 * amSize tall that ends at center and reaches amSize * amFactor to
        /// its left, filled first when brush is given, then outlined. Example: center (50, 20),
        /// amSize 4, amFactor 2 gives x 42 to 50 and y 16 to 24.
        /// </summary>
        protected void DrawLeftSideMark(Link link, Graphics g, Pen pen, Brush brush, Point center, int amSize, int amFactor)
        {
            Point[] point = new Point[4];
            point[0].X = center.X;
            point[0].Y = center.Y - amSize;

            point[1].X = center.X - amSize * amFactor;
            point[1].Y = center.Y - amSize;

            point[2].X = center.X - amSize * amFactor;
            point[2].Y = center.Y + amSize;

            point[3].X = center.X;
            point[3].Y = center.Y + amSize;

            if (brush != null)
            {
                g.FillPolygon(brush, point);
            }
            g.DrawPolygon(pen, point);
        }

        /// <summary>
        /// Mirror of DrawLeftSideMark: the rectangle reaches amSize * amFactor to the right of
        /// center.
        /// </summary>
        protected void DrawRightSideMark(Link link, Graphics g, Pen pen, Brush brush, Point center, int amSize, int amFactor)
        {
            Point[] point = new Point[4];
            point[0].X = center.X;
            point[0].Y = center.Y - amSize;

            point[1].X = center.X + amSize * amFactor;
            point[1].Y = center.Y - amSize;

            point[2].X = center.X + amSize * amFactor;
            point[2].Y = center.Y + amSize;

            point[3].X = center.X;
            point[3].Y = center.Y + amSize;

            if (brush != null)
            {
                g.FillPolygon(brush, point);
            }
            g.DrawPolygon(pen, point);
        }

        /// <summary>
        /// Draws a diamond whose corners lie amSize above, right of, below and left of center.
        /// </summary>
        protected void DrawCenterMark(Link link, Graphics g, Pen pen, Brush brush, Point center, int amSize)
        {
            Point[] point = new Point[4];
            point[0].X = center.X;
            point[0].Y = center.Y - amSize;

            point[1].X = center.X + amSize;
            point[1].Y = center.Y;

            point[2].X = center.X;
            point[2].Y = center.Y + amSize;

            point[3].X = center.X - amSize;
            point[3].Y = center.Y;

            if (brush != null)
            {
                g.FillPolygon(brush, point);
            }
            g.DrawPolygon(pen, point);
        }

        /// <summary>
        /// Returns the first LinkPainterFriendlyNameAttribute on the runtime type, or a fixed
        /// fallback when none is present.
        /// </summary>
        public string GetFriendlyName()
        {
            Attribute[] attributes = Attribute.GetCustomAttributes(this.GetType());
            foreach (Attribute attribute in attributes)
            {
                if (attribute is LinkPainterFriendlyNameAttribute)
                    return ((LinkPainterFriendlyNameAttribute)attribute).FriendlyName;
            }
            return "Unnamed Link Painter";
        }
    }
    #endregion abstract class LinkPainter

    #region class LinkPainters
    /// <summary>
    /// Registration order matters: lookups scan from index 0 and create the first match, and
    /// RegisterPainter does not reject duplicates.
    /// </summary>
    public class LinkPainters : List<Type>
    {
        public static string GetPainterFriendlyName(Type painterClass)
        {
            Attribute[] attributes = Attribute.GetCustomAttributes(painterClass);
            foreach (Attribute attribute in attributes)
            {
                if (attribute is LinkPainterFriendlyNameAttribute)
                    return ((LinkPainterFriendlyNameAttribute)attribute).FriendlyName;
            }
            return "Unnamed Link Painter";
        }

        /// <summary>
        /// Indexes outside 0 to Count - 1 return a fixed text instead of throwing.
        /// </summary>
        public string GetPainterFriendlyName(int i)
        {
            if ((i < 0) || (i >= this.Count))
                return "Non-registered Link Painter";
            return GetPainterFriendlyName(this[i]);
        }


        /// <summary>
        /// Returns null for an unregistered type. The type needs a public constructor taking one
        /// QueryBuilder, otherwise Activator.CreateInstance throws.
        /// </summary>
        public LinkPainter CreateByType(Type type, QueryBuilder queryBuilder)
        {
            for (int c = 0; c < this.Count; c++)
            {
                if (type == this[c])
                    return (LinkPainter)Activator.CreateInstance(this[c], new object[] { queryBuilder });
            }
            return null;
        }

        /// <summary>
        /// Compares Type.Name, the short name without namespace, so two registered types with the
        /// same short name resolve to the first; unknown names yield a LinkPainterAccess instead of
        /// null.
        /// </summary>
        public LinkPainter CreateByName(string name, QueryBuilder queryBuilder)
        {
            for (int c = 0; c < this.Count; c++)
            {
                if (name == this[c].Name)
                    return (LinkPainter)Activator.CreateInstance(this[c], new object[] { queryBuilder });
            }
            return new LinkPainterAccess(queryBuilder);
        }

        /// <summary>
        /// Same fallback as CreateByName, matching display names; types sharing a name or lacking
        /// the attribute resolve to the first match.
        /// </summary>
        public LinkPainter CreateByFriendlyName(string name, QueryBuilder queryBuilder)
        {
            for (int c = 0; c < this.Count; c++)
            {
                if (name == GetPainterFriendlyName(this[c]))
                    return (LinkPainter)Activator.CreateInstance(this[c], new object[] { queryBuilder });
            }
            return new LinkPainterAccess(queryBuilder);
        }

        /// <summary>
        /// Names follow registration order, so an index into this array is an index into the list.
        /// </summary>
        public string[] GetPaintersFriendlyNames()
        {
            string[] result = new string[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                result[i] = GetPainterFriendlyName(i);
            }
            return result;
        }

        public void RegisterPainter(Type painterClass)
        {
            this.Add(painterClass);
        }
    }
    #endregion class LinkPainters
}
