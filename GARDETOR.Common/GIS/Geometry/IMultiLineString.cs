namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// A collection of line strings.
    /// </summary>
    public interface IMultiLineString : ICurve, IGeometryCollection
    {
    }
}
