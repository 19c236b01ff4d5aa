using System;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Enum defining the modes of communication.
    /// </summary>
    public enum CommunicationMode
    {
        /// <summary>
        /// Undefined communication mode
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// No response is expected; the message is only delivered.
        /// </summary>
        NoResponse = 0,

        /// <summary>
        /// No synchronization provided, result is delivered directly after invoking the corresponding actions in the send queue.
        /// </summary>
        SendAsync = 1,

        /// <summary>
        /// Handles actions in the send queue synchronized, caller waits for the result handler to be executed before coninuing operation in the client thread.
        /// </summary>
        SendSync = 2
    }

    /// <summary>
    /// Delegate called once a connection has been successfully established between a server and one of its clients.
    /// </summary>
    public delegate void ConnectionEstablished();

    /// <summary>
    /// Delegate called whenever a communication center has been disconnected from its partner.
    /// </summary>
    public delegate void Disconnected();

    /// <summary>
    /// Communication center class handling communication between a client and a server instance.
    /// </summary>
    public interface ICommunicationCenterIPC : IBasic
    {
        #region Properties

        /// <summary>
        /// The name of the client.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Indicates whether the communication center is currently connected with the communication partner.
        /// </summary>
        Boolean IsConnected { get; }

        #endregion

        #region Communication

        /// <summary>
        /// Starts the communication and opens the connection.
        /// </summary>
        void StartCommunication();

        /// <summary>
        /// Stops the communication and closes the connection.
        /// </summary>
        /// <param name="abortCurrentOperations">Boolean flag indicating whether or not current operations should be aborted.</param>
        void StopCommunication(Boolean abortCurrentOperations);

        #endregion

        #region Messages

        /// <summary>
        /// Sends a message synchronously.
        /// </summary>
        /// <param name="messageType">The integer type of the message.</param>
        /// <param name="message">The message contents.</param>
        /// <returns>The message results in the order they have been accumulated.</returns>
        Object[] Send(Int32 messageType, Object message);

        /// <summary>
        /// Sends a message asynchronously.
        /// </summary>
        /// <param name="messageType">The integer type of the message.</param>
        /// <param name="message">The message contents.</param>
        void SendAsync(Int32 messageType, Object message);

        #endregion

        #region Events

        /// <summary>
        /// The handler gets the IMessage itself; results it adds through AddResult or AddResults
        /// are what a synchronous Send returns, in the order they were added.
        /// </summary>
        event MessageReceivedEvent OnMessageReceived;

        /// <summary>
        /// The delegate takes no arguments, so a handler that needs to know which center connected
        /// must keep its own reference to it and read Name or IsConnected there.
        /// </summary>
        event ConnectionEstablished OnConnectionEstablished;

        /// <summary>
        /// Also takes no arguments; handlers cannot tell from the call why the partner was lost and
        /// should check IsConnected on their own reference.
        /// </summary>
        event Disconnected OnDisconnected;

        #endregion
    }
}
