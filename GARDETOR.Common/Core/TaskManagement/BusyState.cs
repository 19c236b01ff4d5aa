/*
 * Busy states of idle, busy, or busy in the background; Idle is 0, the default.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public enum BusyState
    {
        Idle,
        Busy,
        BusyBackground
    }
}
