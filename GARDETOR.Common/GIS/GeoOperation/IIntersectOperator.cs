/*
 * Bundles spatial predicates, intersection sets and self-intersection queries. Each two-geometry
 * member matches a one-argument member of IGeometry.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;


namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IIntersectOperator
    {
        bool Contains(IGeometry g1, IGeometry g2);
        bool Crosses(IGeometry g1, IGeometry g2);
        IList GetSelfIntersections(ICurve curve);
        /// <summary>
        /// Each tuple holds the intersection point and the two curve parts that meet there, the
        /// same shape as ICurve.SelfIntersectionsAdvanced.
        /// </summary>
        IList<Tuple<IPoint, ICurve, ICurve>> GetSelfIntersectionsAdvanced(ICurve curve);
        /// <summary>
        /// Both overloads return a list, because an intersection can give more than one part.
        /// </summary>
        IList Intersect(IGeometry g1, IEnumerable geometries);
        IList Intersect(IGeometry g1, IGeometry g2);

        bool Intersects(IGeometry g1, IGeometry g2);
        bool Overlaps(IGeometry g1, IGeometry g2);
        bool Within(IGeometry g1, IGeometry g2);
    }
}
