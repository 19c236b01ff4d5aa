/*
 * Lists the running named pipes and returns the ones whose names start with a given prefix. When a
 * sniffer is passed, the whole pipe list is logged before filtering.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Networking.Remoting
{
    internal static class RemotingHelper
    {
        /// <summary>
        /// Returns null both when listing fails and when nothing matches, never an empty array; the
        /// prefix test is case-sensitive.
        /// </summary>
        public static string[] GetIPCPortNames(
            string ipcPortNamePrefix,
            Sniffer debug)
        {
            List<string> pipeNames = new List<string>();

            List<string> pipes = APIWin32.GetPipes();
            if (pipes == null) return null;

            if (debug != null)
            {
                String pipesListStr =
                    String.Format("Searching for pipes with prefix {0}...{1}{2}{1}", ipcPortNamePrefix, Environment.NewLine, "Running pipes list:");
                foreach (String p in pipes)
                    pipesListStr += String.Format("{0}{1}", p, Environment.NewLine);
                debug.log(pipesListStr);
            }

            foreach (String p in pipes)
                if (p.StartsWith(ipcPortNamePrefix))
                    pipeNames.Add(p);

            if (pipeNames.Count == 0) return null;

            return pipeNames.ToArray();
        }
    }
}
