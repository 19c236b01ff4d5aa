/*
 * Combines the surface and collection contracts; its IList Hull hides the single-ring Hull
 * inherited from ISurface.
 */
using System.Collections;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface IMultiSurface : ISurface, IGeometryCollection
    {
        IList Hull { get; }
    }
}
