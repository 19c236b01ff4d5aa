/*
 * Treats a raster catalog as a feature table, so every feature table member applies, and adds only
 * the column that identifies each tile's path.
 */
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Logging;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Data
{
    public interface IRasterCatalog : IFeatureTable
    {
        IColumnIdentifier TilePathColumn { get; }
    }
}
