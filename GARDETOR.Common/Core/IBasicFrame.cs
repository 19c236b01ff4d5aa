/*
 * Bundles shared services: notification manager, exception handler, debug logger, and company and
 * product names, plus UpdateClass, which receives another frame.
 */
using GARDETOR.Common.Core.Communication;
using GARDETOR.Common.Core.Logging;

namespace GARDETOR.Common.Core
{
    public interface IBasicFrame
    {
        INotificationManager NotificationManager { get; }
        string CompanyName { get; }
        IExceptionHandler EH { get; }
        ILogger DebugLogger { get; }
        string ProductName { get; }
        void UpdateClass(IBasicFrame basicFrame);
    }
}
