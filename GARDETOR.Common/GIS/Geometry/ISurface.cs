/*
 * Defines an area geometry with area, centroid, perimeter, an outer ring and holes, and offers
 * filling and splitting by a curve.
 */
using System.Collections;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface ISurface : IGeometry
    {
        double Area { get; }
        IPoint Centroid { get; }
        ILinearRing Hull { get; }
        IList Holes { get; }
        double Perimeter { get; }
        ISurface Fill();
        IList Split(ICurve curve);
    }
}
