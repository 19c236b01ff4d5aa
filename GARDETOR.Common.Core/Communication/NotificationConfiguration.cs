/*
 * Holds a notification's category and identifier, both set once in the constructor and read-only
 * afterwards. NotificationManager builds these through CreateNotificationConfiguration, and each
 * Notification it creates takes one.
 */
namespace GARDETOR.Common.Core.Communication
{
  using System;

  #region ================================================================================ NotificationConfiguration
  internal class NotificationConfiguration : INotificationConfiguration
  {
    #region Constructor(s)
    public NotificationConfiguration(NotificationCategory notificationCategory, string notificationID)
    {
      NotificationCategory = notificationCategory;
      NotificationID = notificationID;
    }
    #endregion

    #region Operation(s)
    #endregion

    #region Propert(y)(ies)
    public NotificationCategory NotificationCategory { get; }
    public String NotificationID { get; }
    #endregion
  }
  #endregion
}
