/*
 * Base for report managers that move through a timeline of reports and post information
 * notifications through a basic frame. The frame comes from Global.Core.BasicFrameFactory on first
 * read and is never replaced; assigning one copies it into the held frame through UpdateClass.
 * ShowReportManager raises OnShowReportManager with the current timeline entry.
 */
using GARDETOR.Common.Core.Communication;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Report {
    public abstract class AReportManager<T> : TimelineNavigator<T>, IReportManager<T> where T : IReport {
        private IBasicFrame _basicFrame;

        public IBasicFrame BasicFrame {
            get {
                if (_basicFrame == null) {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }
            set {
                // Reading BasicFrame here makes the getter create the frame first, and the value
                // is passed to its UpdateClass instead of being stored, so references to the held
                // frame stay valid.
                BasicFrame.UpdateClass(value);
            }
        }

        protected AReportManager(IBasicFrame basicFrame) {
            // Goes through the setter, so a frame is always built by the factory and then updated
            // from basicFrame.
            BasicFrame = basicFrame;
        }

        protected void PostNotification(string header, string content, string notificationID, IPropertySet data) {
            // The category is always Information; notificationID is passed to
            // CreateNotificationConfiguration.
            INotificationConfiguration notificationConfiguration = BasicFrame.NotificationManager.CreateNotificationConfiguration(NotificationCategory.Information, notificationID);
            IMessage message = BasicFrame.NotificationManager.MessageFactory.CreateMessage(header, "", content);
            BasicFrame.NotificationManager.AddNotification(notificationConfiguration, message, data);
        }

        public event ShowReportManagerDelegate<T> OnShowReportManager;

        public void ShowReportManager() {
            // Does nothing when no handler is attached; Current is the entry the timeline
            // navigator holds at that moment.
            OnShowReportManager?.Invoke(Current);
        }
    }
}
