/*
 * Event arguments whose Cancel flag, false by default, handlers may set.
 */
using System;

namespace GARDETOR.Common.Core.Data
{
    public class EventArgsCancelable : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
