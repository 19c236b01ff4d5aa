using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Parameters of the fill holes geoprocess.
    /// </summary>
    public interface IGeoProcessParameterSetFillHoles : IGeoProcessParameterSet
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
