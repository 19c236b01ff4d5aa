/*
 * Computes the area, centroid and perimeter of a surface and its filled form, matching the members
 * ISurface offers itself.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;



namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface ISurfaceOperator
    {
        double GetArea(ISurface surface);
        IPoint GetCentroid(ISurface surface);
        double GetPerimeter(ISurface surface);
        ISurface Fill(ISurface surface);
    }
}
