/*
 * Coordinate system with a name, its coordinate unit and a meters-per-unit factor, on top of the
 * spatial reference.
 */
using System;
using GARDETOR.Common.Core.Units;

namespace GARDETOR.Common.GIS.CoordinateSystem
{
    public interface ICoordinateSystem : ISpatialReference
    {
        IUnit CoordinateUnit
        {
            get;
        }
        Double MeterPerUnit
        {
            get;
        }
        String Name
        {
            get;
        }
    }
}
