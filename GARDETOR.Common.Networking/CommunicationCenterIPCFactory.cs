using GARDETOR.Common.Core;
using GARDETOR.Common.Networking.Remoting;
using GARDETOR.Common.Networking.WindowMessages;
using System;
using System.IO;
using System.Windows.Forms;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Erstellt die Kommunikationskomponenten.
    /// </summary>
    public class CommunicationCenterIPCFactory : IBasic
    {
        #region Fields (1) 

        private IBasicFrame _basicFrame;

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
                    // Created lazily on first access, so the getter never returns null unless the
                    // factory does.
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }
            set
            {
                // Writing never replaces the held instance: the getter first creates a default
                // frame if none exists, and the passed frame is then applied to it via
                // UpdateClass.
                BasicFrame.UpdateClass(value);
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Initialisiert die Klasse <see cref="CommunicationCenterIPCFactory"/>.
        /// </summary>
        /// <param name="bf">Die Klasse <see cref="IBasicFrame"/>.</param>
        public CommunicationCenterIPCFactory(IBasicFrame bf)
        {
            // Goes through the property setter, so a default frame is created first and then
            // updated from bf; a null bf is passed on to UpdateClass unchanged.
            BasicFrame = bf;
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (5) 

        /// <summary>
        /// Der IPC ist anfangs im Sender-Modus.
        /// </summary>
        public ICommunicationCenterIPC CreateWindowMessagesIPC(Control receiverTopLevelParentControl, string receiverWindowName, IntPtr destinationTopLevelParentHandle, string destinationWindowName)
        {
            // The channel is created as receiver under receiverWindowName and is immediately
            // pointed at the destination handle, which is why it starts in sender mode.
            CommunicationCenterIPCWindowMessages newIPC = new CommunicationCenterIPCWindowMessages(BasicFrame, receiverWindowName, receiverTopLevelParentControl);
            // The destination is identified by a window handle here, so the target window must
            // already exist when this is called.
            newIPC.SetSenderDestination(destinationTopLevelParentHandle, destinationWindowName);

            return newIPC;
        }

        /// <summary>
        /// Der IPC ist anfangs im Receiver-Modus, um Nachrichten von "destinationTopLevelParentName"s "destinationWindowName" zu empfangen.
        /// </summary>
        public ICommunicationCenterIPC CreateWindowMessagesIPC(Control receiverTopLevelParentControl, string receiverWindowName, string destinationTopLevelParentName, string destinationWindowName)
        {
            CommunicationCenterIPCWindowMessages newIPC = new CommunicationCenterIPCWindowMessages(BasicFrame, receiverWindowName, receiverTopLevelParentControl);
            // The destination is only set when both names are non-null and non-empty; otherwise
            // the channel is returned without a sender destination and stays a pure receiver.
            if (destinationTopLevelParentName != null && destinationTopLevelParentName != "" && destinationWindowName != null && destinationWindowName != "")
            {
                newIPC.SetSenderDestination(destinationTopLevelParentName, destinationWindowName); 
            }

            return newIPC;
        }

        /// <summary>
        /// IPC-Kanal für die Windows.Runtime Plattform. 
        /// </summary>
        /// <param name="name">Name der Remoting-Verbindung.</param>
        /// <param name="channelProtocol">Das Channel-Protokoll der Remoting-Verbindung.</param>
        /// <param name="serverURL">Die Server-URL der Remoting-Verbindung.</param>
        /// <param name="serverPort">Der Server-Port der Remoting-Verbindung.</param>
        /// <param name="serverObjectURI">Die Server-Object-URI der Remoting-Verbindung.</param>
        /// <param name="clientObjectURI">Die Client-Object-URI der Remoting-Verbindung.</param>
        /// <param name="clientIPCPortNamePrefix">Das Client-IPC-Port-Namens-Prefix der Remoting-Verbindung.</param>
        /// <returns>Returns the created should-be-server IPCRemoting.</returns>
        public ICommunicationCenterIPC CreateRemotingIPCServerMode(string name, RemotingChannelProtocol channelProtocol, string serverURL, object serverPort, string serverObjectURI, string clientObjectURI, string clientIPCPortNamePrefix)
        {
            // The only difference from the client variant is the true flag, which selects server
            // mode.
            return new CommunicationCenterIPCRemoting(BasicFrame, name, true, channelProtocol, serverURL, serverPort, serverObjectURI, clientObjectURI, clientIPCPortNamePrefix);
        }

        /// <summary>
        /// IPC-Kanal für die Windows.Runtime Plattform. 
        /// </summary>
        /// <param name="name">Name der Remoting-Verbindung.</param>
        /// <param name="channelProtocol">Das Channel-Protokoll der Remoting-Verbindung.</param>
        /// <param name="serverURL">Die Server-URL der Remoting-Verbindung.</param>
        /// <param name="serverPort">Der Server-Port der Remoting-Verbindung.</param>
        /// <param name="serverObjectURI">Die Server-Object-URI der Remoting-Verbindung.</param>
        /// <param name="clientObjectURI">Die Client-Object-URI der Remoting-Verbindung.</param>
        /// <param name="clientIPCPortNamePrefix">Das Client-IPC-Port-Namens-Prefix der Remoting-Verbindung.</param>
        /// <returns>Returns the created should-be-client IPCRemoting.</returns>
        public ICommunicationCenterIPC CreateRemotingIPCClientMode(string name, RemotingChannelProtocol channelProtocol, string serverURL, object serverPort, string serverObjectURI, string clientObjectURI, string clientIPCPortNamePrefix)
        {
            // Same arguments as the server variant, but with false for client mode.
            return new CommunicationCenterIPCRemoting(BasicFrame, name, false, channelProtocol, serverURL, serverPort, serverObjectURI, clientObjectURI, clientIPCPortNamePrefix);
        }

        #endregion Methods 
    }
}
