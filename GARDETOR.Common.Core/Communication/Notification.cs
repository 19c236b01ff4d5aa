/*
 * Immutable holder that bundles a notification configuration, its message and a property set of
 * data. The constructor sets the three get-only properties exactly once and checks none of them
 * for null.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Communication
{
    class Notification : INotification
    {
        public Notification(INotificationConfiguration configuration, IMessage message, IPropertySet data)
        {
            Configuration = configuration;
            Message = message;
            Data = data;
        }
        public IPropertySet Data { get; }
        public INotificationConfiguration Configuration { get; }
        public IMessage Message { get; }
    }
}
