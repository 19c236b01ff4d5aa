/*
 * Gives the detailed geometry kinds. Because undefined is -1, NullGeometry is 0 and MultiPolygon
 * is 7.
 */
namespace GARDETOR.Common.GIS.Geometry
{
    public enum GeometryType
    {    
        undefined = -1,
        NullGeometry,
        Point,
        MultiPoint,
        LineString,
        LinearRing,
        MultiLineString,
        Polygon,
        MultiPolygon
    };
}
