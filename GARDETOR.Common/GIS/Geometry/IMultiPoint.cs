namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// A collection of points.
    /// </summary>
    public interface IMultiPoint : IGeometryCollection
    {
    }
}
