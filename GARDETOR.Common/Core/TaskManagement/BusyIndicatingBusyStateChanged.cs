/*
 * Handler signature giving the busy-indicating sender and its BusyState.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void BusyIndicatingBusyStateChanged(IBusyIndicating sender, BusyState busyState);
}
