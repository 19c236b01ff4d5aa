/*
 * Thread wrapper giving the apartment state, liveness, background flag, managed ID and UI culture,
 * with Start, Abort, and Join either without a timeout or with a TimeSpan timeout that returns a
 * bool.
 */
using System;
using System.Globalization;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IThread
    {
        ApartmentStateGI ApartementState { get; }
        Boolean IsAlive { get; }
        Boolean IsBackground { get; }
        Int32 ManagedThreadID { get; }

        CultureInfo CultureUI { get; set; }

        void Abort();
        void Join();
        bool Join(TimeSpan timeout);
        void Start();
    }
}
