// Stand-in for DevExpress: the chart data model (series, points, titles, legend, diagram).
// Own code, written from the project's callers; ChartControl (XtraCharts.ChartControl.cs) draws it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, Line, Pie, Doughnut }

    /// <summary>
    /// Only None exists here; DevExpress's SortingMode also has Ascending and Descending.
    /// </summary>
    public enum SortingMode { None }

    public delegate void SelectedItemsChangedEventHandler(object sender, SelectedItemsChangedEventArgs e);

    /// <summary>
    /// The arguments carry no data in this stub, whereas DevExpress passes the old and the new
    /// selected items.
    /// </summary>
    public class SelectedItemsChangedEventArgs : EventArgs { }

    public class ChartHitInfo
    {
        internal ChartHitInfo(SeriesPoint point) { SeriesPoint = point; }

        /// <summary>The point drawn under the hit pixel, or null.</summary>
        public SeriesPoint SeriesPoint { get; }
    }

    public abstract class Diagram { }

    public class XYDiagram : Diagram
    {
        /// <summary>
        /// These four flags are only stored: this chart never scrolls or zooms its axes, while
        /// DevExpress lets the user pan and zoom an axis when its flag is set.
        /// </summary>
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public bool EnableAxisYZooming { get; set; }
    }

    public class Legend
    {
        private readonly ChartControl chart;
        private DefaultBoolean visibility = DefaultBoolean.Default;

        internal Legend(ChartControl chart) { this.chart = chart; }

        public DefaultBoolean Visibility { get { return visibility; } set { visibility = value; chart.Changed(); } }
    }

    public class ChartTitle
    {
        private string text = "";
        private Font font;

        internal ChartControl Chart;

        public string Text { get { return text; } set { text = value; Chart?.Changed(); } }
        public Font Font { get { return font; } set { font = value; Chart?.Changed(); } }
    }

    public class ChartTitleCollection : IEnumerable<ChartTitle>
    {
        private readonly ChartControl chart;
        private readonly List<ChartTitle> items = new List<ChartTitle>();

        internal ChartTitleCollection(ChartControl chart) { this.chart = chart; }

        public int Count => items.Count;
        public ChartTitle this[int index] => items[index];

        public void AddRange(ChartTitle[] titles)
        {
            foreach (ChartTitle t in titles) t.Chart = chart;
            items.AddRange(titles);
            chart.Changed();
        }
        public void Clear() { items.Clear(); chart.Changed(); }

        public IEnumerator<ChartTitle> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class SeriesPoint
    {
        private string argument;

        internal Series Owner;
        internal Color Color = Color.Empty;   // from a Color in ColorDataMember
        internal int ColorKey = -1;           // palette slot of a non-colour ColorDataMember value

        public SeriesPoint(object argument, params object[] values)
        {
            this.argument = ToText(argument);
            Values = (values ?? new object[0]).Select(ToNumber).ToArray();
        }

        /// <summary>The argument as text (dates without a time print as short dates).</summary>
        public string Argument { get { return argument; } set { argument = value; Owner?.Changed(); } }

        public double[] Values { get; }

        internal double Value => Values.Length > 0 ? Values[0] : 0;

        private static string ToText(object value)
        {
            if (value is DateTime d && d.TimeOfDay == TimeSpan.Zero) return d.ToShortDateString();
            return value == DBNull.Value ? "" : Convert.ToString(value);
        }

        // A null value (an empty point) counts as 0.
        private static double ToNumber(object value)
        {
            // DevExpress leaves such an empty point undrawn, but here it is laid out as a bar,
            // marker or slice with value 0.
            return value == null || value == DBNull.Value ? 0 : Convert.ToDouble(value);
        }
    }

    public class SeriesPointCollection : IEnumerable<SeriesPoint>
    {
        private readonly Series series;
        private readonly List<SeriesPoint> items = new List<SeriesPoint>();

        internal SeriesPointCollection(Series series) { this.series = series; }

        public int Count => items.Count;
        public SeriesPoint this[int index] => items[index];

        public void Add(SeriesPoint point) { point.Owner = series; items.Add(point); series.Changed(); }
        public void Clear() { items.Clear(); series.Changed(); }

        public IEnumerator<SeriesPoint> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class ValueDataMemberCollection
    {
        private readonly Series series;
        internal readonly List<string> Items = new List<string>();

        internal ValueDataMemberCollection(Series series) { this.series = series; }

        /// <summary>Sets the value members (replacing the earlier ones) and rebinds.</summary>
        public void AddRange(string[] members)
        {
            Items.Clear();
            Items.AddRange(members);
            series.Bind();
        }
    }

    public class Series : ISupportInitialize
    {
        private object dataSource;
        private string argumentDataMember = "";
        private string colorDataMember = "";
        private string name;
        private bool visible = true;
        private DefaultBoolean labelsVisibility = DefaultBoolean.Default;
        private bool bound;   // the points came from a data source

        internal ChartControl Chart;
        internal readonly ViewType View;

        public Series(string name, ViewType viewType)
        {
            this.name = name;
            View = viewType;
            Points = new SeriesPointCollection(this);
            ValueDataMembers = new ValueDataMemberCollection(this);
        }

        public string Name { get { return name; } set { name = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public DefaultBoolean LabelsVisibility { get { return labelsVisibility; } set { labelsVisibility = value; Changed(); } }
        public SeriesPointCollection Points { get; }
        public ValueDataMemberCollection ValueDataMembers { get; }

        public string ArgumentDataMember { get { return argumentDataMember; } set { argumentDataMember = value ?? ""; Bind(); } }
        public string ColorDataMember { get { return colorDataMember; } set { colorDataMember = value ?? ""; Bind(); } }

        /// <summary>A DataTable (or any list): binding makes one point per row.</summary>
        public object DataSource { get { return dataSource; } set { dataSource = value; Bind(); } }

        internal bool IsPie => View == ViewType.Pie || View == ViewType.Doughnut;

        internal void Changed() { Chart?.Changed(); }

        /// <summary>Recomputes the points from the series' (or else the chart's) data source.
        /// A series that was never bound keeps the points added by code.</summary>
        internal void Bind()
        {
            object source = dataSource ?? Chart?.DataSource;
            if (source == null)
            {
                if (bound) { bound = false; Points.Clear(); }
                return;
            }
            bound = true;
            Points.Clear();
            IEnumerable rows = source is IListSource ls ? ls.GetList() : source as IEnumerable;
            if (rows == null || argumentDataMember.Length == 0 || ValueDataMembers.Items.Count == 0) return;
            var colorKeys = new List<object>();
            foreach (object row in rows)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(row);
                PropertyDescriptor arg = props.Find(argumentDataMember, true);
                if (arg == null) return;
                object[] values = ValueDataMembers.Items.Select(m => props.Find(m, true)?.GetValue(row)).ToArray();
                var point = new SeriesPoint(arg.GetValue(row), values);
                if (colorDataMember.Length > 0)
                {
                    object key = props.Find(colorDataMember, true)?.GetValue(row);
                    if (key is Color c) point.Color = c;
                    else
                    {
                        // Other values colour the points by distinct value, in palette order.
                        int k = colorKeys.IndexOf(key);
                        if (k < 0) { colorKeys.Add(key); k = colorKeys.Count - 1; }
                        point.ColorKey = k;
                    }
                }
                Points.Add(point);
            }
        }

        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }

    public class SeriesCollection : IEnumerable<Series>
    {
        private readonly ChartControl chart;
        private readonly List<Series> items = new List<Series>();

        internal SeriesCollection(ChartControl chart) { this.chart = chart; }

        public int Count => items.Count;
        public Series this[int index] => items[index];

        /// <summary>The first series with that name, or null.</summary>
        public Series this[string name] => items.FirstOrDefault(s => s.Name == name);

        public Series Add(string name, ViewType view)
        {
            var s = new Series(name, view);
            AddRange(new[] { s });
            return s;
        }

        public void AddRange(Series[] series)
        {
            foreach (Series s in series) { s.Chart = chart; items.Add(s); s.Bind(); }
            chart.Changed();
        }

        internal int IndexOf(Series s) => items.IndexOf(s);

        public IEnumerator<Series> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
