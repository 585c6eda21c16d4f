// Stand-in for DevExpress: the gauge model (brushes, easing, scale ranges, scales). Own code,
// written from the project's callers; the gauges that draw it are in XtraGauges.Win.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Transitions;

namespace DevExpress.XtraGauges.Core.Drawing
{
    public abstract class BrushObject { }

    public class SolidBrushObject : BrushObject
    {
        /// <summary>From a tag such as "Color:#DA1F28".</summary>
        public SolidBrushObject(string dataTag) { Color = ColorTranslator.FromHtml(dataTag.Substring(dataTag.IndexOf(':') + 1).Trim()); }

        public SolidBrushObject(Color color) { Color = color; }

        public Color Color { get; }
    }

    public class RangeAppearance
    {
        public BrushObject ContentBrush { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Transitions
{
    public interface IEasingFunction { }

    /// <summary>Accepted; the stand-in shows new values at once, without animation.</summary>
    public class QuadraticEase : IEasingFunction { }

    public enum EasingMode { EaseIn, EaseOut, EaseInOut }
}

namespace DevExpress.XtraGauges.Base
{
    public interface IGauge
    {
        string Name { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    /// <summary>A list of gauge parts; tells its owner when it changes.</summary>
    public class GaugeItemCollection<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly Action<T> adding;
        private readonly Action changed;

        internal GaugeItemCollection(Action<T> adding, Action changed) { this.adding = adding; this.changed = changed; }

        public int Count => items.Count;
        public T this[int index] => items[index];

        public void AddRange(T[] range)
        {
            foreach (T item in range) { adding(item); items.Add(item); }
            changed();
        }

        public void Clear() { items.Clear(); changed(); }

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public abstract class ScaleRangeBase
    {
        public RangeAppearance AppearanceRange { get; } = new RangeAppearance();
        public float StartValue { get; set; }
        public float EndValue { get; set; }

        internal Color Color => (AppearanceRange.ContentBrush as SolidBrushObject)?.Color ?? Color.Silver;
    }

    public class ArcScaleRange : ScaleRangeBase { }

    public class LinearScaleRange : ScaleRangeBase { }

    /// <summary>What the arc and linear scales share: the range of values, the current value and
    /// the coloured ranges.</summary>
    public abstract class ScaleComponentBase<TRange> : ISupportInitialize where TRange : ScaleRangeBase
    {
        private float minValue, maxValue = 100, value;

        internal Action Changed = () => { };

        protected ScaleComponentBase(string name)
        {
            Name = name;
            Ranges = new GaugeItemCollection<TRange>(r => { }, () => Changed());
        }

        public string Name { get; set; }
        public float MinValue { get { return minValue; } set { minValue = value; Changed(); } }
        public float MaxValue { get { return maxValue; } set { maxValue = value; Changed(); } }
        public float Value { get { return value; } set { this.value = value; Changed(); } }
        public GaugeItemCollection<TRange> Ranges { get; }

        public bool EnableAnimation { get; set; }
        public IEasingFunction EasingFunction { get; set; }
        public EasingMode EasingMode { get; set; }

        public void EndUpdate() { Changed(); }

        public void BeginInit() { }
        public void EndInit() { Changed(); }

        /// <summary>Where v falls between MinValue and MaxValue, from 0 to 1.</summary>
        internal float Fraction(float v)
        {
            if (maxValue <= minValue) return 0;
            return Math.Max(0, Math.Min(1, (v - minValue) / (maxValue - minValue)));
        }
    }
}
