/*
 * Callback signature that passes an IProcess and the ID of one of its threads.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void ProcessInputRequired(IProcess sender, int processThreadID);
}
