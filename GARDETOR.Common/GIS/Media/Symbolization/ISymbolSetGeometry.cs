namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Represents a set of symbols used for rendering of a geometry. The symbol sets is split between point, line and polygon.
    /// </summary>
    public interface ISymbolSetGeometry
    {
        #region Properties

        /// <summary>
        /// Colors used for the point geometry.
        /// </summary>
        ISymbol Point { get; set; }

        /// <summary>
        /// Colors used for the outline of the point geometry.
        /// </summary>
        ISymbol PointOutline { get; set; }

        /// <summary>
        /// Colors used for the polyline geometry.
        /// </summary>
        ISymbol Line { get; set; }

        /// <summary>
        /// Colors used for the outline of the polyline geometry.
        /// </summary>
        ISymbol LineOutline { get; set; }

        /// <summary>
        /// Colors used for the polygon geometry.
        /// </summary>
        ISymbol Polygon { get; }

        /// <summary>
        /// Colors used for the outline of the polygon geometry.
        /// </summary>
        ISymbol PolygonOutline { get; set; }

        #endregion
    }
}
