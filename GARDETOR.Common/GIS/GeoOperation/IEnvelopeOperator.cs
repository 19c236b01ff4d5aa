/*
 * Computes bounding envelopes, either of one geometry or combined from a non-generic enumerable of
 * envelopes.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IEnvelopeOperator
    {
        IEnvelope GetEnvelope(IGeometry geometry);
        IEnvelope GetEnvelope(IEnumerable envelopes);
    }
}
