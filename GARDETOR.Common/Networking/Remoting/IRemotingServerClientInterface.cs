using System;

namespace GARDETOR.Common.Networking.Remoting
{
    /// <summary>
    /// Interface for server access by a specific client.
    /// </summary>
    public interface IRemotingServerClientInterface
    {
        /// <summary>
        /// Name of server.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Registers a client for communication with the server.
        /// Returns the unique client identifier (GUID).
        /// </summary>
        /// <param name="remotingClientServerInterface">The client to register.</param>
        String RegisterClient(IRemotingClientServerInterface remotingClientServerInterface);

        /// <summary>
        /// Unregisters a client at the server objec.
        /// </summary>
        /// <param name="clientID">The ID of the client to unregister.</param>
        void UnregisterClient(String clientID);


        /// <summary>
        /// Broadcasts a message to all clients (including the sender).
        /// </summary>
        /// <param name="message">Message to send.</param>
        void Broadcast(IMessage message);

        /// <summary>
        /// Receives a message which can range from simple communication requests to a full fledged job.
        /// </summary>
        /// <param name="message">Message from client.</param>
        /// <returns>Result of work initated by message object.</returns>
        Object[] ReceiveMessage(IMessage message);
    }
}
