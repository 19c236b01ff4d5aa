/*
 * Declares the notification hub. It supplies a message factory, builds configurations from a
 * category and identifier, and accepts notifications either prebuilt or from their parts. It also
 * registers originators and raises NotificationAdded.
 */
using GARDETOR.Common.Core.Communication;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Communication
{
    public interface INotificationManager
    {
        IMessageFactory MessageFactory { get; }
        INotificationConfiguration CreateNotificationConfiguration(NotificationCategory notificationCategory, string notificationID);
        void AddNotificationOriginator(INotificationOriginator notificationOriginator);
        void AddNotification(INotificationConfiguration configuration, IMessage message, IPropertySet data);
        void AddNotification(INotification notification);
        event NotificationAddedDelegate NotificationAdded;
    }
}
