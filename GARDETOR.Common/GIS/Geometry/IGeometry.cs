/*
 * Is the base of every geometry kind. It carries auxiliary data, type, envelope, spatial
 * reference, Z and M flags, and parts and vertices. It also offers one-argument forms of the
 * operator members, plus projection, equality in the XY plane, and conversion to well-known binary
 * and text.
 */
using GARDETOR.Common.GIS.CoordinateSystem;
using System;
using System.Collections;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometry
    {
        /// <summary>
        /// Creation mode, validation result and time travel with each geometry here.
        /// </summary>
        IGeometryAuxiliaryData AuxiliaryData { get; }
        BasicGeometryType BasicGeometryType { get; }
        IEnvelope Envelope { get; }
        GeometryType Type { get; }
        ISpatialReference SpatialReference { get; }
        IList GetSegments();
        bool IsEmpty { get; }
        bool HasZ { get; }
        bool HasM { get; }
        bool IsMultiPart { get; }
        IPoint LastVertex { get; }
        IList SubGeometries { get; }
        IList Vertices { get; }
        /// <summary>
        /// Projection returns a geometry, since SpatialReference has only a getter.
        /// </summary>
        IGeometry Project(ISpatialReference spatialReference);
        /// <summary>
        /// Crosses, Contains, Intersects, Overlaps and Within are the one-argument forms of the
        /// IIntersectOperator predicates.
        /// </summary>
        bool Crosses(IGeometry geometry);
        IGeometry Dissolve(IGeometry geometry);

        /// <summary>
        /// Erstellt einen Puffer an den geometrischen Grundstrukturen.
        /// </summary>
        /// <param name="distance">Buffer-Radius</param>
        /// <returns>IGeometry</returns>
        IGeometry Buffer(double distance);
        bool Contains(IGeometry geometry);
        IGeometry Copy();
        IGeometry Difference(IGeometry geometry);
        double Distance(IGeometry geometry);
        IPoint FindNearestPoint(IPoint point, double tolerance);
        ILineString FindNearestSegment(IPoint point, double tolerance);
        IPoint FindNearestVertex(IPoint vertex, double tolerance);
        IList Intersect(IGeometry geometry);
        IList Intersect(IEnumerable geometries);
        bool Intersects(IGeometry geometry);
        bool Overlaps(IGeometry geometry);
        IGeometry ReplaceVertex(IPoint vertexToReplace, IPoint replacementVertex, bool compareZ, bool compareM);
        /// <summary>
        /// These compare in X and Y only: one within resolution, the other within tolerance, the
        /// same two notions that IResolutionOperator and IToleranceOperator cover.
        /// </summary>
        bool EqualsWithResolutionXY(object obj);
        bool EqualsWithToleranceXY(object obj);
        IGeometry GetScaled();

        /// <summary>
        /// ToWKB and ToWKT give Well-Known Binary and Well-Known Text; ToWKTExtended pairs with
        /// IGeometryFactory.GetWKTExtended.
        /// </summary>
        byte[] ToWKB();
        string ToWKT();
        string ToWKTExtended();
        bool Within(IGeometry geometry);
    }
}
