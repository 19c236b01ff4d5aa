/*
 * Defines a point: a coordinate and a geometry, with M.
 */
using System;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface IPoint : ICoordinate, IGeometry
    {
        double M { get; }
        /// <summary>
        /// IAngleOperator.GetAngle takes both points explicitly.
        /// </summary>
        [Obsolete("Wurde vermutlich nur für Geoverarbeitung im Rahmen von ArcPad verwendet.")]
        double GetAngle(IPoint p);
        IPolygon GetTolerancePolygon();
    }
}
