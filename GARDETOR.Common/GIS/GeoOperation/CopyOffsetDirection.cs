/*
 * Chooses which side of a curve an offset copy goes to, with Both for each side.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public enum CopyOffsetDirection
    {
        Left,
        Right,
        Both
    }
}
