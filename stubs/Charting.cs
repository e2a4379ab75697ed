// Stand-in for System.Windows.Forms.DataVisualization.Charting (the chart control). Mono's assembly of
// that name is an empty shell (Chart.BeginInit throws NotImplementedException), so the docks holding
// charts could not even be created. This plain version keeps every property the program sets, binds data
// the way the program calls it, draws each series as lines in its chart area and answers HitTest for the
// tooltips. Zoom, cursors, scroll bars, gradients, shadows and 3D styles are stored but not drawn.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, FastLine, Range }

    public enum ChartValueType { Auto, Double, Single, Int32, DateTime, Time }

    public enum ChartElementType { DataPoint }

    public enum ScrollBarButtonStyles { SmallScroll }

    public enum AreaAlignmentOrientations { None, All }

    [Flags]
    public enum LabelAutoFitStyles { IncreaseFont = 1, DecreaseFont = 2, StaggeredLabels = 4, WordWrap = 8 }

    public enum GradientStyle { None, TopBottom }

    public enum ChartDashStyle { Solid }

    public enum LightStyle { None }

    public enum DateTimeIntervalType { Auto }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
    }

    /// <summary>
    /// List of areas or series, indexable by position and by name.
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart _chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this._chart = chart;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                throw new ArgumentException("No chart element is named '" + name + "'.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Series series = item as Series;
            if (series != null)
            {
                series.Points.Chart = this._chart;
            }
            this._chart.Repaint();
        }
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Black;
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class TickMark
    {
        public Color LineColor { get; set; } = Color.Black;
    }

    public class AxisScaleView
    {
        public bool Zoomable { get; set; } = true;
        public double SmallScrollMinSize { get; set; } = 1;

        public void ZoomReset()
        {
        }

        public void ZoomReset(int numberOfViews)
        {
        }
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;
        public bool IsPositionedInside { get; set; } = true;
        public ScrollBarButtonStyles ButtonStyle { get; set; }
    }

    public class Axis
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public Color LineColor { get; set; } = Color.Black;
        public bool IsMarginVisible { get; set; } = true;
        public bool IsStartedFromZero { get; set; } = true;
        public int LabelAutoFitMinFontSize { get; set; } = 6;
        public int LabelAutoFitMaxFontSize { get; set; } = 10;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
    }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public double Interval { get; set; } = 1;
        public double Position { get; set; } = double.NaN;

        public void SetCursorPosition(double position)
        {
            this.Position = position;
        }
    }

    public class ChartArea3DStyle
    {
        public LightStyle LightStyle { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public ElementPosition Position { get; } = new ElementPosition();
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public bool IsSameFontSizeForAllAxes { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public int ShadowOffset { get; set; }
        public Color ShadowColor { get; set; }
    }

    public class DataPoint
    {
        /// <summary>
        /// DateTime values are stored as OLE Automation dates.
        /// </summary>
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[0];
    }

    /// <summary>
    /// Binding replaces the whole list at once, so a paint on the UI thread never sees a half-bound list
    /// when the binding runs on another thread.
    /// </summary>
    public class DataPointCollection : IEnumerable<DataPoint>
    {
        private List<DataPoint> _items = new List<DataPoint>();
        internal Chart Chart;

        public int Count => this._items.Count;

        public DataPoint this[int index] => this._items[index];

        internal List<DataPoint> Snapshot => this._items;

        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            List<double> xs = Values(xValue);
            var ys = new List<List<double>>();
            foreach (IEnumerable y in yValues)
            {
                ys.Add(Values(y));
            }

            var points = new List<DataPoint>();
            for (int i = 0; i < xs.Count; i++)
            {
                var y = new double[ys.Count];
                for (int j = 0; j < ys.Count; j++)
                {
                    y[j] = i < ys[j].Count ? ys[j][i] : double.NaN;
                }
                points.Add(new DataPoint { XValue = xs[i], YValues = y });
            }
            this.Replace(points);
        }

        /// <summary>
        /// Reads the named properties of each item. yFields may list several names separated by commas;
        /// an empty xField numbers the points instead.
        /// </summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            string[] yNames = (yFields ?? "").Split(',');
            var points = new List<DataPoint>();
            foreach (object item in dataSource)
            {
                var y = new double[yNames.Length];
                for (int j = 0; j < yNames.Length; j++)
                {
                    y[j] = ToDouble(Member(item, yNames[j].Trim()));
                }
                double x = string.IsNullOrEmpty(xField) ? points.Count : ToDouble(Member(item, xField));
                points.Add(new DataPoint { XValue = x, YValues = y });
            }
            this.Replace(points);
        }

        public IEnumerator<DataPoint> GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        private void Replace(List<DataPoint> points)
        {
            this._items = points;
            this.Chart?.Repaint();
        }

        private static object Member(object item, string name)
        {
            PropertyInfo property = item.GetType().GetProperty(name);
            if (property == null)
            {
                throw new ArgumentException(item.GetType().Name + " has no property '" + name + "' to bind.");
            }
            return property.GetValue(item, null);
        }

        private static List<double> Values(IEnumerable values)
        {
            var list = new List<double>();
            foreach (object v in values)
            {
                list.Add(ToDouble(v));
            }
            return list;
        }

        private static double ToDouble(object v)
        {
            if (v == null || v is DBNull)
            {
                return double.NaN;
            }
            if (v is DateTime)
            {
                return ((DateTime)v).ToOADate();
            }
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }
    }

    public class Series : ChartNamedElement
    {
        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public string XValueMember { get; set; } = "";
        public string YValueMembers { get; set; } = "";
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class BorderSkin
    {
        public Color BackColor { get; set; }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public object Object { get; set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        private const int YTicks = 5;
        private static readonly StringFormat RightAligned = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
        private static readonly StringFormat Centered = new StringFormat { Alignment = StringAlignment.Center };

        public Chart()
        {
            this.ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            this.Series = new ChartNamedElementCollection<Series>(this);
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public object DataSource { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Fills every series that names members from the DataSource list, replacing its points.
        /// </summary>
        public void DataBind()
        {
            var data = this.DataSource as IEnumerable ?? new object[0];
            foreach (Series series in this.Series)
            {
                if (!string.IsNullOrEmpty(series.YValueMembers))
                {
                    series.Points.DataBind(data, series.XValueMember, series.YValueMembers, "");
                }
            }
        }

        /// <summary>
        /// Finds the data point drawn nearest to (x, y) among those within a few pixels horizontally.
        /// Returns an empty array when there is none.
        /// </summary>
        public HitTestResult[] HitTest(int x, int y, bool ignoreTransparent, ChartElementType requestedElement)
        {
            DataPoint best = null;
            double bestDistance = double.MaxValue;
            foreach (Frame f in this.Frames())
            {
                if (!f.Plot.Contains(x, y))
                {
                    continue;
                }
                foreach (List<DataPoint> points in f.Points)
                {
                    foreach (DataPoint p in points)
                    {
                        double dx = f.MapX(p.XValue) - x;
                        if (Math.Abs(dx) > 4)
                        {
                            continue;
                        }
                        foreach (double v in p.YValues)
                        {
                            double dy = f.MapY(v) - y;
                            if (dx * dx + dy * dy < bestDistance)
                            {
                                bestDistance = dx * dx + dy * dy;
                                best = p;
                            }
                        }
                    }
                }
            }
            if (best == null)
            {
                return new HitTestResult[0];
            }
            return new[] { new HitTestResult { ChartElementType = ChartElementType.DataPoint, Object = best } };
        }

        /// <summary>
        /// Binding may run off the UI thread, so the repaint is then posted to it.
        /// </summary>
        internal void Repaint()
        {
            if (!this.InvokeRequired)
            {
                this.Invalidate();
            }
            else if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new MethodInvoker(this.Invalidate));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (Frame f in this.Frames())
            {
                ChartArea area = f.Area;
                Rectangle plot = f.Plot;
                using (var back = new SolidBrush(area.BackColor))
                using (var gridX = new Pen(area.AxisX.MajorGrid.LineColor))
                using (var gridY = new Pen(area.AxisY.MajorGrid.LineColor))
                using (var border = new Pen(area.AxisY.LineColor))
                using (var text = new SolidBrush(this.ForeColor))
                {
                    g.FillRectangle(back, plot);
                    for (int k = 0; k < YTicks; k++)
                    {
                        float y = plot.Bottom - (float)k * plot.Height / (YTicks - 1);
                        g.DrawLine(gridY, plot.Left, y, plot.Right, y);
                        g.DrawString(f.YLabels[k], this.Font, text, plot.Left - 3, y, RightAligned);
                    }
                    int count = Math.Max(2, Math.Min(6, plot.Width / (f.XLabelWidth + 24) + 1));
                    for (int k = 0; k < count; k++)
                    {
                        float x = plot.Left + (float)k * plot.Width / (count - 1);
                        g.DrawLine(gridX, x, plot.Top, x, plot.Bottom);
                        g.DrawString(f.XLabel(f.XMin + (f.XMax - f.XMin) * k / (count - 1)), this.Font, text, x, plot.Bottom + 3, Centered);
                    }
                    g.DrawRectangle(border, plot);
                }

                g.SetClip(plot);
                for (int i = 0; i < f.Series.Count; i++)
                {
                    Series series = f.Series[i];
                    List<DataPoint> points = f.Points[i];
                    int values = 0;
                    foreach (DataPoint p in points)
                    {
                        values = Math.Max(values, p.YValues.Length);
                    }
                    Color color = series.Color.IsEmpty ? Color.SteelBlue : series.Color;
                    using (var pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                    {
                        // A Range series holds two values per point and gets one line for each.
                        for (int j = 0; j < values; j++)
                        {
                            var line = new List<PointF>();
                            foreach (DataPoint p in points)
                            {
                                double v = j < p.YValues.Length ? p.YValues[j] : double.NaN;
                                if (!IsFinite(v) || !IsFinite(p.XValue))
                                {
                                    DrawLine(g, pen, line);
                                    line.Clear();
                                    continue;
                                }
                                line.Add(new PointF(f.MapX(p.XValue), f.MapY(v)));
                            }
                            DrawLine(g, pen, line);
                        }
                    }
                }
                g.ResetClip();
            }
        }

        private static void DrawLine(Graphics g, Pen pen, List<PointF> line)
        {
            if (line.Count > 1)
            {
                g.DrawLines(pen, line.ToArray());
            }
            else if (line.Count == 1)
            {
                g.DrawRectangle(pen, line[0].X - 1, line[0].Y - 1, 2, 2);
            }
        }

        private static bool IsFinite(double v)
        {
            return !double.IsNaN(v) && !double.IsInfinity(v);
        }

        /// <summary>
        /// Formats the way the axis label formats are written: composite ("{0:0.000}A") or plain.
        /// </summary>
        private static string Format(string format, object value)
        {
            if (string.IsNullOrEmpty(format))
            {
                return value is double ? ((double)value).ToString("G6") : value.ToString();
            }
            if (format.Contains("{"))
            {
                return string.Format(format, value);
            }
            return ((IFormattable)value).ToString(format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Lays out the areas: the control's height is split evenly between them, and each is scaled to
        /// the min/max of the data of the series drawn in it (IsStartedFromZero is kept but not applied).
        /// A series naming no existing area goes to the first one.
        /// </summary>
        private List<Frame> Frames()
        {
            var frames = new List<Frame>();
            int n = this.ChartAreas.Count;
            Size size = this.ClientSize;
            for (int i = 0; i < n; i++)
            {
                var f = new Frame { Area = this.ChartAreas[i] };
                f.XMin = f.YMin = double.MaxValue;
                f.XMax = f.YMax = double.MinValue;
                foreach (Series series in this.Series)
                {
                    bool named = false;
                    foreach (ChartArea a in this.ChartAreas)
                    {
                        named |= a.Name == series.ChartArea;
                    }
                    if (series.ChartArea != f.Area.Name && (named || i != 0))
                    {
                        continue;
                    }
                    f.Series.Add(series);
                    List<DataPoint> points = series.Points.Snapshot;
                    f.Points.Add(points);
                    f.XIsDate |= series.XValueType == ChartValueType.DateTime || series.XValueType == ChartValueType.Time;
                    foreach (DataPoint p in points)
                    {
                        if (IsFinite(p.XValue))
                        {
                            f.XMin = Math.Min(f.XMin, p.XValue);
                            f.XMax = Math.Max(f.XMax, p.XValue);
                        }
                        foreach (double v in p.YValues)
                        {
                            if (IsFinite(v))
                            {
                                f.YMin = Math.Min(f.YMin, v);
                                f.YMax = Math.Max(f.YMax, v);
                            }
                        }
                    }
                }
                if (f.XMin > f.XMax)
                {
                    f.XMin = f.XIsDate ? DateTime.Today.ToOADate() : 0;
                    f.XMax = f.XMin + 1;
                }
                if (f.YMin > f.YMax)
                {
                    f.YMin = 0;
                    f.YMax = 1;
                }
                if (f.XMax <= f.XMin)
                {
                    f.XMax = f.XMin + 1;
                }
                if (f.YMax <= f.YMin)
                {
                    f.YMin -= 1;
                    f.YMax += 1;
                }

                int yWidth = 0;
                for (int k = 0; k < YTicks; k++)
                {
                    f.YLabels[k] = Format(f.Area.AxisY.LabelStyle.Format, f.YMin + (f.YMax - f.YMin) * k / (YTicks - 1));
                    yWidth = Math.Max(yWidth, TextRenderer.MeasureText(f.YLabels[k], this.Font).Width);
                }
                f.XLabelWidth = TextRenderer.MeasureText(f.XLabel(f.XMax), this.Font).Width;
                int top = size.Height * i / n;
                int bottom = size.Height * (i + 1) / n;
                int fontHeight = this.Font.Height;
                f.Plot = Rectangle.FromLTRB(Math.Max(yWidth + 6, f.XLabelWidth / 2 + 2), top + fontHeight / 2 + 4,
                                            size.Width - f.XLabelWidth / 2 - 6, bottom - fontHeight - 6);
                if (f.Plot.Width > 2 && f.Plot.Height > 2)
                {
                    frames.Add(f);
                }
            }
            return frames;
        }

        private class Frame
        {
            public ChartArea Area;
            public Rectangle Plot;
            public double XMin, XMax, YMin, YMax;
            public bool XIsDate;
            public int XLabelWidth;
            public readonly string[] YLabels = new string[YTicks];
            public readonly List<Series> Series = new List<Series>();
            public readonly List<List<DataPoint>> Points = new List<List<DataPoint>>();

            public float MapX(double x)
            {
                return (float)(this.Plot.Left + (x - this.XMin) / (this.XMax - this.XMin) * this.Plot.Width);
            }

            public float MapY(double y)
            {
                return (float)(this.Plot.Bottom - (y - this.YMin) / (this.YMax - this.YMin) * this.Plot.Height);
            }

            public string XLabel(double x)
            {
                object value = this.XIsDate ? (object)DateTime.FromOADate(x) : x;
                return Format(this.Area.AxisX.LabelStyle.Format, value);
            }
        }
    }
}
