/*
 * Observable snapping section, reached through IConfigurationGISApplication.Snapping; all four
 * values are plain get and set properties.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the snapping configuration.
    /// </summary>
    public interface IConfigurationSnapping : IObservableClass
    {
        #region Properties

        bool SnappingEnabled { get; set; }

        /// <summary>
        /// The default mode is a SnappingMode, and the default tolerance is an int.
        /// </summary>
        SnappingMode SnappingModeDefault { get; set; }

        int SnappingToleranceDefault { get; set; }

        bool SnapToFeatureSketches { get; set; }

        #endregion Properties
    }
}
