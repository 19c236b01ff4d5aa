/*
 * Observable map section, reached through IConfigurationGISApplication.Map. Plain settable bools
 * sit beside get-only IProperty<T> values for the selection, magnifier and scale settings.
 */
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the map configuration.
    /// </summary>
    public interface IConfigurationMap : IObservableClass
    {
        #region Properties

        bool AddMapServiceLayersAsIndependentLayers { get; set; }

        bool AddPosition100GeometryLayerToMap { get; set; }

        bool AddPosition100ImageLayerToMap { get; set; }

        bool AllowAddMapContent { get; set; }

        bool GNSSScreenTracking { get; set; }

        IProperty<bool> MultiSelectionEnabled { get; }

        IProperty<bool> OneTimeUsageForMagnifierTools { get; }

        /// <summary>
        /// One property holds the whole sequence of bookmark scales as a single value.
        /// </summary>
        IProperty<IEnumerable<double>> ScaleBookmarks { get; }

        IProperty<double> ScaleDefault { get; }

        /// <summary>
        /// ScaleMax, ScaleMin and ScaleDefault are three separate properties of type double.
        /// </summary>
        IProperty<double> ScaleMax { get; }

        IProperty<double> ScaleMin { get; }

        /// <summary>
        /// The tolerance is an int, unlike the double scale values.
        /// </summary>
        IProperty<int> SelectionTolerance { get; }

        IProperty<bool> SelectTopMostLayerOnly { get; }

        #endregion Properties
    }
}
