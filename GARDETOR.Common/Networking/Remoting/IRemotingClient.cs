using GARDETOR.Common.Core;
using System;

namespace GARDETOR.Common.Networking.Remoting
{
    /// <summary>
    /// Interface for client which communicates with a server instance.
    /// </summary>
    public interface IRemotingClient : IBasic, IRemotingClientServerInterface
    {
        #region Properties

        /// <summary>
        /// The protocol used as communication transport layer.
        /// </summary>
        RemotingChannelProtocol ChannelProtocol { get; }

        /// <summary>
        /// The URI of the server.
        /// </summary>
        String ServerURI { get; }

        /// <summary>
        /// Client ID (GUID).
        /// </summary>
        String ClientID { get; }

        /// <summary>
        /// A flag indicating if the client is currently connected with the server.
        /// </summary>
        Boolean IsConnected { get; }

        #endregion

        #region Active connection methods

        /// <summary>
        /// Connects the client with the server.
        /// </summary>
        /// <exception cref="Exception">
        /// Is thrown, if a connection is already established.
        /// </exception>
        void Connect();

        /// <summary>
        /// Disconnects the client from the server.
        /// </summary>
        void Disconnect();

        #endregion

        #region Communication methods

        /// <summary>
        /// Stops the client communication.
        /// </summary>
        /// <param name="abortCurrentOperations">Flag indicating if current operations should be aborted.</param>
        void StopCommunication(Boolean abortCurrentOperations);

        /// <summary>
        /// Sends a message to a server.
        /// Invokes the action, waits for the result and calls the result handler in serial order.
        /// </summary>
        /// <param name="message">Message to be send.</param>
        void Send(IMessage message);

        /// <summary>
        /// Sends a message to a server.
        /// Invokes the action in new thread and returns result asynchronously.
        /// </summary>
        /// <param name="message">Message to be sent.</param>
        void SendAsync(IMessage message);

        /// <summary>
        /// Sends a message to all other clients but itself.
        /// </summary>
        /// <param name="message">Message to be sent.</param>
        void Broadcast(IMessage message);

        #endregion

        #region Events

        /// <summary>
        /// Called when a message has been received.
        /// </summary>
        event MessageReceivedEvent OnMessageReceived;

        /// <summary>
        /// Called when client has been successfully connected to a server.
        /// </summary>
        event ConnectionEstablished OnConnectionEstablished;

        /// <summary>
        /// Called when client has been removed from server.
        /// </summary>
        event Disconnected OnDisconnected;

        #endregion
    }
}
