/*
 * Lists the cap shapes for line buffers, taken by IBufferOperator.Buffer and ICurve.Buffer.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public enum BufferLineCapStyle
    {
        Butt,
        Rounded,
        Square
    }
}
