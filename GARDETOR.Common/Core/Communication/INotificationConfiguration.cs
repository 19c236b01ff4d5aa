/*
 * Declares the category and string identifier that configure a notification.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public interface INotificationConfiguration
    {
        NotificationCategory NotificationCategory { get; }
        string NotificationID { get; }
    }
}
