/*
 * Reports successful snaps with the snapped point and the metadata that describes the snap.
 */
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapSnappingManager
    {
        // Events

        event MapSnappingManagerSnappingSuccessfull SnappingSuccessfull;
    }
}
