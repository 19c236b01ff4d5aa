/*
 * Callback signature that passes an ITask and a text message.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void TaskMessage(ITask sender, string message);
}
