/*
 * Picks a feature or vertex near a point from given layers, skipping listed features. It filters
 * by pick mode and returns the outcome through a callback instead of a return value. Cancel ends a
 * pick that is running, and busy state is exposed through IBusyIndicating.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapFeaturePicker : IMapFeaturePickerEvents, IBusyIndicating
    {
        // Methods

        void Cancel ();
        /// <summary>
        /// The result arrives asynchronously through pickFeatureCallback; pickMode may combine
        /// Feature and FeatureSketch as flags.
        /// </summary>
        void PickFeature (ILayerCollection layers, IList<IFeature> featuresToIgnore, IPoint point, MapFeaturePickerPickMode pickMode, PickFeatureCallback pickFeatureCallback);
        void PickVertex (ILayerCollection layers, IList<IFeature> featuresToIgnore, IPoint point, MapFeaturePickerPickMode pickMode, PickFeatureCallback pickFeatureCallback);
    }
}
