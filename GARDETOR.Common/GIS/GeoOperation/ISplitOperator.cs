/*
 * Splits a geometry along a curve into a non-generic list of parts, like ICurve.Split and
 * ISurface.Split.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;
using System.Collections;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface ISplitOperator
    {
        IList Split(IGeometry geometry, ICurve curve);
    }
}
