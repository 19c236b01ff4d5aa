/*
 * Cancellation signal with no state: Cancel only raises OnCancel and does nothing when no handler
 * is attached.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public class TrackCancel : ITrackCancel
    {
        public TrackCancel()
        {
        }

        public event CancelDelegate OnCancel;

        public void Cancel()
        {
            if (this.OnCancel != null)
            {
                this.OnCancel();
            }
        }
    }
}
