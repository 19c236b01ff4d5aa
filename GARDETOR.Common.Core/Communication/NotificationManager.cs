/*
 * Collects notifications in an in-memory list and raises NotificationAdded once for each one
 * added. Notifications arrive directly, are built from a configuration, message and data, or are
 * forwarded from originators this manager has subscribed to.
 */
namespace GARDETOR.Common.Core.Communication
{
  using Data;
  using System;
  using System.Collections.Generic;

  #region ================================================================================ NotificationManager
  internal class NotificationManager : INotificationManager
  {
    #region Delegate(s)/Event(s)
    public event NotificationAddedDelegate NotificationAdded;
    #endregion

    /// <summary>
    /// Guarded by a lock on the list itself, so concurrent AddNotification calls cannot corrupt it.
    /// </summary>
    private List<INotification> _notifications = new List<INotification>();

    #region Constructor(s)
    public NotificationManager()
    {
      MessageFactory = new MessageFactory();
    }
    #endregion

    #region Operation(s)
    public void AddNotification(INotification notification)
    {
      lock (_notifications)
      {
        _notifications.Add(notification);
      }
      // Raised after the lock is released, so handlers run on the caller's thread without holding
      // it. The null check skips raising when nobody is subscribed.
      NotificationAdded?.Invoke(this, notification);
    }

    public void AddNotification(INotificationConfiguration configuration, IMessage message, IPropertySet data)
    {
      AddNotification(new Notification(configuration, message, data));
    }

    /// <summary>
    /// Each notification the originator announces is added to this manager.
    /// </summary>
    public void AddNotificationOriginator(INotificationOriginator notificationOriginator)
    {
      // Subscribing the same originator twice adds each of its notifications twice. The lambda
      // captures this manager, so the originator's event keeps the manager reachable.
      notificationOriginator.NewNotification += (sender, newNotification) => AddNotification(newNotification);
    }

    public INotificationConfiguration CreateNotificationConfiguration(NotificationCategory notificationCategory, string notificationID)
    {
      return new NotificationConfiguration(notificationCategory, notificationID);
    }
    #endregion

    #region Propert(y)(ies)
    public IMessageFactory MessageFactory { get; }
    #endregion
  }
  #endregion
}
