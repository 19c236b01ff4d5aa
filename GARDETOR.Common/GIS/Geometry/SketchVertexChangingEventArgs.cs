/*
 * Vertex change arguments with no sketch, since the base constructor always receives null for
 * Sketch; handlers may cancel or swap the vertex.
 */
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Geometry
{
    public class SketchVertexChangingEventArgs : SketchChangedEventArgs
    {
        public SketchVertexChangingEventArgs(SketchGeometryChangeAction sketchGeometryChangingAction, IPoint vertex)
            : base(sketchGeometryChangingAction, vertex, null)
        {
        }

        public bool Cancel { get; set; }

        /// <summary>
        /// Writes through the base class's protected Vertex setter.
        /// </summary>
        public void ReplaceVertex(IPoint vertex)
        {
            Vertex = vertex;
        }
    }
}
