/*
 * Notification categories numbered Information 0, Warning 1 and Exception 2.
 */
using System;

namespace GARDETOR.Common.Core.Communication
{
    public enum NotificationCategory
    {
        Information = 0,
        Warning = 1,
        Exception = 2
    }
}
