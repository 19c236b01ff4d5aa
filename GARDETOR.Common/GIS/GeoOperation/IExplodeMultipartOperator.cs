/*
 * Breaks a geometry collection into its parts, returned as a non-generic list.
 */
using System.Collections;
using System.Collections.Generic;

using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IExplodeMultipartOperator
    {
        IList ExplodeMultipart(IGeometryCollection geometryCollection);
    }
}
