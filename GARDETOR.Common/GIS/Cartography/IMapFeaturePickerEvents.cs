/*
 * Events and a report method for picking: raised when features or vertices are picked or picking
 * is canceled, plus FeatureIsPicked.
 */
using System;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapFeaturePickerEvents
    {
        // Events

        event PickVertex OnPickVertex;
        event PickFeature OnPickFeature;
        event Action OnCancelPicking;


        // Methods

        void FeatureIsPicked (IFeatureLayer featureLayer, IFeature feature, IPoint vertex);
    }
}
