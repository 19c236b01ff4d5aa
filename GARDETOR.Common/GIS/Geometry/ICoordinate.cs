/*
 * Read-only X, Y and Z position, inherited by IPoint, which adds M.
 */
namespace GARDETOR.Common.GIS.Geometry
{
    public interface ICoordinate
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }
}
