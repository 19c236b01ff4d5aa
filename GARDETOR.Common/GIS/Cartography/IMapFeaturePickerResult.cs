/*
 * Outcome of one pick: a canceled flag, the layer and feature picked, and the pick point and
 * vertex.
 */
using System;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapFeaturePickerResult
    {
        // Properties

        Boolean Canceled
        {
            get;
        }
        IFeatureLayer FeatureLayer
        {
            get;
        }
        IFeature Feature
        {
            get;
        }
        IPoint PickPoint
        {
            get;
        }
        IPoint Vertex
        {
            get;
        }
    }
}
