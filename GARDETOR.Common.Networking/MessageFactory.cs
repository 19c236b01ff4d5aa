namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Creates the messages that the communication classes send.
    /// </summary>
    public class MessageFactory
    {
        #region Methods (4)

        /// <summary>
        /// Creates a message.
        /// </summary>
        /// <param name="senderID">The ID of the sender.</param>
        /// <param name="communicationMode">The mode the message is sent with.</param>
        /// <param name="type">The type of the message.</param>
        /// <param name="message">The contents.</param>
        /// <returns>The new message, without results.</returns>
        public IMessage CreateMessage(string senderID, CommunicationMode communicationMode, int type, object message)
        {
            return new MessageGI(senderID, communicationMode, type, message);
        }

        /// <summary>
        /// Creates a synchronous copy of a message: same sender, type and contents, no results.
        /// </summary>
        /// <param name="message">The message to copy.</param>
        /// <returns>The new message.</returns>
        public IMessage CreateMessageSync(IMessage message)
        {
            return CreateMessage(message.SenderID, CommunicationMode.SendSync, message.Type, message.Message);
        }

        /// <summary>
        /// Creates an asynchronous copy of a message: same sender, type and contents, no results.
        /// </summary>
        /// <param name="message">The message to copy.</param>
        /// <returns>The new message.</returns>
        public IMessage CreateMessageAsync(IMessage message)
        {
            return CreateMessage(message.SenderID, CommunicationMode.SendAsync, message.Type, message.Message);
        }

        /// <summary>
        /// Creates an asynchronous message.
        /// </summary>
        /// <param name="senderID">The ID of the sender.</param>
        /// <param name="type">The type of the message.</param>
        /// <param name="message">The contents.</param>
        /// <returns>The new message, without results.</returns>
        public IMessage CreateMessageAsync(string senderID, int type, object message)
        {
            return CreateMessage(senderID, CommunicationMode.SendAsync, type, message);
        }

        #endregion Methods
    }
}
