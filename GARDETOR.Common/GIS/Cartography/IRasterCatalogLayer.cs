/*
 * Feature layer over a raster catalog, with its own read-only scale limits next to ILayer's
 * settable MinScale and MaxScale.
 */
using System;
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IRasterCatalogLayer: IFeatureLayer, ILayer, IDataTableViewManager
    {
        // Properties

        IRasterCatalog RasterCatalog
        {
            get;
        }
        Double MinimumScale
        {
            get;
        }
        Double MaximumScale
        {
            get;
        }
    }
}
