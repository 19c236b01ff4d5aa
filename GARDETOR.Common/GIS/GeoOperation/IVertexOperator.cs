/*
 * Finds points and vertices near a given point within a tolerance, replaces a vertex, and lists
 * vertices or returns the last one.
 */
using GARDETOR.Common.GIS.Geometry;
using System.Collections;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IVertexOperator
    {
        IPoint FindNearestPoint(IGeometry geometry, IPoint point, double tolerance);
        IPoint FindNearestVertex(IGeometry geometry, IPoint vertex, double tolerance);
        /// <summary>
        /// compareZ and compareM decide whether Z and M also count when matching the vertex to
        /// replace.
        /// </summary>
        IGeometry ReplaceVertex(IGeometry geometry, IPoint vertexToReplace, IPoint replacementVertex, bool compareZ, bool compareM);
        IList GetVertices(IGeometry geometry);
        IPoint GetLastVertex(IGeometry geometry);
    }
}
