/*
 * Lets a sketch editor hold a navigable timeline of sketch geometries, which can be read or
 * replaced as a whole.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IFeatureSketchEdit
    {
        // Properties
        
        ITimelineNavigator<IGeometry> SketchGeometryTimeline
        {
            get;
            set;
        }
    }
}
