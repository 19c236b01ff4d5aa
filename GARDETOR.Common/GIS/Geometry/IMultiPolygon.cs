namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// A collection of polygons.
    /// </summary>
    public interface IMultiPolygon : IMultiSurface
    {
    }
}
