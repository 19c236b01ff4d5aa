/*
 * Parameterless thread entry delegate that IThreadFactory takes in place of the framework type.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void ThreadStart();
}
