using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.GeoOperation;

namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Parameters of the copy offset geoprocess.
    /// </summary>
    public interface IGeoProcessParameterSetCopyOffset : IGeoProcessParameterSet
    {
        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        double Offset { get; set; }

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
        /// Gets or sets the direction of the offset.
        /// </summary>
        CopyOffsetDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the layer receiving the copies.
        /// </summary>
        IFeatureLayer TargetFeatureLayer { get; set; }
    }
}
