/*
 * Task started by a void Execute, with start and finish events and an ITrackCancel for
 * cancellation.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IAsyncTask : ITask, IAsyncTaskEvents
    {
        ITrackCancel TrackCancel { get; }

        //---------------------------------------

        void Execute();
    }
}
