using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.GeoOperation;

namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Parameters of the buffer geoprocess.
    /// </summary>
    public interface IGeoProcessParameterSetBuffer : IGeoProcessParameterSet
    {
        /// <summary>
        /// Gets or sets the buffer distance.
        /// </summary>
        double Distance { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating that only the geometry is processed.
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
        /// Gets or sets the line cap style of the buffer.
        /// </summary>
        BufferLineCapStyle Style { get; set; }

        /// <summary>
        /// Gets or sets the layer receiving the result.
        /// </summary>
        IFeatureLayer TargetFeatureLayer { get; set; }
    }
}
