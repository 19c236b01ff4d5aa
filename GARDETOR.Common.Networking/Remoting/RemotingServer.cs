namespace GARDETOR.Common.Networking.Remoting
{
    using GARDETOR.Common.Core;
    using GARDETOR.Common.Core.Licensing;
    using GARDETOR.Common.Networking;
    using GARDETOR.Common.Networking.Resources;
    using System;
    using System.Collections;
    using System.Collections.Generic;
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
    public class RemotingServer : MarshalByRefObject, IRemotingServer, IBasic, IRemotingServerClientInterface
    {
        #region Private Variables
        /// <summary>
        /// Message type sent to the clients when the server terminates
        /// </summary>
        private const int ServerSendsTerminateMessageType = -79;

        private IBasicFrame _basicFrame;

        /// <summary>
        /// Flag to indicate if communication between stops
        /// </summary>
        private bool _stopCommunication;

        /// <summary>
        /// Flag to indicate if server is in debug Mode
        /// </summary>
        private bool _debug;

        private Sniffer _sniffer;

        private MessageFactory _msgFactory;

        private MessageDistributor _messageDistributor;

        /// <summary>
        /// The channel over which the remoting takes place
        /// </summary>
        private IChannel _channel;
        private ObjRef _internalRef;

        private string _clientObjectURI;
        private string _clientIPCPortNamePrefix;


        private object _serverPort;
        private bool _serverActive;
        private int _lastUsedClientID;

        #endregion

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public RemotingServer(IBasicFrame bf,
                              string name,
                              RemotingChannelProtocol channelProtocol,
                              object serverPort,
                              string serverObjectURI,
                              string clientObjectURI,
                              string clientIPCPortNamePrefix)
        {
            this.BasicFrame = bf;
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
            {
                throw new AuthorizationException();
            }

            this._name = name;

            this._channelProtocol = channelProtocol;
            this._serverPort = serverPort;
            this._serverObjectURI = serverObjectURI;
            this._clientObjectURI = clientObjectURI;
            this._clientIPCPortNamePrefix = clientIPCPortNamePrefix;

            this._debug = DebugMode.IsDebugMode;
            if (this._debug)
            {
                this._sniffer = Sniffer.getInstance(@"79sniffer_" +
                                                    serverObjectURI +
                                                    ".log",
                                                    this.BasicFrame);
                this._sniffer.log("RemotingServer Constructed and DebugModeActivated. Protocol: " +
                                  ChannelProtocol + ", ServerPort: " +
                                  ServerPort + ", ServerObjectURI: " + ServerObjectURI);
                TrackingServices.RegisterTrackingHandler(new TrackingHandler(this._sniffer));
            }

            this._msgFactory = new MessageFactory();

            this._messageDistributor = new MessageDistributor(this.BasicFrame);
        }
        #endregion

        #region BasicFrame
        /// <summary>
        /// Returns the specified or a newly created basic frame
        /// </summary>
        public IBasicFrame BasicFrame
        {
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
                this.BasicFrame.UpdateClass(value);
            }
        }
        #endregion

        /// <summary>
        /// Destructor
        /// </summary>
        ~RemotingServer()
        {
            this.StopCommunication(true);
        }

        /// <summary>
        /// Disables the lease-based lifetime management
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region Public Variables

        /// <summary>
        /// Name of RemotingServer
        /// </summary>
        private string _name = "";
        public string Name { get { return this._name; } }

        public event MessageReceivedEvent OnMessageReceived;

        /// <summary>
        /// Liste aller Clients, die sich am Server registriert haben.
        /// </summary>
        private Dictionary<string, IRemotingClientServerInterface> _clients = new Dictionary<string, IRemotingClientServerInterface>();

        /// <summary>
        /// Bestimmt, wie die Verbindung aufgebaut werden soll.
        /// </summary>
        private RemotingChannelProtocol _channelProtocol = RemotingChannelProtocol.Unbekannt;
        public RemotingChannelProtocol ChannelProtocol { get { return this._channelProtocol; } }

        public object ServerPort
        {
            get { return _serverPort; }
        }


        /// <summary>
        /// URI des Server-Objektes. Der lokale Client kann über diesen Alias
        /// Methoden aufrufen, als befände sich das Server-Objekt im
        /// lokalen Speicher.
        /// </summary>
        private string _serverObjectURI = "";
        public string ServerObjectURI
        {
            get { return _serverObjectURI; }
        }

        public bool IsServerActive
        { 
            get { return _serverActive; }
        }

        public void StopCommunication(bool abortCurrentOperations)
        {
            if (this._stopCommunication)
            {
                return;
            }

            //Notification messages to connected clients
            MessageFactory msgFactory = new MessageFactory();
            IMessage msg = msgFactory.CreateMessageAsync("", ServerSendsTerminateMessageType, "Terminate");
            Broadcast(msg);

            this._stopCommunication = true;

            this.StopServer();

            if (abortCurrentOperations)
            {
                _messageDistributor?.CancelDistribution();
            }

            if(this._debug)
                this._sniffer.log(this.ServerObjectURI +  ": StopCommunication");
        }
        #region Events
        public event RegisterClientEvent OnRegisterClient;
        public event UnregisterClientEvent OnUnregisterClient;
        #endregion

        #region Client Registration
        public int ClientCount { get { lock (this._clients) { return this._clients.Count; } } }

        /// <summary>
        /// Registriert einen neuen Client am Event
        /// </summary>
        /// <param name="remotingClientServerInterface">Objekt, über das der
        /// Client Benachrichtigungen empfangen möchte.</param>
        /// <returns>Client-ID unter dem der Client am Server registriert wurde..</returns>
        public string RegisterClient(IRemotingClientServerInterface remotingClientServerInterface)
        {
            string clientID = null;

            lock (this._clients)
            {
                clientID = "remotingClient_" + (++this._lastUsedClientID);

                if (this._clients.ContainsKey(clientID.ToLower()))
                {
                    throw new Exception("Ein Client mit der ID '" + clientID + "' ist bereits an Server angemeldet!");
                }

                this._clients.Add(clientID.ToLower(), remotingClientServerInterface);

                if (this._debug)
                {
                    this._sniffer.log(this.ServerObjectURI + ": Client " + clientID + " wurde angemeldet.");
                }
            }

            try
            {
                return clientID;
            }
            finally
            {
                if (this.OnRegisterClient != null)
                {
                    this.OnRegisterClient(clientID);
                }
            }
        }

        /// <summary>
        /// Meldet einen Client vom Server ab.
        /// </summary>
        /// <param name="clientID">Client-ID unter dem der Client am Server registriert ist.</param>
        public void UnregisterClient(string clientID)
        {
            bool unregisterSuccessful = false;
            lock (this._clients)
            {
                if (this._clients.ContainsKey(clientID.ToLower()))
                {
                    this._clients.Remove(clientID.ToLower());

                    if (this._debug)
                    {
                        this._sniffer.log(this.ServerObjectURI + ": Client " + clientID + " wurde abgemeldet.");
                    }

                    unregisterSuccessful = true;
                }
            }

            if (unregisterSuccessful && this.OnUnregisterClient != null)
            {
                this.OnUnregisterClient(clientID);
            }
        }
        #endregion

        #region IRemotingServerSender Member
        /// <summary>
        /// Grundlegende Methode, über die über das Eventobjekt Informationen
        /// mit den Clients ausgetauscht werden.
        /// </summary>
        /// <param name="message">Von einem Client gesendete Informationen</param>
        public object[] ReceiveMessage(IMessage message)
        {
            if (_stopCommunication)
            {
                return null;
            }

            if (this._debug)
            {
                this._sniffer.log(this.ServerObjectURI + " received\n" + message);
            }

            _messageDistributor.Distribute(message, this.OnMessageReceived);

            return message.Results;
        }
        #endregion

        /// <summary>
        /// Initialisiert den Kanal, über den die Server- Online-Kommunikation abläuft.
        /// </summary>
        private void GetServerChannel()
        {
            //Search for already registered channels for re-use
            foreach(IChannel ch in ChannelServices.RegisteredChannels)
            {
                if (ch.ChannelName.Equals(this.ServerObjectURI, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._channel = ch;
                    return;
                }
            }

            // Interface für Channel
            IChannel channel = null;

            /* 1.) Create client sink chain (must be provided empty) */
            // Brauchen wir nicht, da wir nur als Server im theoretischen Sinne agieren

            /* 2.) Create server sink chain (must be provided empty) */
            BinaryServerFormatterSinkProvider binaryServerFormatSinkProvider = new BinaryServerFormatterSinkProvider();

            /* allow to send objects */
            binaryServerFormatSinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

            /* 3.) Create Hashtable for Channel properties */
            Hashtable tableChannelProperties = new Hashtable();

            /* Channel name must be diffenrent for every Remoting Channel else exception! -> System.Runtime.Remoting.RemotingException   */
            tableChannelProperties["name"] = this._serverObjectURI;

            switch (ChannelProtocol)
            {
                case RemotingChannelProtocol.Tcp:
                    tableChannelProperties["port"] = (int)_serverPort;

                    if (this._debug)
                    {
                        this._sniffer.log("Build Server '" + ServerObjectURI + "' Tcp Channel at Port: " + tableChannelProperties["port"].ToString());
                    }

                    /* 4.) Create Remoting Channel Object TcpChannel */
                    channel = new TcpServerChannel(tableChannelProperties, binaryServerFormatSinkProvider);
                    break;
                case RemotingChannelProtocol.IPC:
                    tableChannelProperties["portName"] = _serverPort.ToString();

                    if (this._debug)
                    {
                        this._sniffer.log("Build Server '" + ServerObjectURI + "' Ipc Channel at Port: " + tableChannelProperties["portName"].ToString());
                    }

                    /* 4.) Create Remoting Channel Object IpcChannel */
                    channel = new IpcServerChannel(tableChannelProperties, binaryServerFormatSinkProvider);
                    break;
                default:
                    throw new NotImplementedException();
            }

            /* 5 .) Register Channel */
            ChannelServices.RegisterChannel(channel, false);

            this._channel = channel;
        }

        public void StartServer()
        {
            if (this.IsServerActive)
            {
                return;
            }

            try
            {
                //Get or create server channel if it's the first time
                this.GetServerChannel();

                //Register server at remoting infrastructure
                if (this._internalRef == null ||
                    this._internalRef.URI == null)
                {
                    this._internalRef = RemotingServices.Marshal(this, this.ServerObjectURI, typeof(IRemotingServerClientInterface));
                }
                
                if (this._debug)
                {
                    this._sniffer.log(this.ServerObjectURI + ": startet");
                }

                this._serverActive = true;

                this.NotifyExistingClientsAboutStartup();
            }
            catch (System.Runtime.Remoting.RemotingException reEx)
            {
                throw new RemotingExceptionGI("Could not start the RemotingServer '" + this.Name + "' because of a System.Runtime.RemotingException.", reEx);
            }
            catch (Exception ex)
            {
                throw new RemotingExceptionGI("Could not start the RemotingServer '" + this.Name + "' because of a Exception.", ex);
            }


        }

        private void NotifyExistingClientsAboutStartup()
        {
            //Server was restarted.
            //Clients could running with old connection, that's why they should be notified about restart and re-registers to reuse existing connections
            //TcpChannel can be re-used automatically without a prior notification
            if (ChannelProtocol != RemotingChannelProtocol.IPC)
            {
                return;
            }

            string[] clientPorts = RemotingHelper.GetIPCPortNames(this._clientIPCPortNamePrefix, (this._debug) ? this._sniffer : null);

            if (clientPorts == null ||
                clientPorts.Length == 0)
            {
                return;
            }

            foreach (string clientPort in clientPorts)
            {
                string uri = String.Format("ipc://{0}/{1}", clientPort, this._clientObjectURI);
                IRemotingClientServerInterface client = Activator.GetObject(typeof(IRemotingClientServerInterface),
                                                                             uri) as IRemotingClientServerInterface;

                //Asynchronous in case of client is not reachable at the moment, so that server has not to wait
                //Client-Notification is async anyway.
                Thread t = new Thread(client.NotifyServerStarted);
                t.Start();
            }
        }

        public void StopServer()
        {
            if (!this.IsServerActive)
            {
                return;
            }

            try
            {
                RemotingServices.Unmarshal(this._internalRef);
                RemotingServices.Disconnect(this);

                if (_channel != null)
                {
                    ChannelServices.UnregisterChannel(this._channel);
                }

                if (this._debug)
                {
                    this._sniffer.log(this.ServerObjectURI + ": gestoppt");
                }

                this._serverActive = false;
            }
            catch (Exception ex)
            {
                throw new RemotingExceptionGI("Exception in RemotingClient '" + this.Name + "' StopServer()", ex);
            }
        }
        #endregion

        #region IRemotingServer Members
        /// <summary>
        /// Method to send a synchronous message to a client
        /// </summary>
        /// <param name="clientID">Receipient</param>
        /// <param name="message">Message to be sent</param>
        public void Send(string clientID, IMessage message)
        {
            IMessage msg = message;

            if (msg.SenderID == null)
            {
                msg = this._msgFactory.CreateMessage(this.ServerObjectURI, CommunicationMode.SendSync, message.Type, message.Message);
            }
            else if (!msg.CommunicationMode.Equals(CommunicationMode.SendSync))
            {
                msg = this._msgFactory.CreateMessageSync(message);
            }
            
            internalSend(clientID, msg);

            // results not added by message receiver? == original message supplied as 'msg'-Parameter
            if (!message.Equals(msg))
            {
                // add results of internal message to original message
                message.AddResults(msg.Results);
            }
        }

        /// <summary>
        /// Method to send an asynchronous message to a client
        /// </summary>
        /// <param name="clientID">Receipient</param>
        /// <param name="message">Message to be sent</param>
        public void SendAsync(string clientID, IMessage message)
        {
            IMessage msg = message;

            if (msg.SenderID == null)
            {
                msg = this._msgFactory.CreateMessage(this.ServerObjectURI, CommunicationMode.SendAsync, message.Type, message.Message);
            }
            else if (!msg.CommunicationMode.Equals(CommunicationMode.SendAsync))
            {
                msg = this._msgFactory.CreateMessageAsync(message);
            }

            internalSend(clientID, msg);
        }
        /// <summary>
        /// Method to send message to all connected clients
        /// </summary>
        /// <param name="message">Message to be sent</param>
        public void Broadcast(IMessage message)
        {
            List<string> remotingClientIds = null;

            // Lock, so that remotingClients won't be added or removed during sending
            lock (this._clients)
            {
                remotingClientIds = new List<string>(this._clients.Keys);
            }

            foreach (string remotingClientID in remotingClientIds)
            {
                try
                {
                    switch (message.CommunicationMode)
                    {
                        case CommunicationMode.NoResponse:
                            throw new NotSupportedException();
                        case CommunicationMode.SendAsync:
                            SendAsync(remotingClientID, message);
                            break;
                        case CommunicationMode.SendSync:
                            Send(remotingClientID, message);
                            break;
                    }
                }
                catch (RemotingExceptionGI)
                {
                    lock (this._clients)
                    {
                        if (this._clients.ContainsKey(remotingClientID.ToLower()))
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a message to the client registered with the given ID
        /// </summary>
        /// <param name="message">Message to be sent</param>
        private void internalSend(string clientID, IMessage message)
        {
            if (!this.IsServerActive || _stopCommunication)
            {
                return;
            }

            IRemotingClientServerInterface _client = null;

            lock (this._clients)
            {
                if (!this._clients.ContainsKey(clientID.ToLower()))
                {
                    throw new RemotingExceptionGI("Client '" + this.Name + "' mit ID '" + clientID + "' ist nicht am Server registriert!", null);
                }

                _client = this._clients[clientID.ToLower()];
            }

            if (this._debug)
            {
                this._sniffer.log(ServerObjectURI + " send to " + clientID + "\n" + message);
            }

            // Send message to client
            try
            {
                lock (_client)
                {
                    object[] msgResult = _client.ReceiveMessage(message);

                    if (message.Results == null && msgResult != null)
                    {
                        message.AddResults(msgResult);
                    }
                }// Socket operation is not threadsafe!
            }
            catch (System.Runtime.Remoting.RemotingException rEx)
            {
                BasicFrame.EH.LogException(new RemotingExceptionGI("Server: Unregister Client " + clientID + ", because of System.Runtime.Remoting.RemotingException in RemotingServer '" + this.Name + "' internalSend(clientID=" + clientID + ", message).", rEx));
                this.UnregisterClient(clientID);
            }
            catch (SerializationException sEx)
            {
                throw new RemotingExceptionGI(Messages.SerializationExceptionMessage, sEx);
            }
            catch (Exception ex)
            {
                throw new RemotingExceptionGI("Exception in RemotingServer '" + this.Name + "' internalSend(clientID=" + clientID + ", message: " + (message == null ? "null" : message.ToString()) + "), when trying to send to client", ex);
            }
        }
        #endregion

        public override string ToString()
        {
            return string.Format("Server [ObjectURI: {0}, Protocol{1}, Port: {2} with {3} Clients]", this.ServerObjectURI, this.ChannelProtocol, this.ServerPort, this._lastUsedClientID);
        }

    }
}
