/*
 * Event arguments for a feature sketch about to finish, carrying the sketch; handlers may set
 * Cancel, which starts false.
 */
using System;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public class FeatureSketchFinishingEventArgs : EventArgs
    {
        public FeatureSketchFinishingEventArgs(IFeatureSketch featureSketch)
        {
            FeatureSketch = featureSketch;
        }

        public bool Cancel { get; set; }

        public IFeatureSketch FeatureSketch { get; }
    }
}
