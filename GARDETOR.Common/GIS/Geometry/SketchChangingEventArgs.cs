/*
 * Sketch change arguments for a pending change, adding Cancel and a way for handlers to supply a
 * replacement sketch.
 */
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Geometry
{
    public class SketchChangingEventArgs : SketchChangedEventArgs
    {
        public SketchChangingEventArgs(SketchGeometryChangeAction sketchGeometryChangedAction, IPoint vertex, IGeometry sketch)
            : base(sketchGeometryChangedAction, vertex, sketch)
        {
        }

        public bool Cancel { get; set; }

        /// <summary>
        /// Overwrites Sketch through the inherited protected setter.
        /// </summary>
        public void ReplaceSketch(IGeometry sketch)
        {
            Sketch = sketch;
        }
    }
}
