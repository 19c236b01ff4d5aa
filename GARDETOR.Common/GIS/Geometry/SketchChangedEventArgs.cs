/*
 * Reports a sketch change: the change action, the vertex involved and the sketch geometry. The
 * action is read-only, while Vertex and Sketch have protected setters so derived arguments can
 * replace them.
 */
using System;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Geometry
{
    public class SketchChangedEventArgs : EventArgs
    {
        private SketchGeometryChangeAction _sketchGeometryChangedAction;
        private IPoint _vertex;

        public SketchChangedEventArgs(SketchGeometryChangeAction sketchGeometryChangedAction, IPoint vertex, IGeometry sketch)
        {
            _sketchGeometryChangedAction = sketchGeometryChangedAction;
            _vertex = vertex;

            Sketch = sketch;
        }

        public SketchGeometryChangeAction SketchGeometryChangedAction => _sketchGeometryChangedAction;

        /// <summary>
        /// Virtual, so subclasses may override how the vertex is read or written.
        /// </summary>
        public virtual IPoint Vertex
        {
            get => _vertex;
            protected set => _vertex = value;
        }

        public IGeometry Sketch { get; protected set; }
    }
}
