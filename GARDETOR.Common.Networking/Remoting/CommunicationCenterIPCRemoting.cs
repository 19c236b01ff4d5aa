using System;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Networking.Remoting
{
    /// <summary>
    /// Communication center over .NET remoting: in server mode it wraps a <see cref="RemotingServer"/>
    /// and sends to all registered clients, in client mode it wraps a <see cref="RemotingClient"/>
    /// and sends to the server.
    /// </summary>
    public class CommunicationCenterIPCRemoting : ICommunicationCenterIPC
    {
        #region Fields (6)

        private IBasicFrame _basicFrame;
        private string _name;
        private bool _serverMode;
        private RemotingServer _server;
        private RemotingClient _client;
        private MessageFactory _msgFactory = new MessageFactory();

        #endregion Fields

        #region Properties (3)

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

        /// <summary>
        /// Name der Remoting-Verbindung.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Server mode: the server is active and at least one client is registered. Client mode: the
        /// client is registered at the server.
        /// </summary>
        public bool IsConnected
        {
            get { return _serverMode ? _server.IsServerActive && _server.ClientCount > 0 : _client.IsConnected; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CommunicationCenterIPCRemoting"/> Klasse.
        /// </summary>
        /// <param name="bf">Die Klasse <see cref="IBasicFrame"/>.</param>
        /// <param name="name">Name der Remoting-Verbindung.</param>
        /// <param name="serverMode">True for the server side, false for a client.</param>
        /// <param name="channelProtocol">Das Channel-Protokoll der Remoting-Verbindung.</param>
        /// <param name="serverURL">Die Server-URL der Remoting-Verbindung (client mode only).</param>
        /// <param name="serverPort">Der Server-Port der Remoting-Verbindung.</param>
        /// <param name="serverObjectURI">Die Server-Object-URI der Remoting-Verbindung.</param>
        /// <param name="clientObjectURI">Die Client-Object-URI der Remoting-Verbindung.</param>
        /// <param name="clientIPCPortNamePrefix">Das Client-IPC-Port-Namens-Prefix der Remoting-Verbindung.</param>
        public CommunicationCenterIPCRemoting(IBasicFrame bf, string name, bool serverMode, RemotingChannelProtocol channelProtocol, string serverURL, object serverPort, string serverObjectURI, string clientObjectURI, string clientIPCPortNamePrefix)
        {
            BasicFrame = bf;
            _name = name;
            _serverMode = serverMode;

            if (serverMode)
            {
                _server = new RemotingServer(BasicFrame, name, channelProtocol, serverPort, serverObjectURI, clientObjectURI, clientIPCPortNamePrefix);
                _server.OnRegisterClient += (clientID) => OnConnectionEstablished?.Invoke();
                _server.OnUnregisterClient += (clientID) => OnDisconnected?.Invoke();
            }
            else
            {
                _client = new RemotingClient(BasicFrame, name, channelProtocol, serverURL, serverPort, serverObjectURI, clientObjectURI, clientIPCPortNamePrefix);
                _client.OnConnectionEstablished += () => OnConnectionEstablished?.Invoke();
                _client.OnDisconnected += () => OnDisconnected?.Invoke();
            }
        }

        #endregion Constructors

        #region Methods (4)

        /// <summary>
        /// Starts the server, or connects the client to the server.
        /// </summary>
        public void StartCommunication()
        {
            if (_serverMode)
            {
                _server.StartServer();
            }
            else
            {
                _client.Connect();
            }
        }

        /// <summary>
        /// Stops the server (the clients get the terminate message), or disconnects the client.
        /// </summary>
        /// <param name="abortCurrentOperations">True skips the handlers not yet invoked for messages under way.</param>
        public void StopCommunication(bool abortCurrentOperations)
        {
            if (_serverMode)
            {
                _server.StopCommunication(abortCurrentOperations);
            }
            else
            {
                _client.StopCommunication(abortCurrentOperations);
            }
        }

        /// <summary>
        /// Sends a message and waits until the partners have handled it: the server sends to every
        /// registered client, a client to the server.
        /// </summary>
        /// <param name="messageType">The type of the message.</param>
        /// <param name="message">The contents; must be serializable.</param>
        /// <returns>The results the partners added; null if there are none.</returns>
        public object[] Send(int messageType, object message)
        {
            // No sender ID: the server or client sets its own when it sends.
            IMessage msg = _msgFactory.CreateMessage(null, CommunicationMode.SendSync, messageType, message);
            if (_serverMode)
            {
                _server.Broadcast(msg);
            }
            else
            {
                _client.Send(msg);
            }
            return msg.Results;
        }

        /// <summary>
        /// Sends a message without waiting for its handling.
        /// </summary>
        /// <param name="messageType">The type of the message.</param>
        /// <param name="message">The contents; must be serializable.</param>
        public void SendAsync(int messageType, object message)
        {
            IMessage msg = _msgFactory.CreateMessage(null, CommunicationMode.SendAsync, messageType, message);
            if (_serverMode)
            {
                _server.Broadcast(msg);
            }
            else
            {
                _client.SendAsync(msg);
            }
        }

        #endregion Methods

        #region Events (3)

        /// <summary>
        /// Raised for each received message; handlers add their results to it.
        /// </summary>
        public event MessageReceivedEvent OnMessageReceived
        {
            add
            {
                if (_serverMode)
                {
                    _server.OnMessageReceived += value;
                }
                else
                {
                    _client.OnMessageReceived += value;
                }
            }
            remove
            {
                if (_serverMode)
                {
                    _server.OnMessageReceived -= value;
                }
                else
                {
                    _client.OnMessageReceived -= value;
                }
            }
        }

        /// <summary>
        /// Server mode: a client has registered. Client mode: the client has connected.
        /// </summary>
        public event ConnectionEstablished OnConnectionEstablished;

        /// <summary>
        /// Server mode: a client has unregistered. Client mode: the client was disconnected.
        /// </summary>
        public event Disconnected OnDisconnected;

        #endregion Events
    }
}
