/*
 * Callback signature that passes an IProcess with its exit code.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void ProcessFinished(IProcess sender, int exitCode);
}
