/*
 * Adds orientation to a line string used as a ring.
 */
namespace GARDETOR.Common.GIS.Geometry
{
    public interface ILinearRing : ILineString
    {
        bool IsCounterClockWise { get; }
    }
}
