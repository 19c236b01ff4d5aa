using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.GIS.Data
{
    /// <summary>
    /// Dieses Interface stellt das Raster Dataset dar.
    /// </summary>
    public interface IRasterDataset : IDataset
    {

        #region Properties     
        /// <summary>
        /// Format of the raster data; UNDEFINED covers sources that match none of the listed
        /// formats.
        /// </summary>
        RasterFormat Format { get; }
        #endregion
    }
}
