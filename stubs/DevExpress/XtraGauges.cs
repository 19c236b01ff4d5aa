// Stand-in for DevExpress.XtraGauges (DevExpress' gauges): a gauge control is a WinForms control painting its circular
// gauges; a circular gauge holds arc scales, range bars and labels laid out in model coordinates, the extent of which is
// fitted into the gauge's bounds (AutoSize: into the control's area). A scale maps its value between MinValue and MaxValue
// onto the arc from StartAngle to EndAngle (degrees, clockwise from the x axis) and draws nothing itself (its tick-mark
// settings are kept); a range bar fills its scale's arc up to the value; labels draw their text centred on their position. Elements with a lower ZOrder are drawn over those with a higher
// one; the control's colour scheme colours the element kinds it targets.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;

namespace DevExpress.XtraGauges.Base
{
    /// <summary>A gauge of a gauge control.</summary>
    public interface IGauge
    {
    }
}

namespace DevExpress.XtraGauges.Core.Base
{
    /// <summary>A point in a gauge's model coordinates.</summary>
    public struct PointF2D
    {
        public PointF2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>The element kinds a colour scheme colours.</summary>
    [Flags]
    public enum TargetElement
    {
        None = 0,
        RangeBar = 1,
        ImageIndicator = 2,
        Label = 4,
        BackgroundLayers = 8,
        Tickmarks = 16,
        Ranges = 32
    }

    /// <summary>A colour given to the element kinds of TargetElements.</summary>
    public class ColorScheme
    {
        private readonly Control _owner;
        private Color _color;
        private TargetElement _targetElements;

        internal ColorScheme(Control owner) { _owner = owner; }

        public Color Color { get { return _color; } set { _color = value; _owner.Invalidate(); } }
        public TargetElement TargetElements { get { return _targetElements; } set { _targetElements = value; _owner.Invalidate(); } }

        /// <summary>The scheme's colour for an element of this kind, else the element's own colour.</summary>
        internal Color Apply(TargetElement kind, Color own)
        {
            return (_targetElements & kind) != 0 && !_color.IsEmpty ? _color : own;
        }
    }
}

namespace DevExpress.XtraGauges.Core.Drawing
{
    /// <summary>How an element is filled.</summary>
    public abstract class BrushObject
    {
        /// <summary>The colour the brush paints with.</summary>
        internal abstract Color Color { get; }
    }

    /// <summary>A solid colour, written "Color:Black" or "Color:#FF8000".</summary>
    public class SolidBrushObject : BrushObject
    {
        private readonly Color _color;

        public SolidBrushObject(string description)
        {
            string name = description.StartsWith("Color:") ? description.Substring("Color:".Length) : description;
            _color = ColorTranslator.FromHtml(name);
        }

        internal override Color Color { get { return _color; } }
    }

    /// <summary>Font and text colour of an element.</summary>
    public class BaseTextAppearance
    {
        public Font Font { get; set; }
        public BrushObject TextBrush { get; set; }
    }

    /// <summary>Border and fill of a shape.</summary>
    public class BaseShapeAppearance
    {
        public BrushObject BorderBrush { get; set; }
        public BrushObject ContentBrush { get; set; }
    }

    /// <summary>Fill of a range bar.</summary>
    public class RangeBarAppearance
    {
        public BrushObject ContentBrush { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    public enum TickmarkShapeType { Default, BarType7, BarType8 }

    public enum LabelOrientation { Auto }

    /// <summary>The minor tick marks of a scale.</summary>
    public class MinorTickmark
    {
        /// <summary>Distance of the mark inward from the scale's radius.</summary>
        public float ShapeOffset { get; set; }
        public TickmarkShapeType ShapeType { get; set; }
    }

    /// <summary>The major tick marks of a scale, with their value texts.</summary>
    public class MajorTickmark : MinorTickmark
    {
        public string FormatString { get; set; }
        public LabelOrientation TextOrientation { get; set; }
    }
}

namespace DevExpress.XtraGauges.Win
{
    /// <summary>The gauges of a gauge control.</summary>
    public class GaugeCollection : Collection<IGauge>
    {
        private readonly GaugeControl _owner;

        internal GaugeCollection(GaugeControl owner) { _owner = owner; }

        public void AddRange(IGauge[] gauges)
        {
            foreach (IGauge gauge in gauges)
            {
                Add(gauge);
            }
        }

        protected override void InsertItem(int index, IGauge item)
        {
            base.InsertItem(index, item);
            Gauges.GaugeElement element = item as Gauges.GaugeElement;
            if (element != null)
            {
                element.Control = _owner;
            }
            _owner.Invalidate();
        }
    }

    /// <summary>A control painting its gauges, on a background colour of its own (not its parent's).</summary>
    public class GaugeControl : Control
    {
        private BorderStyles _borderStyle;

        public GaugeControl()
        {
            BackColor = SystemColors.Control;
            Gauges = new GaugeCollection(this);
            ColorScheme = new ColorScheme(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public GaugeCollection Gauges { get; private set; }
        public ColorScheme ColorScheme { get; private set; }

        /// <summary>NoBorder paints no frame; the others a single line.</summary>
        public BorderStyles BorderStyle { get { return _borderStyle; } set { _borderStyle = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Gauges.GaugeElement gauge in Gauges.OfType<Gauges.GaugeElement>())
            {
                gauge.Draw(e.Graphics, ColorScheme);
            }
            if (_borderStyle != BorderStyles.NoBorder)
            {
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges
{
    /// <summary>A painted part of a gauge control; a change repaints the control.</summary>
    public abstract class GaugeElement : ISupportInitialize
    {
        private GaugeControl _control;

        public string Name { get; set; }

        /// <summary>The gauge holding this element (null for a gauge).</summary>
        internal GaugeElement Parent { get; set; }

        internal GaugeControl Control { get { return Parent != null ? Parent.Control : _control; } set { _control = value; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        internal void Invalidate()
        {
            Control?.Invalidate();
        }

        internal virtual void Draw(Graphics g, ColorScheme scheme)
        {
        }
    }

    /// <summary>The elements of a gauge of one kind.</summary>
    public class GaugeElementCollection<T> : Collection<T> where T : GaugeElement
    {
        private readonly GaugeElement _owner;

        internal GaugeElementCollection(GaugeElement owner) { _owner = owner; }

        public void AddRange(T[] elements)
        {
            foreach (T element in elements)
            {
                Add(element);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
            _owner.Invalidate();
        }
    }
}

namespace DevExpress.XtraGauges.Win.Base
{
    using DevExpress.XtraGauges.Win.Gauges;

    /// <summary>A text of a gauge, centred on its position, in a box of its size (model coordinates).</summary>
    public class LabelComponent : GaugeElement
    {
        private string _text;
        private PointF2D _position;
        private SizeF _size;
        private int _zOrder;

        public LabelComponent()
        {
            AppearanceText = new BaseTextAppearance();
        }

        public BaseTextAppearance AppearanceText { get; private set; }
        public string Text { get { return _text; } set { _text = value; Invalidate(); } }
        public PointF2D Position { get { return _position; } set { _position = value; Invalidate(); } }
        public SizeF Size { get { return _size; } set { _size = value; Invalidate(); } }
        public int ZOrder { get { return _zOrder; } set { _zOrder = value; Invalidate(); } }

        internal RectangleF ModelBounds { get { return new RectangleF(_position.X - _size.Width / 2, _position.Y - _size.Height / 2, _size.Width, _size.Height); } }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    using DevExpress.XtraGauges.Win.Gauges;

    /// <summary>An arc scale: its value range mapped onto an arc around its centre.</summary>
    public class ArcScaleComponent : GaugeElement
    {
        /// <summary>The radius of the arc in model coordinates.</summary>
        internal const float Radius = 107f;

        private float _value;
        private float _minValue;
        private float _maxValue = 100f;
        private float _startAngle = -225f;
        private float _endAngle = 45f;
        private PointF2D _center = new PointF2D(125f, 125f);

        public ArcScaleComponent()
        {
            AppearanceMajorTickmark = new BaseShapeAppearance();
            AppearanceMinorTickmark = new BaseShapeAppearance();
            AppearanceTickmarkText = new BaseTextAppearance();
            MajorTickmark = new MajorTickmark();
            MinorTickmark = new MinorTickmark();
        }

        public BaseShapeAppearance AppearanceMajorTickmark { get; private set; }
        public BaseShapeAppearance AppearanceMinorTickmark { get; private set; }
        public BaseTextAppearance AppearanceTickmarkText { get; private set; }
        public MajorTickmark MajorTickmark { get; private set; }
        public MinorTickmark MinorTickmark { get; private set; }
        public int MajorTickCount { get; set; }
        public int MinorTickCount { get; set; }
        public bool EnableAnimation { get; set; }
        public PointF2D Center { get { return _center; } set { _center = value; Invalidate(); } }
        public float Value { get { return _value; } set { _value = value; Invalidate(); } }
        public float MinValue { get { return _minValue; } set { _minValue = value; Invalidate(); } }
        public float MaxValue { get { return _maxValue; } set { _maxValue = value; Invalidate(); } }
        public float StartAngle { get { return _startAngle; } set { _startAngle = value; Invalidate(); } }
        public float EndAngle { get { return _endAngle; } set { _endAngle = value; Invalidate(); } }

        internal RectangleF ModelBounds { get { return new RectangleF(_center.X - Radius, _center.Y - Radius, 2 * Radius, 2 * Radius); } }

        /// <summary>The angle of a value (clamped to the range).</summary>
        internal float AngleOf(float value)
        {
            float range = _maxValue - _minValue;
            float share = range == 0 ? 0 : Math.Max(0f, Math.Min(1f, (value - _minValue) / range));
            return _startAngle + share * (_endAngle - _startAngle);
        }
    }

    /// <summary>A bar filling its scale's arc from the start angle up to the scale's value, between StartOffset and the radius.</summary>
    public class ArcScaleRangeBarComponent : GaugeElement
    {
        private ArcScaleComponent _arcScale;

        public ArcScaleRangeBarComponent()
        {
            AppearanceRangeBar = new RangeBarAppearance();
        }

        public RangeBarAppearance AppearanceRangeBar { get; private set; }
        public ArcScaleComponent ArcScale { get { return _arcScale; } set { _arcScale = value; Invalidate(); } }
        public bool RoundedCaps { get; set; }
        public bool ShowBackground { get; set; }

        /// <summary>The inner radius of the bar (distance from the scale's centre).</summary>
        public float StartOffset { get; set; }

        public int ZOrder { get; set; }
    }

    /// <summary>A circular gauge: its scales, range bars and labels fitted into its bounds.</summary>
    public class CircularGauge : GaugeElement, IGauge
    {
        private Rectangle _bounds;

        public CircularGauge()
        {
            Labels = new GaugeElementCollection<LabelComponent>(this);
            Scales = new GaugeElementCollection<ArcScaleComponent>(this);
            RangeBars = new GaugeElementCollection<ArcScaleRangeBarComponent>(this);
            AutoSize = DefaultBoolean.Default;
        }

        public DefaultBoolean AutoSize { get; set; }
        public Rectangle Bounds { get { return _bounds; } set { _bounds = value; Invalidate(); } }
        public GaugeElementCollection<LabelComponent> Labels { get; private set; }
        public GaugeElementCollection<ArcScaleComponent> Scales { get; private set; }
        public GaugeElementCollection<ArcScaleRangeBarComponent> RangeBars { get; private set; }

        /// <summary>The model area: the extent of the elements (250 x 250 without elements).</summary>
        private RectangleF ModelArea
        {
            get
            {
                List<RectangleF> parts = Labels.Select(l => l.ModelBounds).Concat(Scales.Select(s => s.ModelBounds)).ToList();
                return parts.Count == 0 ? new RectangleF(0, 0, 250, 250) : parts.Aggregate(RectangleF.Union);
            }
        }

        /// <summary>Where the gauge is drawn: with AutoSize, the control's area less a 6-pixel margin; else Bounds.</summary>
        private Rectangle DrawArea
        {
            get { return AutoSize == DefaultBoolean.True && Control != null ? Rectangle.Inflate(Control.ClientRectangle, -6, -6) : _bounds; }
        }

        internal override void Draw(Graphics g, ColorScheme scheme)
        {
            RectangleF model = ModelArea;
            Rectangle area = DrawArea;
            if (area.Width <= 0 || area.Height <= 0 || model.Width <= 0 || model.Height <= 0)
            {
                return;
            }
            float scale = Math.Min(area.Width / model.Width, area.Height / model.Height);
            float left = area.X + (area.Width - model.Width * scale) / 2 - model.X * scale;
            float top = area.Y + (area.Height - model.Height * scale) / 2 - model.Y * scale;
            Func<PointF, PointF> map = p => new PointF(left + p.X * scale, top + p.Y * scale);

            List<KeyValuePair<int, Action>> layers = new List<KeyValuePair<int, Action>>();
            foreach (ArcScaleRangeBarComponent rangeBar in RangeBars.Where(r => r.ArcScale != null))
            {
                ArcScaleRangeBarComponent bar = rangeBar;
                layers.Add(new KeyValuePair<int, Action>(bar.ZOrder, () => DrawRangeBar(g, bar, map, scale, scheme)));
            }
            foreach (LabelComponent labelComponent in Labels)
            {
                LabelComponent label = labelComponent;
                layers.Add(new KeyValuePair<int, Action>(label.ZOrder, () => DrawLabel(g, label, map, scale, scheme)));
            }
            foreach (KeyValuePair<int, Action> layer in layers.OrderByDescending(l => l.Key))
            {
                layer.Value();
            }
        }

        private static void DrawRangeBar(Graphics g, ArcScaleRangeBarComponent bar, Func<PointF, PointF> map, float scale, ColorScheme scheme)
        {
            ArcScaleComponent arc = bar.ArcScale;
            float radius = (ArcScaleComponent.Radius + bar.StartOffset) / 2;
            float width = Math.Max(1f, (ArcScaleComponent.Radius - bar.StartOffset) * scale);
            PointF center = map(new PointF(arc.Center.X, arc.Center.Y));
            RectangleF circle = new RectangleF(center.X - radius * scale, center.Y - radius * scale, 2 * radius * scale, 2 * radius * scale);
            if (circle.Width <= 0)
            {
                return;
            }
            if (bar.ShowBackground)
            {
                using (Pen back = new Pen(Color.FromArgb(60, Color.Gray), width))
                {
                    g.DrawArc(back, circle, arc.StartAngle, arc.EndAngle - arc.StartAngle);
                }
            }
            float sweep = arc.AngleOf(arc.Value) - arc.StartAngle;
            if (Math.Abs(sweep) < 0.01f)
            {
                return;
            }
            Color color = scheme.Apply(TargetElement.RangeBar, bar.AppearanceRangeBar.ContentBrush?.Color ?? Color.Orange);
            using (Pen pen = new Pen(color, width))
            {
                if (bar.RoundedCaps)
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                }
                g.DrawArc(pen, circle, arc.StartAngle, sweep);
            }
        }

        private static void DrawLabel(Graphics g, LabelComponent label, Func<PointF, PointF> map, float scale, ColorScheme scheme)
        {
            if (string.IsNullOrEmpty(label.Text))
            {
                return;
            }
            RectangleF box = label.ModelBounds;
            PointF topLeft = map(box.Location);
            RectangleF target = new RectangleF(topLeft.X, topLeft.Y, box.Width * scale, box.Height * scale);
            Font font = label.AppearanceText.Font ?? SystemFonts.DefaultFont;
            Color color = scheme.Apply(TargetElement.Label, label.AppearanceText.TextBrush?.Color ?? Color.Black);
            using (Font scaled = new Font(font.FontFamily, Math.Max(1f, font.Size * scale), font.Style, font.Unit))
            using (SolidBrush brush = new SolidBrush(color))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(label.Text, scaled, brush, target, format);
            }
        }
    }
}
