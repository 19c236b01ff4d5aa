/*
 * Declares a server that creates clients for sets of mapping keys, resends messages by ticket, and
 * reports finished or undistributed communications.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public interface ICommunicationServer
    {
        event AsyncCommunicationFinished OnAsyncCommunicationFinished;
        event TicketNotDistributed OnTicketNotDistributed;
        ICommunicationClient GetCommunicationClient(object[] mappingKeys);
        object ResendMessage(object ticket);
    }
}
