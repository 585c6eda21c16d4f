// Stand-in for DevExpress: GaugeControl with a circular (arc) and a linear gauge and their labels,
// each drawing its current value against its range. Own code, written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Linear;

namespace DevExpress.XtraGauges.Win
{
    public class GaugeControl : Control, ISupportInitialize
    {
        public GaugeControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Gauges = new GaugeItemCollection<IGauge>(g =>
            {
                if (g is CircularGauge c) c.Host = this;
                else if (g is LinearGauge l) l.Host = this;
            }, Invalidate);
        }

        public GaugeItemCollection<IGauge> Gauges { get; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>The gauges side by side, each in an equal share of the width.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Gauges.Count == 0) return;
            int w = ClientSize.Width / Gauges.Count;
            for (int i = 0; i < Gauges.Count; i++)
            {
                var area = new Rectangle(i * w, 0, w, ClientSize.Height);
                if (Gauges[i] is CircularGauge c) c.Paint(e.Graphics, area, Font, ForeColor);
                else if (Gauges[i] is LinearGauge l) l.Paint(e.Graphics, area, Font, ForeColor);
            }
        }
    }

    internal static class GaugePaint
    {
        /// <summary>Draws the labels' texts one per line at the bottom of area; returns the area left above them.</summary>
        public static Rectangle Labels(Graphics g, Rectangle area, GaugeItemCollection<LabelComponent> labels, Font font, Color color)
        {
            // Labels here are stacked one per line at the bottom of the gauge's area, in the order
            // they were added; DevExpress places each label by its own position and size instead.
            int lineH = font.Height + 2;
            int y = area.Bottom - lineH * labels.Count;
            foreach (LabelComponent l in labels)
            {
                TextRenderer.DrawText(g, l.Text, font, new Rectangle(area.X, y, area.Width, lineH), color,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                y += lineH;
            }
            return new Rectangle(area.X, area.Y, area.Width, Math.Max(0, area.Height - lineH * labels.Count));
        }

        public static string Number(float v) => v.ToString("N0");
    }
}

namespace DevExpress.XtraGauges.Win.Base
{
    public class LabelComponent : ISupportInitialize
    {
        private string text = "";

        internal Action Changed = () => { };

        public LabelComponent() { }
        public LabelComponent(string name) { Name = name; }

        public string Name { get; set; }
        public string Text { get { return text; } set { text = value; Changed(); } }

        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    public class ArcScaleComponent : ScaleComponentBase<ArcScaleRange>
    {
        public ArcScaleComponent() : base(null) { }
        public ArcScaleComponent(string name) : base(name) { }

        // The arc runs clockwise over 270 degrees, from bottom left to bottom right.
        private float Angle(float v) => 135 + 270 * Fraction(v);

        /// <summary>
        /// The arc scale here draws no tick marks or tick labels, only the track, the coloured
        /// ranges, the needle and the value; DevExpress's arc scale draws ticks from its own tick
        /// settings.
        /// </summary>
        internal void Paint(Graphics g, RectangleF circle, Font font, Color color)
        {
            float thick = circle.Width / 10;
            RectangleF arc = RectangleF.Inflate(circle, -thick / 2, -thick / 2);
            using (var p = new Pen(Color.Gainsboro, thick)) g.DrawArc(p, arc, 135, 270);
            foreach (ArcScaleRange r in Ranges)
            {
                float a0 = Angle(r.StartValue), a1 = Angle(r.EndValue);
                if (a1 > a0) using (var p = new Pen(r.Color, thick)) g.DrawArc(p, arc, a0, a1 - a0);
            }
            float cx = circle.X + circle.Width / 2, cy = circle.Y + circle.Height / 2, len = arc.Width / 2 - thick;
            double a = Angle(Value) * Math.PI / 180;
            using (var p = new Pen(Color.DimGray, 3))
                g.DrawLine(p, cx, cy, cx + (float)Math.Cos(a) * len, cy + (float)Math.Sin(a) * len);
            g.FillEllipse(Brushes.DimGray, cx - 5, cy - 5, 10, 10);
            string text = GaugePaint.Number(Value);
            Size ts = TextRenderer.MeasureText(text, font);
            TextRenderer.DrawText(g, text, font, new Point((int)(cx - ts.Width / 2f), (int)(cy + circle.Height / 5)), color);
        }
    }

    public class CircularGauge : IGauge, ISupportInitialize
    {
        internal Control Host;

        public CircularGauge()
        {
            Scales = new GaugeItemCollection<ArcScaleComponent>(s => s.Changed = Changed, Changed);
            Labels = new GaugeItemCollection<LabelComponent>(l => l.Changed = Changed, Changed);
        }

        public string Name { get; set; }
        public GaugeItemCollection<ArcScaleComponent> Scales { get; }
        public GaugeItemCollection<LabelComponent> Labels { get; }

        public void BeginInit() { }
        public void EndInit() { Changed(); }

        private void Changed() { Host?.Invalidate(); }

        internal void Paint(Graphics g, Rectangle area, Font font, Color color)
        {
            Rectangle dial = GaugePaint.Labels(g, area, Labels, font, color);
            float d = Math.Min(dial.Width, dial.Height) - 8;
            if (d < 20) return;
            var circle = new RectangleF(dial.X + (dial.Width - d) / 2, dial.Y + (dial.Height - d) / 2 + d / 10, d, d);
            foreach (ArcScaleComponent s in Scales) s.Paint(g, circle, font, color);
        }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.Linear
{
    public class LinearScaleComponent : ScaleComponentBase<LinearScaleRange>
    {
        public LinearScaleComponent() : base(null) { }
        public LinearScaleComponent(string name) : base(name) { }

        /// <summary>A horizontal bar: the ranges in their colours, the value as a dark bar and marker.</summary>
        internal void Paint(Graphics g, RectangleF bar, Font font, Color color)
        {
            g.FillRectangle(Brushes.Gainsboro, bar);
            foreach (LinearScaleRange r in Ranges)
            {
                float x0 = bar.X + bar.Width * Fraction(r.StartValue), x1 = bar.X + bar.Width * Fraction(r.EndValue);
                if (x1 > x0) using (var b = new SolidBrush(r.Color)) g.FillRectangle(b, x0, bar.Y, x1 - x0, bar.Height);
            }
            float x = bar.X + bar.Width * Fraction(Value);
            g.FillRectangle(Brushes.DimGray, bar.X, bar.Y + bar.Height / 3, x - bar.X, bar.Height / 3);
            g.FillPolygon(Brushes.DimGray, new[] { new PointF(x, bar.Y), new PointF(x - 6, bar.Y - 8), new PointF(x + 6, bar.Y - 8) });
            string text = GaugePaint.Number(Value);
            Size ts = TextRenderer.MeasureText(text, font);
            TextRenderer.DrawText(g, text, font, new Point((int)(x - ts.Width / 2f), (int)(bar.Y - 10 - ts.Height)), color);
            TextRenderer.DrawText(g, GaugePaint.Number(MinValue), font, new Point((int)bar.X, (int)bar.Bottom + 2), color);
            string max = GaugePaint.Number(MaxValue);
            TextRenderer.DrawText(g, max, font, new Point((int)(bar.Right - TextRenderer.MeasureText(max, font).Width), (int)bar.Bottom + 2), color);
        }
    }

    public class LinearGauge : IGauge, ISupportInitialize
    {
        internal Control Host;

        public LinearGauge()
        {
            Scales = new GaugeItemCollection<LinearScaleComponent>(s => s.Changed = Changed, Changed);
            Labels = new GaugeItemCollection<LabelComponent>(l => l.Changed = Changed, Changed);
        }

        public string Name { get; set; }
        public GaugeItemCollection<LinearScaleComponent> Scales { get; }
        public GaugeItemCollection<LabelComponent> Labels { get; }

        public void BeginInit() { }
        public void EndInit() { Changed(); }

        private void Changed() { Host?.Invalidate(); }

        internal void Paint(Graphics g, Rectangle area, Font font, Color color)
        {
            Rectangle dial = GaugePaint.Labels(g, area, Labels, font, color);
            float h = Math.Min(24, dial.Height / 4f);
            if (dial.Width < 40 || h < 4) return;
            var bar = new RectangleF(dial.X + 16, dial.Y + (dial.Height - h) / 2, dial.Width - 32, h);
            foreach (LinearScaleComponent s in Scales) s.Paint(g, bar, font, color);
        }
    }
}
