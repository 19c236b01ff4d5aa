/*
 * Thread entry delegate that takes one untyped argument, as accepted by IThreadFactory.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void ParameterizedThreadStart(object threadData);
}
