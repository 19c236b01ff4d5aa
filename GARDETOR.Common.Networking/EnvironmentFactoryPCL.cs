/*
 * Puts one EnvironmentHttp instance into the Networking global so later code can reach the HTTP
 * factory through it. Repeated calls do nothing, and a failure during construction goes to the
 * frame's exception handler instead of propagating.
 */
using System;

using GARDETOR.Global;

using System.Dynamic;
using System.Runtime.CompilerServices;

// Using directives specific to this file

using GARDETOR.Common.Networking.Http;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Environment factory.
    /// </summary>
    public static class EnvironmentFactoryPCL
    {
        private static bool _created = false;

        /// <summary>
        /// Creates and sets the environment components.
        /// </summary>
        public static void Create()
        {
            if (_created)
            {
                return;
            }
            // The flag is set before the attempt, so a failed construction is never retried by a
            // later call.
            _created = true;

            try
            {
                GARDETOR.Global.Networking.Http = new EnvironmentHttp();
            }
            catch (Exception e)
            {
                Global.Core.BasicFrameDefault.EH.HandleException(e);
            }
        }
    }
}
