namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// A curve of straight segments.
    /// </summary>
    public interface ILineString : ICurve
    {
    }
}
