using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Parameters of the explode multipart geoprocess.
    /// </summary>
    public interface IGeoProcessParameterSetExplodeMultipart : IGeoProcessParameterSet
    {
        /// <summary>
        /// Gets or sets the source features.
        /// </summary>
        ISelectionSet SourceFeatures { get; set; }

        /// <summary>
        /// Gets or sets the layer of the source features.
        /// </summary>
        IFeatureLayer SourceFeatureLayer { get; set; }
    }
}
