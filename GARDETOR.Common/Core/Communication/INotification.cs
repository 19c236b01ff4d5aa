/*
 * Declares a notification combining its configuration, a message and a property set of extra data.
 */
using GARDETOR.Common.Core.Communication;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Communication
{
    public interface INotification
    {
        INotificationConfiguration Configuration { get; }
        IMessage Message { get; }
        IPropertySet Data { get; }
    }
}
