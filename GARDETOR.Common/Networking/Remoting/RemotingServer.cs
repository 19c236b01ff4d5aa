using GARDETOR.Common.Core;
using System;

namespace GARDETOR.Common.Networking.Remoting
{
    #region Enums

    /// <summary>
    /// Selector for a communication transport protocol.
    /// </summary>
    public enum RemotingChannelProtocol
    {
        /// <summary>
        /// Undefined protocol.
        /// </summary>
        Unbekannt = -1,

        /// <summary>
        /// Transmission Control Protocol.
        /// </summary>
        Tcp = 0,

        /// <summary>
        /// Inter Process Protocol.
        /// </summary>
        IPC = 1,

        /// <summary>
        /// Hypertext Transfer Protocol.
        /// </summary>
        Http = 2
    }

    /// <summary>
    /// Delegate method for passing messages to clients.
    /// </summary>
    /// <param name="message">Message to be send.</param>
    public delegate void MessageToClientEvent(IMessage message);

    /// <summary>
    /// Handler is called when a client has registered for communication.
    /// </summary>
    /// <param name="clientID">The client ID (GUID).</param>
    public delegate void RegisterClientEvent(String clientID);

    /// <summary>
    /// Handler is called when a client has unregistered from communication.
    /// </summary>
    /// <param name="clientID">The client ID (GUID).</param>
    public delegate void UnregisterClientEvent(String clientID);

    #endregion

    /// <summary>
    /// Server interface class communicating with its clients.
    /// </summary>
    public interface IRemotingServer: IBasic, IRemotingServerClientInterface
    {
        #region Properties

        /// <summary>
        /// The protocol used as communication transport layer.
        /// </summary>
        RemotingChannelProtocol ChannelProtocol { get; }

        /// <summary>
        /// The IPC port or the TCP/Http-port as an integer.
        /// </summary>
        Object ServerPort { get; }

        /// <summary>
        /// The type of the server object.
        /// </summary>
        String ServerObjectURI { get; }

        /// <summary>
        /// Number of connected clients.
        /// </summary>
        Int32 ClientCount { get; }

        /// <summary>
        /// True for an active server, false for an inactive server.
        /// </summary>
        Boolean IsServerActive { get; }

        #endregion

        #region Communication

        /// <summary>
        /// Stops the communication of the server instance.
        /// </summary>
        /// <param name="abortCurrentOperations">Flag indicating if current operations should be aborted.</param>
        void StopCommunication(Boolean abortCurrentOperations);

        #endregion

        #region Server actions

        /// <summary>
        /// Starts the server and connects it to its clients.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown if the server is already activ.
        /// </exception>
        void StartServer();

        /// <summary>
        /// Stops the server and closes all open connections.
        /// </summary>
        void StopServer();

        #endregion

        #region Sending methods

        /// <summary>
        /// Sends a message to a client.
        /// </summary>
        /// <param name="clientID">The ID of the receiver client.</param>
        /// <param name="message">The message to be send.</param>
        void Send(String clientID, IMessage message);
        /// <summary>
        /// Sends a message to a client.
        /// </summary>
        /// <param name="clientID">The ID of the receiver client.</param>
        /// <param name="message">The message to be send.</param>
        void SendAsync(String clientID, IMessage message);

        #endregion

        #region Events

        /// <summary>
        /// Called when a message has been received.
        /// </summary>
        event MessageReceivedEvent OnMessageReceived;

        /// <summary>
        /// Called when a client has been registered to the server.
        /// </summary>
        event RegisterClientEvent OnRegisterClient;

        /// <summary>
        /// Called when a client has been removed from server.
        /// </summary>
        event UnregisterClientEvent OnUnregisterClient;

        #endregion
    }
}
