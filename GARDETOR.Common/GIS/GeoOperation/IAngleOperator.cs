/*
 * Computes the angle between a base point and a reference point, the two-point form of the
 * obsolete IPoint.GetAngle.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IAngleOperator
    {
        double GetAngle(IPoint basePoint, IPoint referencePoint);
    }
}
