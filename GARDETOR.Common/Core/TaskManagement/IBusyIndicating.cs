/*
 * Exposes a BusyState and an event whose handlers get the sender and a BusyState.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IBusyIndicating
    {
        BusyState BusyState { get; }

        event BusyIndicatingBusyStateChanged BusyStateChanged;
    }
}
