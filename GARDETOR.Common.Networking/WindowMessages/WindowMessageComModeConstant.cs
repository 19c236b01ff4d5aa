/*
 * Numeric codes that select asynchronous or synchronous window-message communication.
 */
using System;

namespace GARDETOR.Common.Networking.WindowMessages
{
    public enum WindowMessageComModeConstant : Int32
    {
        Asynchron = 32889,
        Synchron = 32896
    }
}
