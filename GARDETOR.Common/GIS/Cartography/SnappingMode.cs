/*
 * Snapping flags that combine by bit; for example Vertex | End = 5, and None = 0.
 */
using System;

namespace GARDETOR.Common.GIS.Cartography
{
    [Flags]
    public enum SnappingMode
    {
        None = 0,
        Vertex = 1,
        Edge = 2,
        End = 4
    }
}
