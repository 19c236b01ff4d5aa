// Stand-in for DevExpress.Skins (DevExpress' skins): a skin is a set of named elements (colour and minimum size); the
// accordion and common skins hold the elements the code reads (the accordion's separator, the label line), and the element
// painter fills an element's bounds with its colour.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    /// <summary>Size settings of a skin element.</summary>
    public class SkinSize
    {
        public Size MinSize { get; set; }
    }

    /// <summary>A named part of a skin.</summary>
    public class SkinElement
    {
        public SkinElement(string name, Color color, Size minSize)
        {
            ElementName = name;
            Color = color;
            Size = new SkinSize { MinSize = minSize };
        }

        public string ElementName { get; private set; }
        public Color Color { get; set; }
        public SkinSize Size { get; private set; }
    }

    /// <summary>The elements of a skin, by name (null for a name it lacks).</summary>
    public class Skin
    {
        private readonly Dictionary<string, SkinElement> _elements = new Dictionary<string, SkinElement>();

        internal Skin(params SkinElement[] elements)
        {
            foreach (SkinElement element in elements)
            {
                _elements[element.ElementName] = element;
            }
        }

        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement element;
                return _elements.TryGetValue(elementName, out element) ? element : null;
            }
        }
    }

    /// <summary>The accordion control's skin.</summary>
    public static class AccordionControlSkins
    {
        public const string SkinSeparator = "Separator";

        private static readonly Skin _skin = new Skin(new SkinElement(SkinSeparator, SystemColors.ControlDark, new Size(1, 1)));

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return _skin;
        }
    }

    /// <summary>The skin shared by all controls.</summary>
    public static class CommonSkins
    {
        public const string SkinLabelLine = "LabelLine";

        private static readonly Skin _skin = new Skin(new SkinElement(SkinLabelLine, SystemColors.ControlDark, new Size(1, 1)));

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return _skin;
        }
    }

    /// <summary>A skin element to draw in these bounds.</summary>
    public class SkinElementInfo : ObjectInfoArgs
    {
        public SkinElementInfo(SkinElement element, Rectangle bounds)
        {
            Element = element;
            Bounds = bounds;
        }

        public SkinElement Element { get; private set; }
    }

    /// <summary>Draws a skin element: fills its bounds with its colour.</summary>
    public class SkinElementPainter : ObjectPainter
    {
        private static readonly SkinElementPainter _default = new SkinElementPainter();

        public static SkinElementPainter Default { get { return _default; } }

        protected override void Draw(GraphicsCache cache, ObjectInfoArgs e)
        {
            SkinElementInfo info = (SkinElementInfo)e;
            using (SolidBrush brush = new SolidBrush(info.Element.Color))
            {
                cache.Graphics.FillRectangle(brush, info.Bounds);
            }
        }
    }
}
