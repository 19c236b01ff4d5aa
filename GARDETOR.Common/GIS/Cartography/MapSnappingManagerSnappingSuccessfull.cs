/*
 * Callback type receiving the snapping manager, the snapped point and the snap metadata.
 */
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MapSnappingManagerSnappingSuccessfull (IMapSnappingManager mapSnappingManager, IPoint snappedPoint, ISnappingMetadata snappingMetadata);
}
