namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// Diese Enumeration definiert die geometrischen Grundklassen.
    /// </summary>
    public enum BasicGeometryType
    {
        /// <summary>
        /// Values follow declaration order, with undefined at zero.
        /// </summary>
        undefined,
        Point,
        Polyline,
        Polygon
    }
}
