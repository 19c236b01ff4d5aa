namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Definition of the marker symbol style.
    /// </summary>
    public enum SimpleMarkerSymbolStyle
    {
        /// <summary>
        /// Not defined.
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// A circle.
        /// </summary>
        Circle, 
        /// <summary>
        /// A cross.
        /// </summary>
        Cross, 
        /// <summary>
        /// A diamon.
        /// </summary>
        Diamond, 
        /// <summary>
        /// A square.
        /// </summary>
        Square,
        /// <summary>
        /// An x.
        /// </summary>
        X,
        /// <summary>
        /// A triangle.
        /// </summary>
        Triangle
    }

    /// <summary>
    /// Interface for the SimpleMarkerSymbol.
    /// </summary>
    public interface ISymbolMarkerSimple : ISymbolMarker
    {
        #region Properties

        /// <summary>
        /// The outline marker symbol.
        /// </summary>
        ISymbolLine Outline { get; set; }

        /// <summary>
        /// The marker symbol style.
        /// </summary>
        SimpleMarkerSymbolStyle Style { get; set; }

        #endregion
    }
}
