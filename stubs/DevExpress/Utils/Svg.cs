// Stand-in for DevExpress.Utils.Svg.SvgImage (DevExpress' vector images): keeps the SVG document. There is no SVG
// renderer here, so the controls keep the image but do not draw it. Resources may hold an SvgImage as the bytes of the
// .svg file (the type converter reads them).
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG image: its document.</summary>
    [TypeConverter(typeof(SvgImageTypeConverter))]
    public class SvgImage
    {
        private SvgImage(XDocument document)
        {
            Document = document;
        }

        /// <summary>The SVG document.</summary>
        public XDocument Document { get; private set; }

        /// <summary>Reads an SVG document from the stream.</summary>
        public static SvgImage FromStream(Stream stream)
        {
            return new SvgImage(XDocument.Load(stream));
        }
    }

    /// <summary>Reads an SvgImage from the bytes of an .svg file (resources).</summary>
    public class SvgImageTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    return SvgImage.FromStream(stream);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
