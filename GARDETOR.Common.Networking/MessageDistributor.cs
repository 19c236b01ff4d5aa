using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Hands a received message to the registered handlers. A synchronous message is handled on
    /// the calling thread, so its results are complete when Distribute returns; any other message
    /// is handled on a thread of its own and Distribute returns at once.
    /// </summary>
    internal class MessageDistributor : AEventDistributor<MessageReceivedEvent, IMessage>
    {
        #region Constructors (1)

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MessageDistributor"/> Klasse.
        /// </summary>
        /// <param name="bf">Die Klasse <see cref="IBasicFrame"/>; its exception handler gets the handlers' exceptions.</param>
        public MessageDistributor(IBasicFrame bf)
            : base(bf)
        {
        }

        #endregion Constructors

        #region Methods (2)

        /// <summary>
        /// Invokes the handlers with the message; they add their results to it.
        /// </summary>
        /// <param name="message">The received message.</param>
        /// <param name="handlers">The handlers; null when nobody listens.</param>
        public void Distribute(IMessage message, MessageReceivedEvent handlers)
        {
            if (message.CommunicationMode == CommunicationMode.SendSync)
            {
                DistributeSync(handlers, message);
            }
            else
            {
                DistributeAsync(handlers, message);
            }
        }

        protected override void RaiseEvent(MessageReceivedEvent eventDelegate, IMessage eventParameters)
        {
            eventDelegate(eventParameters);
        }

        #endregion Methods
    }
}
