/*
 * Lists the workspace kinds by storage format or service. Members count from 0, so Undefined, the
 * last one, has the value 15.
 */
namespace GARDETOR.Common.GIS.Data
{
    public enum WorkspaceTypeGIS
    {
        AccessGeodatabase,
        ArcGISService,
        AXF,
        Coverage,
        FileGeodatabase,
        GML,
        InMemory,
        MapPackage,
        Oledb,
        RuntimeGeodatabase,
        ServerGeodatabase,
        Shapefile,
        SpatiaLite,
        SqlGeodatabase,
        TiledLayerPackage,
        Undefined
    }
}
