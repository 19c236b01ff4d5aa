/*
 * Geographic coordinate system whose CoordinateUnit is narrowed to an angular unit, with ellipsoid
 * flattening and semi-major and semi-minor axes.
 */
using System;
using GARDETOR.Common.Core.Units;

namespace GARDETOR.Common.GIS.CoordinateSystem
{
    public interface IGeographicCoordinateSystem : ICoordinateSystem, ISpatialReference
    {
        // Properties

        IAngularUnit CoordinateUnit
        {
            get;
        }
        Double Flattening
        {
            get;
        }
        Double SemiMajorAxis
        {
            get;
        }
        Double SemiMinorAxis
        {
            get;
        }
    }
}
