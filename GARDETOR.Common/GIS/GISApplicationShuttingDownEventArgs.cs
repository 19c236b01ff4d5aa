/*
 * Arguments for an application shutdown, offering a Cancel flag that starts false.
 */
using System;

namespace GARDETOR.Common.GIS
{
    public class GISApplicationShuttingDownEventArgs : EventArgs
    {
        public GISApplicationShuttingDownEventArgs()
        {
        }

        public bool Cancel { get; set; }
    }
}
