using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Factory interface for Symbols.
    /// </summary>
    public interface ISymbolFactory
    {
        #region Methods

        /// <summary>
        /// Create a SimpleFillSymbol.
        /// </summary>
        /// <param name="style">Style of the fill symbol.</param>
        /// <param name="color">Color of the fill symbol.</param>
        /// <param name="outline">Outline of the fill symbol.</param>
        /// <returns>The created SimpleFillSymbol.</returns>
        ISymbolFillSimple CreateSimpleFillSymbol(SimpleFillSymbolStyle style, IColor color, ISymbolLineSimple outline);

        /// <summary>
        /// Create a SimpleLineSymbol.
        /// </summary>
        /// <param name="style">Style of the line symbol.</param>
        /// <param name="color">Color of the line symbol.</param>
        /// <param name="width">Width of the line symbol.</param>
        /// <param name="outline">Outline of the line symbol.</param>
        /// <returns>The created SimpleLineSymbol.</returns>
        ISymbolLineSimple CreateSimpleLineSymbol(SimpleLineSymbolStyle style, IColor color, double width, ISymbolLineSimple outline);
        
        /// <summary>
        /// Create a SimpleMarkerSymbol.
        /// </summary>
        /// <param name="style">Style of the marker symbol.</param>
        /// <param name="fillColor">Fill color of the marker symbol.</param>
        /// <param name="size">Size of the marker symbol.</param>
        /// <param name="outline">Outline of the marker symbol.</param>
        /// <returns>The created SimpleMarkerSymbol.</returns>
        ISymbolMarkerSimple CreateSimpleMarkerSymbol(SimpleMarkerSymbolStyle style, IColor fillColor, double size, ISymbolLine outline);

        /// <summary>
        /// Create a SimpleTextSymbol.
        /// </summary>
        /// <param name="font">The font of the text symbol.</param>
        /// <param name="color">The color of the text symbol.</param>
        /// <param name="outline">The outline of the text symbol.</param>
        /// <returns>The created SimpleTextSymbol.</returns>
        ISymbolTextSimple CreateSimpleTextSymbol(IFont font, IColor color, ISymbolLine outline);

        /// <summary>
        /// Create a ISymbolSetGeometry.
        /// </summary>
        /// <param name="point">Symbol for a point geometry.</param>
        /// <param name="pointOutline">Symbol for a point outline geometry.</param>
        /// <param name="line">Symbol for a line geometry.</param>
        /// <param name="lineOutline">Symbol for a line outline geometry.</param>
        /// <param name="polygon">Symbol for a polygon geometry.</param>
        /// <param name="polygonOutline">Symbol for a polygon outline geometry.</param>
        /// <returns>The created ISymbolSetGeometry.</returns>
        ISymbolSetGeometry CreateSymbolSetGeometry(ISymbol point, ISymbol pointOutline, ISymbol line, ISymbol lineOutline, ISymbol polygon, ISymbol polygonOutline);

        #endregion
    }
}
