/*
 * Callback type reporting a sketch geometry change, passing the new geometry before the old one.
 */
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchGeometryChanged (IFeatureSketch sender, IGeometry newGeometry, IGeometry oldGeometry);
}
