/*
 * Dispatcher bound to an IThread that offers CheckAccess and an Invoke of a delegate with params
 * arguments, returning an Object.
 */
using System;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IDispatcher : IBasic
    {
        IThread Thread { get; }

        //---------------------------------------

        Boolean CheckAccess();

        Object Invoke(Delegate method, params Object[] args);
    }
}
