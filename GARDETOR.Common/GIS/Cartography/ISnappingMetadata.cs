/*
 * Records one snap: the click point, the distance snapped, the map scale, the snapping mode and
 * the snapped feature's ID.
 */
using System;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface ISnappingMetadata
    {
        // Properties
        
        IPoint ClickPoint
        {
            get;
        }
        Double Distance
        {
            get;
        }
        Double MapScale
        {
            get;
        }
        SnappingMode Mode
        {
            get;
        }
        Int64 SnappedFeatureID
        {
            get;
        }
    }
}
