/*
 * Event data for a received message: the message and its mapping key.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public interface IMessageReceivedEventArgs
    {
        object Message { get; }
        object MappingKey { get; }
    }
}
