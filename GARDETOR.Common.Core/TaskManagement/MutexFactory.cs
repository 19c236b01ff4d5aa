/*
 * Builds named mutexes in the session-local or global kernel namespace, replacing backslashes in
 * the name so they cannot act as namespace separators.
 */
using System;

namespace GARDETOR.Common.Core.TaskManagement
{
    public static class MutexFactory
    {
        public static IMutexNamed CreateLocalMutex(string mutexName)
        {
            return new MutexNamed(string.Format(@"Local\{0}", FormatMutexName(mutexName)));
        }

        public static IMutexNamed CreateGlobalMutex(string mutexName)
        {
            return new MutexNamed(string.Format(@"Global\{0}", FormatMutexName(mutexName)));
        }

        private static string FormatMutexName(string mutexName)
        {
            // Example: a\b becomes a<_>b, giving Local\a<_>b.
            return mutexName.Replace(@"\", "<_>");
        }
    }
}
