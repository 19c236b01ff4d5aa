using System;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Handler is called when a message has been received.
    /// </summary>
    /// <param name="message">The received message.</param>
    public delegate void MessageReceivedEvent(IMessage message);

    /// <summary>
    /// Container for notifications/messages being sent or received by client or server instances.
    /// </summary>
    [Obsolete("Should be renamed to ITicket or merged with already existing ticket in namespace Core.Communication or in GISConnector.")]
    public interface IMessage
    {
        /// <summary>
        /// The mode of communication the message is send with.
        /// </summary>
        CommunicationMode CommunicationMode { get; }

        /// <summary>
        /// The actual message.
        /// </summary>
        Object Message { get; }

        /// <summary>
        /// Results of the processed message.
        /// </summary>
        Object[] Results { get; }
        
        /// <summary>
        /// The client name for identification.
        /// </summary>
        String SenderID { get; }

        /// <summary>
        /// The type of the message.
        /// </summary>
        Int32 Type { get; }

        /// <summary>
        /// Adds a single resut to the list of results.
        /// </summary>
        /// <param name="result">Result for the message.</param>
        void AddResult(Object result);

        /// <summary>
        /// Add multiple results to the result list.
        /// </summary>
        /// <param name="results">The results to be added.</param>
        void AddResults(Array results);
    }
}
