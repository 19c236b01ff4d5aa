/*
 * Layer that shows one raster dataset.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IRasterLayer : ILayer
    {
        // Properties

        IRasterDataset RasterDataset
        {
            get;
        }
    }
}
