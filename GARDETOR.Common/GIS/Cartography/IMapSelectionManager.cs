/*
 * Selects one or several features of a layer, and shows whether a selection is in progress.
 */
using System;
using System.Collections;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapSelectionManager
    {
        // Properties

        Boolean IsSelecting
        {
            get;
        }

        
        // Methods

        void SelectFeature (IFeatureLayer featureLayer, IFeature feature);
        void SelectFeatures (IFeatureLayer featureLayer, IEnumerable features);
    }
}
