/*
 * Gathers the geometry operators behind one object. Each property hands out one operator
 * interface, so a caller holding an IOperator reaches buffering, intersection, splitting,
 * reshaping, measuring and vertex work without building operators itself.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    /// <summary>
    /// Exposes exactly seventeen operator properties plus the geometry factory, which builds and
    /// copies geometries for the results.
    /// </summary>
    public interface IOperator : IBasic
    {
        IResolutionOperator ResolutionOperator { get; }
        IToleranceOperator ToleranceOperator { get; }
        IDissolveOperator DissolveOperator { get; }
        ICurveOperator CurveOperator { get; }
        ISurfaceOperator SurfaceOperator { get; }
        IIntersectOperator IntersectOperator { get; }
        IBufferOperator BufferOperator { get; }
        ICopyOperator CopyOperator { get; }
        IExplodeMultipartOperator ExplodeMultipartOperator { get; }
        ISplitOperator SplitOperator { get; }
        IDifferenceOperator DifferenceOperator { get; }
        IEnvelopeOperator EnvelopeOperator { get; }
        IAngleOperator AngleOperator { get; }
        IDistanceOperator DistanceOperator { get; }
        IVertexOperator VertexOperator { get; }
        ICleanOperator CleanOperator { get; }
        IGeometryFactory GeometryFactory { get; }
        IReshapeOperator ReshapeOperator { get; }
    }
}
