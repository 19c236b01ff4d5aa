/*
 * Declares a client endpoint. Incoming messages arrive through OnMessageReceived. Outgoing
 * messages are addressed by mapping key with a priority and are sent either asynchronously or
 * synchronously with an optional timeout, some overloads also naming a sender. SendResponse
 * replies to a given sender.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public interface ICommunicationClient
    {
        event MessageReceived OnMessageReceived;
        int ClientID { get; }
        void SendResponse(object sender, object message, int priority);
        object SendMessageAsync(object mappingKey, object message, int priority);
        object SendMessageAsync(object sender, object mappingKey, object message, int priority);
        object SendMessage(object mappingKey, object message, int priority);
        object SendMessage(object mappingKey, object message, int priority, int timeout);
        object SendMessage(object sender, object mappingKey, object message, int priority, int timeout);
    }
}
