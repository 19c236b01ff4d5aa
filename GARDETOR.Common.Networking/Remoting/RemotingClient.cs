/*
 * Client side of a .NET Remoting link: it opens a TCP or IPC channel, publishes itself so the
 * server can call back, gets a server proxy and registers to obtain a client id. Connect must run
 * before Send, SendAsync or Broadcast, and those calls fail until registration succeeds. Outgoing
 * messages are stamped with the client id and a communication mode, and the server's results are
 * copied back onto the caller's message. Incoming server calls arrive through ReceiveMessage and
 * go to OnMessageReceived subscribers through the distributor, except a terminate message, which
 * drops the registration. StopCommunication and Disconnect undo this state; the finalizer also
 * calls Disconnect.
 */
namespace GARDETOR.Common.Networking.Remoting
{
    using GARDETOR.Common.Core;
    using GARDETOR.Common.Core.Licensing;
    using GARDETOR.Common.Networking;
    using GARDETOR.Common.Networking.Resources;
    using System;
    using System.Collections;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Remoting.Services;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using System.Security.Permissions;
    using System.Threading;

    [SecurityPermissionAttribute(SecurityAction.Demand)]
    public class RemotingClient : MarshalByRefObject, IRemotingClient, IBasic, IRemotingClientServerInterface
    {
        #region Private Variables
        /// <summary>
        /// Message type the server sends when it terminates
        /// </summary>
        private const int ServerSendsTerminateMessageType = -79;

        /// <summary>
        /// Backing field for BasicFrame, created lazily on first read, so it is never null once
        /// read.
        /// </summary>
        private IBasicFrame _basicFrame;
        /// <summary>
        /// Flag to indicate if communication between client and server has stopped
        /// </summary>
        private bool _stopCommunication;
        /// <summary>
        /// Flag to indicate if client is in debug Mode
        /// </summary>
        private bool _debug;

        /// <summary>
        /// Only created in debug mode; every use below is guarded by _debug, so it stays null
        /// otherwise.
        /// </summary>
        private Sniffer _sniffer;

        private MessageFactory _msgFactory;

        private MessageDistributor _messageDistributor;

        /// <summary>
        /// The internal server reference
        /// </summary>
        private IRemotingServerClientInterface _remoteServer;

        /// <summary>
        /// Reference produced by marshalling this client; kept across reconnects so Connect
        /// marshals only while it or its URI is null.
        /// </summary>
        private ObjRef _internalRef;

        /// <summary>
        /// The channel over which the remoting takes place
        /// </summary>
        private IChannel _channel;
        
        /// <summary>
        /// Used as the port number in the TCP server URI and as the port name in the IPC server URI
        /// and IPC port lookup.
        /// </summary>
        private object _serverPort;

        /// <summary>
        /// URI under which this client object is published for the server's callbacks.
        /// </summary>
        private string _clientObjectURI;
        /// <summary>
        /// Start of the IPC port name for this client's own channel; a fresh GUID is appended on
        /// each connect.
        /// </summary>
        private string _ipcPortNamePrefix;

        /// <summary>
        /// True once the local channel exists and this object is published; it can be true while
        /// the server registration is still pending.
        /// </summary>
        private bool _connected;
        /// <summary>
        /// True only after the server has returned a client id; this is what IsConnected reports
        /// and what Send, SendAsync and Broadcast require.
        /// </summary>
        private bool _registeredAtServer;

        /// <summary>
        /// Hands an exception from the Send worker thread back to the thread that called Send.
        /// </summary>
        private Exception _sendSyncWorkerThreadException;

        #endregion

        #region Construction
        public RemotingClient(IBasicFrame bf,
                              string name,
                              RemotingChannelProtocol channelProtocol,
                              string serverURL,
                              object serverPort,
                              string serverObjectURI,
                              string clientObjectURI,
                              string ipcPortNamePrefix)
        {
            // Runs the BasicFrame setter, which updates the lazily created frame instead of
            // replacing it, before the authorization check.
            this.BasicFrame = bf;
            // Construction is refused with AuthorizationException until the default authorization
            // manager is initialized.
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
            {
                throw new AuthorizationException();
            }

            this._name = name;

            this._channelProtocol = channelProtocol;
            this._serverURL = serverURL;
            this._serverPort = serverPort;
            this._serverObjectURI = serverObjectURI;
            this._clientObjectURI = clientObjectURI;
            this._ipcPortNamePrefix = ipcPortNamePrefix;

            this._debug = DebugMode.IsDebugMode;
            if (this._debug)
            {
                // The log file name includes the server object URI, so clients of different server
                // objects write to separate logs.
                this._sniffer = Sniffer.getInstance(@"79sniffer_" +
                                                    serverObjectURI +
                                                    "_client.log",
                                                    this.BasicFrame);
                this._sniffer.log("RemotingClient Constructed and DebugModeActivated. Protocol: " +
                                  ChannelProtocol + ", ServerURL: " +
                                  _serverURL + ", ServerPort: " +
                                  _serverPort + ", ServerObjectURI: " + _serverObjectURI);
                // Registers a global remoting tracking handler; each client built in debug mode
                // adds another one.
                TrackingServices.RegisterTrackingHandler(new TrackingHandler(this._sniffer));
            }

            this._msgFactory = new MessageFactory();

            this._messageDistributor = new MessageDistributor(this.BasicFrame);
        }
        #endregion

        #region Public Variables
        /// <summary>
        /// Returns the specified or a newly created basic frame
        /// </summary>
        public IBasicFrame BasicFrame
        {
            // Creates a frame from the global factory on first access, so reading BasicFrame never
            // yields null.
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return this._basicFrame;
            }
            set
            {
                // Reads through the getter, so the target is always a non-null frame, which is
                // then updated from the given value.
                this.BasicFrame.UpdateClass(value);
            }
        }
        /// <summary>
        /// Name of RemotingClient
        /// </summary>
        private string _name = "";

        /// <summary>
        /// URL der Server-Maschine.
        /// </summary>
        private string _serverURL = "";

        /// <summary>
        /// URI des Server-Objektes. Der Client kann über diesen Alias
        /// Methoden aufrufen, als befände sich das Server-Objekt im
        /// lokalen Speicher.
        /// </summary>
        private string _serverObjectURI = "";

        /// <summary>
        /// Bestimmt, wie die Verbindung aufgebaut werden soll.
        /// </summary>
        private RemotingChannelProtocol _channelProtocol = RemotingChannelProtocol.Unbekannt;

        /// <summary>
        /// Stays empty until the server assigns an id during registration.
        /// </summary>
        private string _clientID = "";
        /// <summary>
        /// Serializes Connect calls; Disconnect does not take this lock.
        /// </summary>
        private object _connectLockObject = new object();
        #endregion

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~RemotingClient()
        {
            // Finalizer cleanup: returns at once if not connected, otherwise unregisters from the
            // server and drops the channel.
            this.Disconnect();
        }
        #endregion

        #region Lifetimemanagement
        /// <summary>
        /// Returning null gives this marshalled object an unlimited remoting lease, so server
        /// callbacks keep working for as long as the client is alive.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Runs only once until Connect clears the flag again. Setting the flag first makes Send,
        /// SendAsync, Broadcast and ReceiveMessage return early from then on.
        /// </summary>
        public void StopCommunication(bool abortCurrentOperations)
        {
            if (this._stopCommunication)
            {
                return;

            }
            this._stopCommunication = true;

            this.Disconnect();

            if (abortCurrentOperations)
            {
                // Only when asked, messages already being distributed to subscribers are cancelled
                // as well.
                _messageDistributor.CancelDistribution();
            }

            if (this._debug)
                _sniffer.log(this.ClientID + ": StopCommunication");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the used channel protocol
        /// </summary>
        public RemotingChannelProtocol ChannelProtocol
        {
            get { return _channelProtocol; }
        }

        /// <summary>
        /// Returns the used ServerURL
        /// </summary>
        public string ServerURI
        {
            get
            {
                switch (ChannelProtocol)
                {
                    case RemotingChannelProtocol.Tcp:
                        return string.Format("{0}://{1}:{2}/{3}",
                                             ChannelProtocol,
                                             _serverURL,
                                             _serverPort,
                                             this._serverObjectURI);
                    case RemotingChannelProtocol.IPC:
                        return string.Format("{0}://{1}/{2}",
                                             ChannelProtocol,
                                             _serverPort,
                                             this._serverObjectURI);
                    // Any other protocol, including the initial Unbekannt value, makes ServerURI
                    // throw.
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Returns the client id
        /// </summary>
        public string ClientID
        {
            get
            {
                return _clientID;
            }
        }

        /// <summary>
        /// Flag to indicate client registration at server
        /// </summary>
        public bool IsConnected
        {
            get { return this._registeredAtServer; }
        }
        #endregion 

        #region Private Methods
        /// <summary>
        /// Create a channel for the client to communicate over
        /// </summary>
        private void GetClientChannel()
        {
            // Builds binary formatter sink chains for both directions, so the channel can send
            // calls and also receive the server's callbacks. Low type filtering applies to
            // incoming data, and the finished channel is registered process-wide without security
            // and stored so it can be unregistered later.
            string channelName = "";

            // Interface for Channel
            IChannel channel = null;


            /* 3.) Create client sink chain (must be provided empty) */
            BinaryClientFormatterSinkProvider binaryClientFormatSinkProvider = new BinaryClientFormatterSinkProvider();

            /* 4.) Create server sink chain (must be provided empty) */
            BinaryServerFormatterSinkProvider binaryServerFormatSinkProvider = new BinaryServerFormatterSinkProvider();

            /* allow to send objects */
            binaryServerFormatSinkProvider.TypeFilterLevel = TypeFilterLevel.Low;

            /* 5.) Create Hashtable for Channel properties */
            Hashtable tableChannelProperties = new Hashtable();

            /* Channel name must be diffenrent for every Remoting Channel else exception! -> System.Runtime.Remoting.RemotingException   */
            tableChannelProperties["name"] = channelName;  // Channelname irrelevant because only used to communicate with server

            switch (ChannelProtocol)
            {
                // TCP listens on port 0, so the operating system picks a free port for the
                // callback side.
                case RemotingChannelProtocol.Tcp:

                    /* port default value is 0 , means next available port. */
                    tableChannelProperties["port"] = 0;

                    if (this._debug)
                    {
                        this._sniffer.log("Build Client Tcp Channel at Port: " + tableChannelProperties["port"].ToString());
                    }

                    /* 6.) Create Remoting Channel Object TcpChannel */
                    channel = new TcpChannel(tableChannelProperties,
                                             binaryClientFormatSinkProvider,
                                             binaryServerFormatSinkProvider);
                    break;
                case RemotingChannelProtocol.IPC:
                    // The GUID suffix gives every connect a distinct IPC port name, so several
                    // clients with the same prefix can exist side by side.
                    Guid g = Guid.NewGuid();
                    // For example, prefix "Cli" gives "Cli_" followed by the GUID text.
                    tableChannelProperties["portName"] = String.Format("{0}_{1}", _ipcPortNamePrefix, g.ToString());

                    /* ipc port goes down immediately when no server is available. -> Setze ipc time-out */
                    tableChannelProperties["connectionTimeout"] = 1000;

                    if (this._debug)
                    {
                        this._sniffer.log("Build Client Ipc Channel at Port: " + tableChannelProperties["portName"]);
                    }

                    /* 6.) Create Remoting Channel Object IpcChannel */
                    channel = new IpcChannel(tableChannelProperties,
                                             binaryClientFormatSinkProvider,
                                             binaryServerFormatSinkProvider);
                    break;
                // Unsupported protocols are rejected before anything is registered.
                default:
                    throw new NotImplementedException();
            }

            /* 7.) Register Channel */
            ChannelServices.RegisterChannel(channel, false);

            // Kept so UnregisterChannelAndServer can remove exactly this channel.
            this._channel = channel;
        }

        /// <summary>
        /// Create a client proxy
        /// </summary>
        /// <returns>the server Object otherwise null</returns>
        private IRemotingServerClientInterface GetRemotingServer()
        {
            // Over IPC the server's port must already be listed before a proxy is built; if none
            // is found the method returns null and registration is skipped.
            if (ChannelProtocol == RemotingChannelProtocol.IPC)
            {
                string[] serverPorts = RemotingHelper.GetIPCPortNames(_serverPort.ToString(), (this._debug) ? this._sniffer : null);

                if (serverPorts == null ||
                    serverPorts.Length == 0)
                {
                    return null;
                }
            }

            // Builds a proxy for ServerURI; the remote server is first reached by the later
            // RegisterClient call.
            return (IRemotingServerClientInterface)Activator.GetObject(typeof(IRemotingServerClientInterface),
                                                                       this.ServerURI);
        }
        #endregion

        #region internal Methods
        /// <summary>
        /// Opens the channel, publishes this object once and then tries to register. A failed
        /// registration does not make Connect throw, because RegisterClientAtServer handles its own
        /// errors; the client then stays connected but unregistered until NotifyServerStarted
        /// retries.
        /// </summary>
        public void Connect()
        {
            lock (this._connectLockObject)
            {
                if (this._connected)
                {
                    return;
                }
                // Clears a previous StopCommunication so sending works again after reconnecting.
                this._stopCommunication = false;

                try
                {
                    this.GetClientChannel();

                    if (this._internalRef == null ||
                        this._internalRef.URI == null)
                    {
                        this._internalRef = RemotingServices.Marshal(this, this._clientObjectURI, typeof(IRemotingClientServerInterface));
                    }

                    // Set before registration, so a later Disconnect also cleans up when
                    // registration did not succeed.
                    this._connected = true;

                    this.RegisterClientAtServer();
                }
                catch (Exception ex)
                {
                    if (_debug)
                    {
                        _sniffer.log(string.Format("{0}: Connect not succesfull.\nMessage:\n{1}\nStackTrace:\n{2}\n Unregister.",
                                                                                      this.ClientID,
                                                                                      ex.Message,
                                                                                      ex.StackTrace));
                    }

                    // Wenn Exception aufgetreten ist, entsprechendes Callback auf GUI aufrufen
                    this._connected = false;
                    // Removes the server registration and the channel that may already exist
                    // before the wrapped exception is thrown.
                    this.UnregisterChannelAndServer();

                    throw new RemotingExceptionGI(String.Format("{0}, {1}: Connect not succesfull.", this.Name, this.ClientID), ex);
                }
            }
        }

        /// <summary>
        /// Idempotent. On success it stores the server proxy and client id and then raises
        /// OnConnectionEstablished; when no server is found, or registration throws, it returns
        /// without raising the event.
        /// </summary>
        private void RegisterClientAtServer()
        {
            if (this._registeredAtServer)
            {
                return;
            }

            try
            {
                this._remoteServer = this.GetRemotingServer();

                if (this._remoteServer == null)
                {
                    return;
                }

                // The server hands this object over the channel and returns the id used as sender
                // id on outgoing messages.
                this._clientID = this._remoteServer.RegisterClient(this);

                this._registeredAtServer = true;

                if (this._debug)
                {
                    this._sniffer.log(this.ClientID + " has registered at Server " + this._remoteServer);
                }
            }
            catch(Exception ex)
            {
                // Errors go to the frame's exception handler instead of to the caller, so Connect
                // and NotifyServerStarted do not throw from here.
                BasicFrame.EH.HandleException(ex);
                return;
            }

            if (this.OnConnectionEstablished != null)
            {
                this.OnConnectionEstablished();
            }
        }

        /// <summary>
        /// Errors from the server are ignored, and the flag is always reset. OnDisconnected is
        /// raised even when the client was never registered.
        /// </summary>
        private void UnregisterClientFromServer()
        {
            if (this._remoteServer != null)
            {
                try
                {
                    this._remoteServer.UnregisterClient(ClientID);
                }
                catch { ;}

                this._remoteServer = null;
            }
            
            this._registeredAtServer = false;

            if(this.OnDisconnected != null)
                this.OnDisconnected();
        }

        /// <summary>
        /// Unregisters from the server first, then removes the channel; channel errors are ignored
        /// and the field is cleared either way.
        /// </summary>
        private void UnregisterChannelAndServer()
        {
            this.UnregisterClientFromServer();

            if (_channel != null)
            {
                try 
                {
                    ChannelServices.UnregisterChannel(this._channel);
                }
                catch { ;}

                _channel = null;
            }
        }

        /// <summary>
        /// Returns unless Connect has set the connected flag, so repeated calls, and the finalizer
        /// after an explicit Disconnect, do nothing.
        /// </summary>
        public void Disconnect()
        {
            if (!this._connected)
            {
                return;
            }

            this._connected = false;

            if (this._debug)
                this._sniffer.log(this.ClientID + " unregisters from Server");

            this.UnregisterChannelAndServer();

            // IncomingQueues Kommunikation an alle registrierte Objekte beenden
            RemotingServices.Unmarshal(this._internalRef);
        }

        /// <summary>
        /// Nachrichten, die vom Client aus an den Server oder asynchron weitergeleitet werden 
        /// </summary>
        /// <param name="message">Message to be sent</param>
        public void Send(IMessage message)
        {
            // After StopCommunication the message is dropped silently rather than rejected.
            if (this._stopCommunication)
            {
                return;
            }

            if (this.IsConnected == false)
            {
                throw new RemotingExceptionGI("RemotingClient '" + this.Name + "' is not connected to server.", null);
            }

            try
            {
                // A message without sender id is rebuilt with this client's id and sync mode; one
                // with another mode is copied as a sync message; otherwise the original is sent as
                // is.
                IMessage msg = message;

                if (msg.SenderID == null)
                {
                    msg = this._msgFactory.CreateMessage(this.ClientID, CommunicationMode.SendSync, message.Type, message.Message);
                }
                else if (!msg.CommunicationMode.Equals(CommunicationMode.SendSync))
                {
                    msg = this._msgFactory.CreateMessageSync(message);
                }

                // The same server proxy is locked by Send, SendAsync and Broadcast, so only one
                // outgoing call runs at a time and the shared worker exception field is not
                // overwritten by another Send.
                lock (this._remoteServer)
                {
                    // The call runs on its own thread but Join blocks the caller until it ends, so
                    // Send stays synchronous to the caller.
                    Thread t = new Thread(this.SendSyncWorker);
                    t.Start(msg);
                    t.Join();

                    // When a new message was built, the server's results are copied onto the
                    // caller's message so the caller can read them there.
                    if (!msg.Equals(message))
                        message.AddResults(msg.Results);
                }
            }
            catch (Exception ex)
            {
                // Wraps exceptions from this thread with the client name and the message text.
                throw new RemotingExceptionGI("Exception in RemotingClient '" + this.Name + @"' Send(message: " + (message == null ? "null" : message.ToString()) + ")", ex);
            }
            finally
            {
                // Reads and clears the worker's exception so it is thrown only once; it is already
                // a RemotingExceptionGI and leaves Send as it is.
                Exception exx = _sendSyncWorkerThreadException;
                _sendSyncWorkerThreadException = null;
                if (exx != null)
                    throw exx;
            }
        }

        /// <summary>
        /// Thread entry point for Send: it adds the server's answer to the message's results and
        /// stores any failure in the shared field instead of letting it escape the thread.
        /// </summary>
        private void SendSyncWorker(object message)
        {
            IMessage msg = message as IMessage;

            if (msg == null)
            {
                throw new NotSupportedException();
            }

            try
            {
                msg.AddResults(this._remoteServer.ReceiveMessage(msg));
            }
            catch (SerializationException sEx)
            {
                // Serialization failures get their own resource text so they can be told apart
                // from other remote errors.
                this._sendSyncWorkerThreadException = new RemotingExceptionGI(Messages.SerializationExceptionMessage, sEx);
            }
            catch (Exception ex)
            {
                this._sendSyncWorkerThreadException = new RemotingExceptionGI("Exception in RemotingClient '" + this.Name + @"' SendSyncWorker(message: " + message.ToString() + ")", ex);
            }
        }

        /// <summary>
        /// Nachrichten, die vom Client aus an den Server oder asynchron weitergeleitet werden 
        /// </summary>
        /// <param name="message">Message to be sent</param>
        public void SendAsync(IMessage message)
        {
            if (this._stopCommunication)
            {
                return;
            }

            if (this.IsConnected == false)
            {
                throw new RemotingExceptionGI("RemotingClient '" + this.Name + "' is not connected to server.", null);
            }

            try
            {
                // A message without sender id gets this client's id and async mode; one with
                // another mode is copied as an async message.
                IMessage msg = message;
                if (msg.SenderID == null)
                {
                    msg = this._msgFactory.CreateMessage(this.ClientID, CommunicationMode.SendAsync, message.Type, message.Message);
                }
                else if (!msg.CommunicationMode.Equals(CommunicationMode.SendAsync))
                {
                    msg = this._msgFactory.CreateMessageAsync(message);
                }

                lock (this._remoteServer)
                {
                    // The call is made on the calling thread and its return value is not used.
                    this._remoteServer.ReceiveMessage(msg);
                }
            }
            catch (Exception ex)
            {
                throw new RemotingExceptionGI("Exception in RemotingClient '" + this.Name + @"' SendAsync(message: " + (message == null ? "null" : message.ToString()) + ")", ex);
            }
        }

        /// <summary>
        /// Nachrichten, die vom Server aus an alle angemeldeten Clients weitergeleitet werden 
        /// </summary>
        /// <param name="message">Message to be sent</param>
        public void Broadcast(IMessage message)
        {
            if (this._stopCommunication)
            {
                return;
            }

            if (this.IsConnected == false)
            {
                throw new RemotingExceptionGI("RemotingClient '" + this.Name + "' is not connected to server.", null);
            }

            try
            {
                IMessage msg = message;

                // Unlike Send and SendAsync, the message keeps its own communication mode; only
                // the sender id is filled in.
                if (msg.SenderID == null)
                {
                    msg = this._msgFactory.CreateMessage(this.ClientID, message.CommunicationMode, message.Type, message.Message);
                }
                
                lock (this._remoteServer)
                {
                    this._remoteServer.Broadcast(msg);
                }

                // Results are copied back only when a new message was built above.
                if (!msg.Equals(message))
                {
                    message.AddResults(msg.Results);
                }
            }
            catch (Exception ex)
            {
                throw new RemotingExceptionGI("Exception in RemotingClient '" + this.Name + @"' Broadcast(message: " + (message == null ? "null" : message.ToString()) + ")", ex);
            }
        }
        #endregion

        #region IRemotingClient
        /// <summary>
        /// Event that is raised when a message is received
        /// </summary>
        public event MessageReceivedEvent OnMessageReceived;

        public event ConnectionEstablished OnConnectionEstablished;

        public event Disconnected OnDisconnected;
        /// <summary>
        /// Name of the remote client
        /// </summary>
        public string Name { get { return this._name; } }

        /// <summary>
        /// Callback from Server - called asynchronously!
        /// </summary>
        public void NotifyServerStarted()
        {
            // Registration is retried here, which covers clients whose Connect found no server.
            this.RegisterClientAtServer();
        }
        #endregion

        #region IRemotingClientServerInterface Members
        /// <summary>
        /// Method for the remoting server to send a message
        /// </summary>
        /// <param name="message"> message</param>
        public object[] ReceiveMessage(IMessage message)
        {
            // Returning null tells the server that this client has stopped and gave no results.
            if (_stopCommunication)
            {
                return null;
            }

            if (this._debug)
            {
                _sniffer.log(this.ClientID + " has received a message.\n\t" + message);
            }

            if (message.Type == ServerSendsTerminateMessageType)
            {
                // Clearing the proxy first stops UnregisterClientFromServer from calling back into
                // the terminating server; the channel and the connected flag stay as they are.
                this._remoteServer = null;
                this.UnregisterClientFromServer();
                return null;
            }

            // Subscribers are reached through the distributor, and the results they add travel
            // back to the server as the return value.
            _messageDistributor.Distribute(message, this.OnMessageReceived);

            return message.Results;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            // For example: "Client [Is not connected. ServerObjectURI: Srv, ProtocolTcp,
            // ServerURL: host]".
            return string.Format("Client [Is {0}connected. ServerObjectURI: {1}, Protocol{2}, ServerURL: {3}]",
                                 (this.IsConnected == false) ? "not " : "",
                                 this._serverObjectURI,
                                 this.ChannelProtocol,
                                 this._serverURL);
        }
        #endregion
    }

    /// <summary>
    /// Serializable so it can be passed across the remoting boundary along with its inner
    /// exception.
    /// </summary>
    [Serializable]
    public class RemotingExceptionGI : Exception
    {
        public RemotingExceptionGI(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Needed by the formatter to rebuild the exception on the receiving side.
        /// </summary>
        protected RemotingExceptionGI(SerializationInfo info,
                                   StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Adds no fields of its own; it only passes serialization to the base exception.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
