/*
 * Handler raised by an originator with the notification it produced.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public delegate void NewNotificationDelegate(INotificationOriginator sender, INotification newNotification);
}
