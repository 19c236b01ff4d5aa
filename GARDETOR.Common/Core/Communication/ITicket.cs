/*
 * Routing record for a message: sender and receiver client ids, mapping key, priority, payload and
 * synchronous-send details.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public interface ITicket
    {
        int SenderClientID { get; }
        int ReceiverClientID { get; }
        object MappingKey { get; }
        int Priority { get; }
        object Message { get; }
        int SyncId { get; }
        bool IsSync { get; }
    }
}
