/*
 * Callback type receiving the map, a geometry type and its new sketch layer.
 */
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{   
    public delegate void MapSketchLayerChanged (IMap map, BasicGeometryType basicGeometryType, IFeatureLayer sketchLayer);
}
