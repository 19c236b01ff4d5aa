using System;

namespace GARDETOR.Common.Networking.Remoting
{
    /// <summary>
    /// Interface of a client accessed by the server.
    /// </summary>
    public interface IRemotingClientServerInterface
    {
        /// <summary>
        /// Name of client.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Server notification that is raised on successfull server start.
        /// </summary>
        void NotifyServerStarted();

        /// <summary>
        /// Receives a message which can range from simple communication requests to a full fledged job.
        /// </summary>
        /// <param name="message">Message from client.</param>
        /// <returns>Result of work initiated by message object.</returns>
        Object[] ReceiveMessage(IMessage message);
    }
}
