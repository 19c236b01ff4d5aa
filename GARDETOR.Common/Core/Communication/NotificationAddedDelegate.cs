/*
 * Handler raised by a notification manager with the notification just added.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public delegate void NotificationAddedDelegate(INotificationManager sender, INotification addedNotification);
}
