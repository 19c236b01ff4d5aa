using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// A message exchanged between the communication partners (remoting server and clients, window
    /// message centers). It is serializable, so a copy crosses the remoting channel and the receiver's
    /// results travel back as the return value of ReceiveMessage.
    /// </summary>
    [Serializable]
    public class MessageGI : IMessage
    {
        #region Fields (5)

        private CommunicationMode _communicationMode;
        private object _message;
        private List<object> _results;
        private string _senderID;
        private int _type;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MessageGI"/> Klasse.
        /// </summary>
        /// <param name="senderID">The ID of the sender; null lets the sending client or server set its own.</param>
        /// <param name="communicationMode">The mode the message is sent with.</param>
        /// <param name="type">The type of the message.</param>
        /// <param name="message">The contents; must be serializable to cross a remoting channel.</param>
        public MessageGI(string senderID, CommunicationMode communicationMode, int type, object message)
        {
            _senderID = senderID;
            _communicationMode = communicationMode;
            _type = type;
            _message = message;
        }

        #endregion Constructors

        #region Properties (5)

        /// <summary>
        /// The mode of communication the message is sent with.
        /// </summary>
        public CommunicationMode CommunicationMode
        {
            get { return _communicationMode; }
        }

        /// <summary>
        /// The contents of the message.
        /// </summary>
        public object Message
        {
            get { return _message; }
        }

        /// <summary>
        /// The results in the order they were added; null while there are none.
        /// </summary>
        public object[] Results
        {
            get
            {
                lock (this)
                {
                    return (_results == null) ? null : _results.ToArray();
                }
            }
        }

        /// <summary>
        /// The ID of the sender.
        /// </summary>
        public string SenderID
        {
            get { return _senderID; }
        }

        /// <summary>
        /// The type of the message.
        /// </summary>
        public int Type
        {
            get { return _type; }
        }

        #endregion Properties

        #region Methods (3)

        /// <summary>
        /// Adds a single result.
        /// </summary>
        /// <param name="result">The result.</param>
        public void AddResult(object result)
        {
            lock (this)
            {
                if (_results == null)
                {
                    _results = new List<object>();
                }
                _results.Add(result);
            }
        }

        /// <summary>
        /// Adds the elements of an array as results; null adds nothing.
        /// </summary>
        /// <param name="results">The results.</param>
        public void AddResults(Array results)
        {
            if (results == null)
            {
                return;
            }

            foreach (object result in results)
            {
                AddResult(result);
            }
        }

        /// <summary>
        /// Text form for logs and exception messages.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Message [Type: {0}, CommunicationMode: {1}, SenderID: {2}, Message: {3}]", _type, _communicationMode, _senderID, _message);
        }

        #endregion Methods
    }
}
