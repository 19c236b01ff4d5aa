using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Parameters of the copy feature geoprocess.
    /// </summary>
    public interface IGeoProcessParameterSetCopyFeature : IGeoProcessParameterSet
    {
        /// <summary>
        /// Gets or sets a flag indicating that only the geometry is copied.
        /// </summary>
        bool GeometryOnly { get; set; }

        /// <summary>
        /// Gets or sets the source features.
        /// </summary>
        ISelectionSet SourceFeatures { get; set; }

        /// <summary>
        /// Gets or sets the layer of the source features.
        /// </summary>
        IFeatureLayer SourceFeatureLayer { get; set; }

        /// <summary>
        /// Gets or sets the layer receiving the copies.
        /// </summary>
        IFeatureLayer TargetFeatureLayer { get; set; }
    }
}
