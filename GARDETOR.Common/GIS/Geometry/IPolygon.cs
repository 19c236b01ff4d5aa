namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// A surface bounded by linear rings.
    /// </summary>
    public interface IPolygon : ISurface
    {
    }
}
