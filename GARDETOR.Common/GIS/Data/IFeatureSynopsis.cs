/*
 * Summary report entry for one feature, with its layer and the list of vertices found on it.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Data
{
    public interface IFeatureSynopsis : ISynopsis
    {
        IFeature Feature
        {
            get;
        }
        IFeatureLayer FeatureLayer
        {
            get;
        }
        IList<IPoint> FoundVertices
        {
            get;
        }
    }
}
