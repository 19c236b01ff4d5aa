/*
 * Summary report entry for one feature layer, listing a synopsis for each of its features.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IFeatureLayerSynopsis : ISynopsis
    {
        IFeatureLayer FeatureLayer
        {
            get;
        }
        IList<IFeatureSynopsis> Features
        {
            get;
        }
    }
}
