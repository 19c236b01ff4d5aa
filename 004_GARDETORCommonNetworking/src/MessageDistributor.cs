using System;
using System.Threading;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Hands a received message to the registered handlers, one after the other. A synchronous
    /// message is handled on the calling thread, so its results are complete when Distribute
    /// returns; any other message is handled on a background thread and Distribute returns at once.
    /// </summary>
    internal class MessageDistributor : IBasic
    {
        #region Fields (2)

        private IBasicFrame _basicFrame;

        /// <summary>
        /// Raised by CancelDistribution; a distribution that started under an older value invokes
        /// no further handler.
        /// </summary>
        private int _distributionGeneration;

        #endregion Fields

        #region Properties (1)

        /// <summary>
        /// Die Klasse BasicFrame.
        /// </summary>
        /// <value>The basic frame.</value>
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }
            set
            {
                BasicFrame.UpdateClass(value);
            }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MessageDistributor"/> Klasse.
        /// </summary>
        /// <param name="bf">Die Klasse <see cref="IBasicFrame"/>; its exception handler gets the handlers' exceptions.</param>
        public MessageDistributor(IBasicFrame bf)
        {
            BasicFrame = bf;
        }

        #endregion Constructors

        #region Methods (3)

        /// <summary>
        /// Invokes the handlers with the message; they add their results to it.
        /// </summary>
        /// <param name="message">The received message.</param>
        /// <param name="handlers">The handlers; null when nobody listens.</param>
        public void Distribute(IMessage message, MessageReceivedEvent handlers)
        {
            if (handlers == null)
            {
                return;
            }

            int generation = Volatile.Read(ref _distributionGeneration);

            if (message.CommunicationMode == CommunicationMode.SendSync)
            {
                InvokeHandlers(message, handlers, generation);
            }
            else
            {
                System.Threading.Thread thread = new System.Threading.Thread(() => InvokeHandlers(message, handlers, generation));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Stops the distributions under way: handlers not yet invoked are skipped. Later
        /// distributions run as usual.
        /// </summary>
        public void CancelDistribution()
        {
            Interlocked.Increment(ref _distributionGeneration);
        }

        private void InvokeHandlers(IMessage message, MessageReceivedEvent handlers, int generation)
        {
            foreach (MessageReceivedEvent handler in handlers.GetInvocationList())
            {
                if (Volatile.Read(ref _distributionGeneration) != generation)
                {
                    return;
                }

                try
                {
                    handler(message);
                }
                catch (Exception ex)
                {
                    BasicFrame.EH.HandleException(ex);
                }
            }
        }

        #endregion Methods
    }
}
