/*
 * Callback type receiving a point and the candidate feature data sets for it.
 */
using System.Collections.Generic;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void PickFeature (IPoint point, IList<IMapFeaturePickerDataSet> featurePickerDataSet);
}
