/*
 * Groups curve measurements and conversions: length, midpoint, ring orientation, offset copies,
 * conversion of curves to surfaces, and segment lookup. The last two members accept any geometry,
 * not only curves.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;
using System.Collections;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface ICurveOperator
    {
        double GetLength(ICurve curve);
        IPoint GetMidPoint(ICurve curve);
        bool IsCounterClockWise(ILinearRing linearRing);
        /// <summary>
        /// This is the operator form of ICurve.CopyOffset, so the same distance, direction and
        /// point-count arguments apply.
        /// </summary>
        ICurve CopyOffset(ICurve curve, double distance, CopyOffsetDirection direction, int numberOfPointsInCurve);
        IList CurveToSurface(ICurve curve);
        /// <summary>
        /// Both overloads return a non-generic list, whether one curve or several go in.
        /// </summary>
        IList CurveToSurface(IEnumerable curves);
        ILineString FindNearestSegment(IGeometry geometry, IPoint point, double tolerance);
        IList GetSegments(IGeometry geometry);
    }
}
