// Stand-in for ArcGIS.Desktop.Mapping.FeatureLayer of the ArcGIS Pro SDK: a layer of features read
// from a feature class, here a shapefile. Created by LayerFactory.
using System;

using ArcGIS.Core.Geometry;

namespace ArcGIS.Desktop.Mapping
{
    /// <summary>
    /// A layer of features (stand-in).
    /// </summary>
    public class FeatureLayer : Layer
    {
        internal FeatureLayer(string name, Uri source, Envelope dataExtent)
            : base(name, source, dataExtent)
        {
        }
    }
}
