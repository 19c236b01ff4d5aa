/*
 * Returns scaled versions of one geometry, or a list for a non-generic enumerable of geometries;
 * IGeometry.GetScaled is the single form.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;
using System.Collections;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IResolutionOperator
    {
        IGeometry GetScaled(IGeometry geometry);
        IList GetScaled(IEnumerable geometries);
    }
}
