/*
 * Projected coordinate system whose CoordinateUnit is narrowed to a linear unit, linked to its
 * geographic base.
 */
using GARDETOR.Common.Core.Units;

namespace GARDETOR.Common.GIS.CoordinateSystem
{
    public interface IProjectedCoordinateSystem : ICoordinateSystem, ISpatialReference
    {
        // Properties

        ILinearUnit CoordinateUnit
        {
            get;
        }
        IGeographicCoordinateSystem GeographicCoordinateSystem
        {
            get;
        }
    }
}
