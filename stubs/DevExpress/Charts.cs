// Stand-in for DevExpress.XtraCharts: a ChartControl that paints its series' points as bars
// (horizontal when the XY diagram is Rotated) with value labels; axis, range and style settings
// are kept as plain values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Most chart settings here are only stored. Painting reads just the diagram's Rotated flag,
    /// the value axis's VisualRange maximum, each bar view's BarWidth and Color, and the series
    /// label options. Adding series or points through their collections repaints the control, and
    /// each point is drawn as one bar in a slot of equal size.
    /// </summary>
    public enum ViewType { Bar = 0, StackedBar, Line, Pie, Area, Point }
    public enum NumericFormat { General = 0, Scientific, FixedPoint, Currency, Percent, Number }
    public enum PaneSizeMode { Normal = 0, UseSizeInPixels, UseWeight }
    public enum FillMode { Empty = 0, Solid, Gradient, Hatch }

    public class NumericOptions { public NumericFormat Format { get; set; } = NumericFormat.General; public int Precision { get; set; } = 2; }
    public class PointOptions
    {
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();
        public NumericOptions ArgumentNumericOptions { get; } = new NumericOptions();
        internal string Format(double v)
        {
            NumericOptions o = ValueNumericOptions;
            string p = o.Precision.ToString(CultureInfo.InvariantCulture);
            // Currency, Scientific, FixedPoint and Number all format as grouped numbers ("N")
            // here, so no currency symbol or exponent appears. DevExpress formats each of these
            // kinds its own way.
            return o.Format == NumericFormat.Percent ? v.ToString("P" + p) : o.Format == NumericFormat.General ? v.ToString(CultureInfo.CurrentCulture) : v.ToString("N" + p);
        }
    }
    public class AxisLabel { public DefaultBoolean EnableAntialiasing { get; set; } public NumericOptions NumericOptions { get; } = new NumericOptions(); public bool Visible { get; set; } = true; }
    public class Tickmarks { public bool Visible { get; set; } = true; public bool MinorVisible { get; set; } = true; }
    public class AxisRange
    {
        public bool Auto { get; set; } = true;
        public bool AutoSideMargins { get; set; } = true;
        public string MinValueSerializable { get; set; }
        public string MaxValueSerializable { get; set; }
        public double SideMarginsValue { get; set; }
        internal double Min(double fallback) { double d; return !Auto && double.TryParse(MinValueSerializable, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : fallback; }
        internal double Max(double fallback) { double d; return !Auto && double.TryParse(MaxValueSerializable, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : fallback; }
    }
    public class CustomAxisLabel
    {
        public CustomAxisLabel() { }
        public CustomAxisLabel(string name) { Name = name; }
        public string Name { get; set; }
        public string AxisValueSerializable { get; set; }
    }
    public class CustomAxisLabelCollection : List<CustomAxisLabel> { public void AddRange(CustomAxisLabel[] labels) { base.AddRange(labels); } }
    public class Axis
    {
        public Color Color { get; set; }
        public CustomAxisLabelCollection CustomLabels { get; } = new CustomAxisLabelCollection();
        public AxisLabel Label { get; } = new AxisLabel();
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public string VisibleInPanesSerializable { get; set; }
        public AxisRange VisualRange { get; } = new AxisRange();
        public AxisRange WholeRange { get; } = new AxisRange();
        public bool Visible { get; set; } = true;
    }
    public class XYDiagramPane { public int SizeInPixels { get; set; } public PaneSizeMode SizeMode { get; set; } }
    public class RectangleIndents { public int Bottom { get; set; } public int Left { get; set; } public int Right { get; set; } public int Top { get; set; } }
    public class Diagram : ISupportInitialize { void ISupportInitialize.BeginInit() { } void ISupportInitialize.EndInit() { } }
    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();
        public RectangleIndents Margins { get; } = new RectangleIndents();
        public int PaneDistance { get; set; }
        public bool Rotated { get; set; }
    }
    public class Legend { public bool Visible { get; set; } = true; public int VerticalIndent { get; set; } }
    public class ChartToolTipOptions { public bool ShowForPoints { get; set; } = true; }

    public class SeriesPoint
    {
        public SeriesPoint() { }
        public SeriesPoint(object argument, params object[] values) { Argument = argument; Values = values; }
        public SeriesPoint(object argument, double value) : this(argument, new object[] { value }) { }
        public object Argument { get; set; }
        public object[] Values { get; set; }
        internal double Value { get { try { return Values == null || Values.Length == 0 ? 0 : Convert.ToDouble(Values[0], CultureInfo.InvariantCulture); } catch (Exception) { return 0; } } }
    }
    public class SeriesPointCollection : List<SeriesPoint>
    {
        internal ChartControl Owner;
        public new void Add(SeriesPoint p) { base.Add(p); if (Owner != null) Owner.Invalidate(); }
        public void AddRange(SeriesPoint[] points) { base.AddRange(points); if (Owner != null) Owner.Invalidate(); }
    }
    public class ShadowOptions { public bool Visible { get; set; } }
    public class FillStyle { public FillMode FillMode { get; set; } }
    public class BorderOptions { public Color Color { get; set; } }
    public class SeriesViewBase : ISupportInitialize { void ISupportInitialize.BeginInit() { } void ISupportInitialize.EndInit() { } }
    public class SideBySideBarSeriesView : SeriesViewBase
    {
        public double BarWidth { get; set; } = 0.6;
        public FillStyle FillStyle { get; } = new FillStyle();
        public ShadowOptions Shadow { get; } = new ShadowOptions();
        public BorderOptions Border { get; } = new BorderOptions();
        public Color Color { get; set; }
    }
    public class SeriesLabelBase : ISupportInitialize { void ISupportInitialize.BeginInit() { } void ISupportInitialize.EndInit() { } public Color TextColor { get; set; } = Color.Black; public PointOptions PointOptions { get; set; } = new PointOptions(); }
    public class SideBySideBarSeriesLabel : SeriesLabelBase { }

    /// <summary>A series of points.</summary>
    public class Series : ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public Series() { }
        public Series(string name, ViewType viewType) { Name = name; ViewType = viewType; }
        public string Name { get; set; }
        public ViewType ViewType { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public SeriesViewBase View { get; set; }
        public SeriesLabelBase Label { get; set; }
        public DefaultBoolean LabelsVisibility { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public DefaultBoolean ToolTipEnabled { get; set; }
        public string ToolTipSeriesPattern { get; set; }
        public PointOptions LegendPointOptions { get; set; }
        public bool SynchronizePointOptions { get; set; } = true;
    }
    public class SeriesCollection : List<Series>
    {
        internal ChartControl Owner;
        public new void Add(Series s) { base.Add(s); s.Points.Owner = Owner; Owner?.Invalidate(); }
        public void AddRange(Series[] series) { foreach (Series s in series) Add(s); }
        public new void Clear() { base.Clear(); Owner?.Invalidate(); }
    }

    /// <summary>Paints every point of every series as a bar scaled to the value axis range.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.FromArgb(91, 155, 213), Color.FromArgb(237, 125, 49), Color.FromArgb(112, 173, 71), Color.FromArgb(255, 192, 0) };
        public ChartControl() { Series = new SeriesCollection { Owner = this }; DoubleBuffered = true; BackColor = Color.White; }
        public SeriesCollection Series { get; private set; }
        public Series[] SeriesSerializable { get { return Series.ToArray(); } set { Series.Clear(); if (value != null) Series.AddRange(value); } }
        public Diagram Diagram { get; set; } = new XYDiagram();
        public Legend Legend { get; } = new Legend();
        public DefaultBoolean CrosshairEnabled { get; set; }
        public DefaultBoolean ToolTipEnabled { get; set; }
        public ChartToolTipOptions ToolTipOptions { get; } = new ChartToolTipOptions();
        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
        public void RefreshData() { Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            XYDiagram d = Diagram as XYDiagram;
            bool rotated = d != null && d.Rotated;
            List<KeyValuePair<Series, SeriesPoint>> bars = new List<KeyValuePair<Series, SeriesPoint>>();
            // Every series is drawn as bars here, whatever its ViewType, and no axes, legend,
            // tooltips or crosshair are drawn. DevExpress draws each view type in its own shape
            // and paints those parts too.
            foreach (Series s in Series) foreach (SeriesPoint p in s.Points) bars.Add(new KeyValuePair<Series, SeriesPoint>(s, p));
            if (bars.Count == 0) return;
            double max = 0; foreach (var b in bars) max = Math.Max(max, b.Value.Value);
            if (d != null) max = d.AxisY.VisualRange.Max(max);
            if (max <= 0) max = 1;
            Rectangle area = ClientRectangle;
            int slot = (rotated ? area.Height : area.Width) / bars.Count;
            for (int i = 0; i < bars.Count; i++)
            {
                Series s = bars[i].Key; SeriesPoint p = bars[i].Value;
                SideBySideBarSeriesView v = s.View as SideBySideBarSeriesView;
                int thick = (int)(slot * (v != null ? v.BarWidth : 0.6));
                double frac = Math.Max(0, Math.Min(1, p.Value / max));
                Color c = v != null && !v.Color.IsEmpty ? v.Color : Palette[Series.IndexOf(s) % Palette.Length];
                Rectangle r = rotated
                    ? new Rectangle(area.X, area.Bottom - (i + 1) * slot + (slot - thick) / 2, (int)(area.Width * frac), thick)
                    : new Rectangle(area.X + i * slot + (slot - thick) / 2, area.Bottom - (int)(area.Height * frac), thick, (int)(area.Height * frac));
                using (Brush br = new SolidBrush(c)) e.Graphics.FillRectangle(br, r);
                if (s.LabelsVisibility != DefaultBoolean.False)
                {
                    SeriesLabelBase lb = s.Label ?? new SeriesLabelBase();
                    string text = lb.PointOptions.Format(p.Value);
                    TextRenderer.DrawText(e.Graphics, text, Font, new Point(rotated ? r.Right + 4 : r.X, rotated ? r.Y + (r.Height - Font.Height) / 2 : r.Y - Font.Height - 2), lb.TextColor);
                }
            }
        }
    }
}
