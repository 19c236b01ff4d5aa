/*
 * Callback type receiving a point, the candidate data sets and a dictionary that maps each feature
 * to the list of vertices found on it.
 */
using System.Collections.Generic;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void PickVertex (IPoint point, IList<IMapFeaturePickerDataSet> featurePickerDataSet, IDictionary<IFeature, IList<IPoint>> foundVerticesDicitonary);
}
