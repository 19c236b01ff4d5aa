/*
 * Declares a factory that wraps thread creation behind IThread, plus access to the calling thread.
 * Because no System.Threading import is present, ThreadStart and ParameterizedThreadStart resolve
 * to this namespace's own delegates.
 */
#region Using Directives


#endregion Using Directives

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IThreadFactory
    {
        IThread CurrentThread { get; }

        IThread Create(ThreadStart threadStart);
        IThread Create(ThreadStart threadStart, ApartmentStateGI apartmentState, bool isBackground);
        IThread Create(ParameterizedThreadStart parameterizedThreadStart, object threadParameter);
        IThread Create(ParameterizedThreadStart parameterizedThreadStart, object threadParameter, ApartmentStateGI apartmentState, bool isBackground);
    }
}
