/*
 * Holds the media factories behind IEnvironmentMedia, each created with its default class on first
 * read if nothing was assigned; assigning a factory, even later, replaces the instance that
 * subsequent reads return.
 */
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.Core
{
    internal class EnvironmentMedia : IEnvironmentMedia
    {
        private IColorFactory _colorFactory;
        private IFontFactory _fontFactory;
        private IImageFactory _imageFactory;

        public IColorFactory ColorFactory { get { if (_colorFactory == null) { ColorFactory = new ColorFactory(); } return _colorFactory; } set { _colorFactory = value; } }
        public IFontFactory FontFactory { get { if (_fontFactory == null) { FontFactory = new FontFactory(); } return _fontFactory; } set { _fontFactory = value; } }
        public IImageFactory ImageFactory { get { if (_imageFactory == null) { ImageFactory = new ImageFactory(); } return _imageFactory; } set { _imageFactory = value; } }
    }
}
