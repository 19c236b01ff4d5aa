/*
 * Root of the observable application configuration, returned by IGISApplication.Configuration and
 * passed to GISApplicationConfigurationChanged handlers. The sections for data sources, editing,
 * GNSS, GUI, geo operation tasks, map, map drawing, media, snapping and stake-out are get-only
 * properties. Next to them sit a few settable top-level values.
 */
using System;
using System.Globalization;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Media;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the configuration of the GIS application.
    /// </summary>
    public interface IConfigurationGISApplication : IObservableClass
    {
        #region Properties

        /// <summary>
        /// A property set, like the AuxiliaryData of IGISDocument.
        /// </summary>
        IPropertySet AuxiliaryData { get; }

        DateTime ConfigurationAdminUpdateTimeStamp { get; set; }

        /// <summary>
        /// The GUI and serialization cultures are set separately, so display formats and stored
        /// formats can differ.
        /// </summary>
        CultureInfo CultureGUI { get; set; }

        CultureInfo CultureSerialization { get; set; }

        IConfigurationDataSources DataSources { get; }

        IConfigurationEditing Editing { get; }

        bool FeatureSketchDynamicPolygonClosingEnabled { get; set; }

        IConfigurationGNSS GNSS { get; }

        IConfigurationGUI GUI { get; }

        IConfigurationGeoOperationTasks GeoOperationTasks { get; }

        IConfigurationMap Map { get; }

        IConfigurationMapDrawing MapDrawing { get; }

        IConfigurationMedia Media { get; }

        int NotificationOverlayDelay { get; set; }

        int NotificationOverlayMaxNumber { get; set; }

        IConfigurationSnapping Snapping { get; }

        IConfigurationStakeOut StakeOut { get; }

        #endregion Properties
    }
}
