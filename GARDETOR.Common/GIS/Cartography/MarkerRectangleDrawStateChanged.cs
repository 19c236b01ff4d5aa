/*
 * Callback type receiving whether drawing the marker rectangle is now active.
 */
using System;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MarkerRectangleDrawStateChanged (Boolean active);
}
