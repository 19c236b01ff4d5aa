/*
 * Lets a caller request cancellation, and lets others subscribe to OnCancel.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ITrackCancel
    {
        event CancelDelegate OnCancel;
        void Cancel();
    }
}
