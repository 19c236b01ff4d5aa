/*
 * Flags for what a pick may hit; Feature | FeatureSketch = 3 allows both.
 */
using System;

namespace GARDETOR.Common.GIS.Cartography
{
    [Flags]
    public enum MapFeaturePickerPickMode
    {
        Feature = 1,
        FeatureSketch = 2
    }
}
