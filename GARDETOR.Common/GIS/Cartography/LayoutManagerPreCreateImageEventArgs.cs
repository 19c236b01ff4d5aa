/*
 * Empty event arguments raised before a layout image is created, offering only a Cancel flag.
 */
using System;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public class LayoutManagerPreCreateImageEventArgs : EventArgs
    {
        public LayoutManagerPreCreateImageEventArgs()
        {
            
        }

        public bool Cancel { get; set; }
    }
}
