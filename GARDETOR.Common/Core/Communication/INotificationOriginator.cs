/*
 * Declares a source of notifications that can be polled with GetMessage or raises NewNotification.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public interface INotificationOriginator
    {
        INotification GetMessage();
        event NewNotificationDelegate NewNotification;
    }
}
