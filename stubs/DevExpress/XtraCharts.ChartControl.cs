// Stand-in for DevExpress: ChartControl, a plain WinForms control that draws its series simply
// (axes, side-by-side bars, lines, pie/doughnut slices, titles, legend). Own code, written from the
// project's callers. The layout depends only on the data and ClientSize, so CalcHitInfo works
// whether or not the control was ever painted.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] Palette =
        {
            Color.FromArgb(91, 155, 213), Color.FromArgb(237, 125, 49), Color.FromArgb(165, 165, 165),
            Color.FromArgb(255, 192, 0), Color.FromArgb(68, 114, 196), Color.FromArgb(112, 173, 71),
            Color.FromArgb(158, 72, 14), Color.FromArgb(99, 99, 99), Color.FromArgb(153, 115, 0),
            Color.FromArgb(38, 68, 120)
        };

        private object dataSource;
        private int paletteBaseColorNumber;
        private SeriesPoint selected;
        private Font titleFont;
        private ChartLayout layout;   // cached until the data, the fonts or the size change

        public ChartControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
            Titles = new ChartTitleCollection(this);
            Legend = new Legend(this);
        }

        public SeriesCollection Series { get; }
        public ChartTitleCollection Titles { get; }
        public Legend Legend { get; }

        /// <summary>Always the chart's own XYDiagram.</summary>
        public Diagram Diagram { get; } = new XYDiagram();

        /// <summary>
        /// SeriesSorting is stored but never read, and this stub's SortingMode has only None, so
        /// series always keep their order of addition; in DevExpress, Ascending or Descending sorts
        /// the series.
        /// </summary>
        public SortingMode SeriesSorting { get; set; }

        public int PaletteBaseColorNumber { get { return paletteBaseColorNumber; } set { paletteBaseColorNumber = value; Changed(); } }

        /// <summary>Data source of the series that have none of their own.</summary>
        public object DataSource { get { return dataSource; } set { dataSource = value; RefreshData(); } }

        public event SelectedItemsChangedEventHandler SelectedItemsChanged;

        /// <summary>Rebinds every series to its data source.</summary>
        public void RefreshData()
        {
            foreach (Series s in Series) s.Bind();
            Changed();
        }

        internal void Changed()
        {
            layout = null;
            Invalidate();
        }

        /// <summary>
        /// Only series points can be hit here, so a hit on a title, the legend, an axis or empty
        /// plot gives a ChartHitInfo whose SeriesPoint is null and nothing else; DevExpress's
        /// ChartHitInfo also reports those chart elements.
        /// </summary>
        public ChartHitInfo CalcHitInfo(int x, int y)
        {
            List<Shape> shapes = ComputeLayout().Shapes;
            for (int i = shapes.Count - 1; i >= 0; i--)
                if (shapes[i].Contains(x, y)) return new ChartHitInfo(shapes[i].Point);
            return new ChartHitInfo(null);
        }

        /// <summary>
        /// BeginInit does nothing, so each change made before EndInit still drops the layout and
        /// invalidates at once; DevExpress holds such updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { Changed(); }

        protected override void OnFontChanged(EventArgs e)
        {
            titleFont = null;
            layout = null;
            base.OnFontChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            SeriesPoint p = CalcHitInfo(e.X, e.Y).SeriesPoint;
            if (p != selected)
            {
                selected = p;
                SelectedItemsChanged?.Invoke(this, new SelectedItemsChangedEventArgs());
            }
        }

        // ---- layout ----

        private sealed class Shape
        {
            public SeriesPoint Point;
            public Series Series;
            public RectangleF Rect;      // bar, line marker, or the bounds of a pie
            public bool Slice;
            public float Start, Sweep, Hole;
            public Color Color;

            public bool Contains(float x, float y)
            {
                if (!Slice) return Rect.Contains(x, y);
                double dx = x - (Rect.X + Rect.Width / 2), dy = y - (Rect.Y + Rect.Height / 2);
                double d = Math.Sqrt(dx * dx + dy * dy);
                if (d > Rect.Width / 2 || d < Hole) return false;
                double a = Math.Atan2(dy, dx) * 180 / Math.PI;
                return ((a - Start) % 360 + 360) % 360 < Sweep;
            }
        }

        private sealed class ChartLayout
        {
            public readonly List<KeyValuePair<ChartTitle, Rectangle>> Titles = new List<KeyValuePair<ChartTitle, Rectangle>>();
            public readonly List<KeyValuePair<string, Color>> LegendItems = new List<KeyValuePair<string, Color>>();
            public Rectangle LegendRect;
            public Size Size;
            public Rectangle Plot;
            public bool Pie;
            public List<string> Arguments = new List<string>();
            public double Min, Max;
            public readonly List<Shape> Shapes = new List<Shape>();
            public readonly List<KeyValuePair<Color, PointF[]>> Lines = new List<KeyValuePair<Color, PointF[]>>();
        }

        private Font TitleFont => titleFont ?? (titleFont = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold));

        private Color SeriesColor(Series s) => Palette[Math.Abs(paletteBaseColorNumber + Series.IndexOf(s)) % Palette.Length];

        private Color PointColor(SeriesPoint p, Series s, int index)
        {
            if (!p.Color.IsEmpty) return p.Color;
            if (s.IsPie) return Palette[Math.Abs(paletteBaseColorNumber + index) % Palette.Length];
            if (p.ColorKey >= 0) return Palette[Math.Abs(paletteBaseColorNumber + p.ColorKey) % Palette.Length];
            return SeriesColor(s);
        }

        private ChartLayout ComputeLayout()
        {
            Size size = ClientSize;
            if (layout != null && layout.Size == size) return layout;
            var l = layout = new ChartLayout { Size = size };
            int top = 4;
            foreach (ChartTitle t in Titles)
            {
                int h = TextRenderer.MeasureText(t.Text ?? "", t.Font ?? TitleFont).Height;
                l.Titles.Add(new KeyValuePair<ChartTitle, Rectangle>(t, new Rectangle(0, top, size.Width, h)));
                top += h + 2;
            }

            List<Series> visible = Series.Where(s => s.Visible).ToList();
            l.Pie = visible.Count > 0 && visible.All(s => s.IsPie);
            if (l.Pie)
                for (int i = 0; i < visible[0].Points.Count; i++)
                    l.LegendItems.Add(new KeyValuePair<string, Color>(visible[0].Points[i].Argument, PointColor(visible[0].Points[i], visible[0], i)));
            else
                foreach (Series s in visible.Where(s => !s.IsPie))
                    l.LegendItems.Add(new KeyValuePair<string, Color>(s.Name ?? "", SeriesColor(s)));

            int right = size.Width - 10;
            if (Legend.Visibility != DefaultBoolean.False && l.LegendItems.Count > 0)
            {
                int lineH = Font.Height + 4;
                int w = Math.Min(l.LegendItems.Max(i => TextRenderer.MeasureText(i.Key, Font).Width) + 24, size.Width / 3);
                l.LegendRect = new Rectangle(size.Width - w - 6, top + 6, w, lineH * l.LegendItems.Count + 4);
                right = l.LegendRect.Left - 8;
            }

            int left = l.Pie ? 10 : 64;
            l.Plot = Rectangle.FromLTRB(left, top + 10, right, size.Height - (l.Pie ? 10 : 26));
            if (l.Plot.Width < 10 || l.Plot.Height < 10) return l;
            if (l.Pie) LayoutPies(l, visible); else LayoutXY(l, visible.Where(s => !s.IsPie).ToList());
            return l;
        }

        private void LayoutXY(ChartLayout l, List<Series> series)
        {
            var slot = new Dictionary<string, int>();
            foreach (Series s in series)
                foreach (SeriesPoint p in s.Points)
                    if (!slot.ContainsKey(p.Argument ?? "")) { slot[p.Argument ?? ""] = l.Arguments.Count; l.Arguments.Add(p.Argument ?? ""); }
            List<double> values = series.SelectMany(s => s.Points).Select(p => p.Value).ToList();
            l.Min = Math.Min(0, values.Count > 0 ? values.Min() : 0);
            l.Max = Math.Max(0, values.Count > 0 ? values.Max() : 0);
            if (l.Max > 0) l.Max *= 1.1; else if (l.Min < 0) l.Min *= 1.1;
            if (l.Max == l.Min) l.Max = l.Min + 1;
            if (l.Arguments.Count == 0) return;

            Rectangle plot = l.Plot;
            float slotW = (float)plot.Width / l.Arguments.Count;
            Func<double, float> y = v => (float)(plot.Bottom - (v - l.Min) / (l.Max - l.Min) * plot.Height);
            float y0 = y(0);

            List<Series> bars = series.Where(s => s.View == ViewType.Bar && s.Points.Count > 0).ToList();
            float barW = slotW * 0.8f / Math.Max(1, bars.Count);
            for (int k = 0; k < bars.Count; k++)
                for (int i = 0; i < bars[k].Points.Count; i++)
                {
                    SeriesPoint p = bars[k].Points[i];
                    float x = plot.Left + slot[p.Argument ?? ""] * slotW + slotW * 0.1f + k * barW;
                    float y1 = y(p.Value);
                    l.Shapes.Add(new Shape
                    {
                        Point = p, Series = bars[k], Color = PointColor(p, bars[k], i),
                        Rect = new RectangleF(x, Math.Min(y0, y1), barW, Math.Abs(y1 - y0))
                    });
                }

            foreach (Series s in series.Where(s => s.View == ViewType.Line && s.Points.Count > 0))
            {
                var line = new List<PointF>();
                for (int i = 0; i < s.Points.Count; i++)
                {
                    SeriesPoint p = s.Points[i];
                    var c = new PointF(plot.Left + (slot[p.Argument ?? ""] + 0.5f) * slotW, y(p.Value));
                    line.Add(c);
                    l.Shapes.Add(new Shape { Point = p, Series = s, Color = SeriesColor(s), Rect = new RectangleF(c.X - 5, c.Y - 5, 10, 10) });
                }
                l.Lines.Add(new KeyValuePair<Color, PointF[]>(SeriesColor(s), line.ToArray()));
            }
        }

        private void LayoutPies(ChartLayout l, List<Series> series)
        {
            Rectangle plot = l.Plot;
            float cellW = (float)plot.Width / series.Count;
            for (int k = 0; k < series.Count; k++)
            {
                Series s = series[k];
                float d = Math.Min(cellW, plot.Height) - 10;
                if (d < 10) continue;
                var bounds = new RectangleF(plot.Left + k * cellW + (cellW - d) / 2, plot.Top + (plot.Height - d) / 2, d, d);
                double total = s.Points.Where(p => p.Value > 0).Sum(p => p.Value);
                float start = -90;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    SeriesPoint p = s.Points[i];
                    if (p.Value <= 0) continue;
                    float sweep = (float)(p.Value / total * 360);
                    l.Shapes.Add(new Shape
                    {
                        Point = p, Series = s, Slice = true, Rect = bounds, Start = start, Sweep = sweep,
                        Hole = s.View == ViewType.Doughnut ? d / 4 : 0, Color = PointColor(p, s, i)
                    });
                    start += sweep;
                }
            }
        }

        // ---- painting ----

        private static string Number(double v) => v.ToString("#,0.##");

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            ChartLayout l = ComputeLayout();

            foreach (KeyValuePair<ChartTitle, Rectangle> t in l.Titles)
                TextRenderer.DrawText(g, t.Key.Text, t.Key.Font ?? TitleFont, t.Value, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);

            Rectangle plot = l.Plot;
            if (plot.Width >= 10 && plot.Height >= 10 && !l.Pie) PaintAxes(g, l);

            foreach (Shape s in l.Shapes)
            {
                using (var b = new SolidBrush(s.Color))
                {
                    if (s.Slice)
                    {
                        g.FillPie(b, s.Rect.X, s.Rect.Y, s.Rect.Width, s.Rect.Height, s.Start, s.Sweep);
                        g.DrawPie(Pens.White, s.Rect.X, s.Rect.Y, s.Rect.Width, s.Rect.Height, s.Start, s.Sweep);
                    }
                    else if (s.Series.View == ViewType.Bar)
                        g.FillRectangle(b, s.Rect.X, s.Rect.Y, s.Rect.Width, s.Rect.Height);
                }
            }
            foreach (KeyValuePair<Color, PointF[]> line in l.Lines)
                using (var p = new Pen(line.Key, 2))
                using (var b = new SolidBrush(line.Key))
                {
                    if (line.Value.Length > 1) g.DrawLines(p, line.Value);
                    foreach (PointF c in line.Value) g.FillEllipse(b, c.X - 3, c.Y - 3, 6, 6);
                }
            foreach (Shape s in l.Shapes.Where(s => s.Slice && s.Hole > 0))
                using (var b = new SolidBrush(BackColor))
                    g.FillEllipse(b, s.Rect.X + s.Rect.Width / 2 - s.Hole, s.Rect.Y + s.Rect.Height / 2 - s.Hole, s.Hole * 2, s.Hole * 2);

            foreach (Shape s in l.Shapes.Where(s => s.Series.LabelsVisibility == DefaultBoolean.True))
            {
                string text = Number(s.Point.Value);
                Size ts = TextRenderer.MeasureText(text, Font);
                PointF at;
                if (s.Slice)
                {
                    double a = (s.Start + s.Sweep / 2) * Math.PI / 180, r = (s.Rect.Width / 2 + s.Hole) / 2;
                    at = new PointF((float)(s.Rect.X + s.Rect.Width / 2 + Math.Cos(a) * r), (float)(s.Rect.Y + s.Rect.Height / 2 + Math.Sin(a) * r));
                }
                else at = new PointF(s.Rect.X + s.Rect.Width / 2, s.Rect.Y - ts.Height / 2f - 2);
                TextRenderer.DrawText(g, text, Font, new Point((int)(at.X - ts.Width / 2f), (int)(at.Y - ts.Height / 2f)), ForeColor);
            }

            if (!l.LegendRect.IsEmpty)
            {
                int lineH = Font.Height + 4, y = l.LegendRect.Top + 2;
                g.DrawRectangle(Pens.Silver, l.LegendRect);
                foreach (KeyValuePair<string, Color> item in l.LegendItems)
                {
                    using (var b = new SolidBrush(item.Value))
                        g.FillRectangle(b, l.LegendRect.Left + 4, y + (lineH - 10) / 2, 10, 10);
                    TextRenderer.DrawText(g, item.Key, Font, new Rectangle(l.LegendRect.Left + 18, y, l.LegendRect.Width - 20, lineH),
                        ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    y += lineH;
                }
            }
        }

        private void PaintAxes(Graphics g, ChartLayout l)
        {
            Rectangle plot = l.Plot;
            for (int i = 0; i <= 4; i++)
            {
                double v = l.Min + (l.Max - l.Min) * i / 4;
                int y = (int)(plot.Bottom - (double)plot.Height * i / 4);
                g.DrawLine(Pens.Gainsboro, plot.Left, y, plot.Right, y);
                TextRenderer.DrawText(g, Number(v), Font, new Rectangle(0, y - Font.Height / 2, plot.Left - 4, Font.Height),
                    ForeColor, TextFormatFlags.Right);
            }
            g.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

            int n = l.Arguments.Count;
            if (n == 0) return;
            float slotW = (float)plot.Width / n;
            int widest = l.Arguments.Max(a => TextRenderer.MeasureText(a, Font).Width);
            int step = Math.Max(1, (int)Math.Ceiling((widest + 6) / slotW));
            for (int i = 0; i < n; i += step)
            {
                var r = new Rectangle((int)(plot.Left + (i + 0.5f - step / 2f) * slotW), plot.Bottom + 4, (int)(slotW * step), Font.Height + 2);
                TextRenderer.DrawText(g, l.Arguments[i], Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
