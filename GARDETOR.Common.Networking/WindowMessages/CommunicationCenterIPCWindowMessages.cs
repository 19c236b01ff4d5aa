using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Networking.WindowMessages
{
    /// <summary>
    /// Communication center over window messages between windows of this process (WinForms, which
    /// Mono runs as well). The receiver is a hidden child window named after the receiver window name
    /// under the receiver's top-level control. A message goes to the destination's receiver window as
    /// a window message with the code <see cref="WindowMessageComModeConstant.Synchron"/> (sent: the
    /// sender waits until the destination's UI thread has handled it) or
    /// <see cref="WindowMessageComModeConstant.Asynchron"/> (posted); its LParam is a handle to the
    /// <see cref="IMessage"/>.
    /// </summary>
    public class CommunicationCenterIPCWindowMessages : ICommunicationCenterIPC
    {
        #region Fields (9)

        private IBasicFrame _basicFrame;
        private string _receiverWindowName;
        private Control _receiverTopLevelParentControl;
        private ReceiverWindow _receiverWindow;
        private IntPtr _destinationTopLevelHandle = IntPtr.Zero;
        private string _destinationTopLevelParentName;
        private string _destinationWindowName;
        private MessageFactory _msgFactory = new MessageFactory();
        private MessageDistributor _messageDistributor;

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
        /// The name of the receiver window.
        /// </summary>
        public string Name
        {
            get { return _receiverWindowName; }
        }

        /// <summary>
        /// True while the destination's receiver window exists.
        /// </summary>
        public bool IsConnected
        {
            get { return FindDestination() != null; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CommunicationCenterIPCWindowMessages"/> Klasse.
        /// </summary>
        /// <param name="bf">Die Klasse <see cref="IBasicFrame"/>.</param>
        /// <param name="receiverWindowName">The name of the receiver window.</param>
        /// <param name="receiverTopLevelParentControl">The top-level control the receiver window is created in.</param>
        public CommunicationCenterIPCWindowMessages(IBasicFrame bf, string receiverWindowName, Control receiverTopLevelParentControl)
        {
            BasicFrame = bf;
            _messageDistributor = new MessageDistributor(BasicFrame);
            _receiverWindowName = receiverWindowName;
            _receiverTopLevelParentControl = receiverTopLevelParentControl;
        }

        #endregion Constructors

        #region Methods (7)

        /// <summary>
        /// Sets the destination: the receiver window destWindowName under the top-level window with
        /// the given handle.
        /// </summary>
        /// <param name="destTopLevelHandle">The handle of the destination's top-level window.</param>
        /// <param name="destWindowName">The name of the destination's receiver window.</param>
        public void SetSenderDestination(IntPtr destTopLevelHandle, string destWindowName)
        {
            _destinationTopLevelHandle = destTopLevelHandle;
            _destinationTopLevelParentName = null;
            _destinationWindowName = destWindowName;
        }

        /// <summary>
        /// Sets the destination: the receiver window destWindowName under the open form whose title is
        /// destTopLevelParentName. The form is looked up at each send.
        /// </summary>
        /// <param name="destTopLevelParentName">The title of the destination's top-level form.</param>
        /// <param name="destWindowName">The name of the destination's receiver window.</param>
        public void SetSenderDestination(string destTopLevelParentName, string destWindowName)
        {
            _destinationTopLevelHandle = IntPtr.Zero;
            _destinationTopLevelParentName = destTopLevelParentName;
            _destinationWindowName = destWindowName;
        }

        /// <summary>
        /// Creates the receiver window; call it on the UI thread of the receiver's top-level control.
        /// </summary>
        public void StartCommunication()
        {
            if (_receiverWindow != null)
            {
                return;
            }

            _receiverWindow = new ReceiverWindow(this);
            _receiverTopLevelParentControl.Controls.Add(_receiverWindow);
            // Reading the handle creates the window, which stays hidden.
            IntPtr handle = _receiverWindow.Handle;

            if (IsConnected)
            {
                OnConnectionEstablished?.Invoke();
            }
        }

        /// <summary>
        /// Destroys the receiver window; posted messages not yet handled are dropped.
        /// </summary>
        /// <param name="abortCurrentOperations">Not used: a message being handled runs on the UI thread that calls this.</param>
        public void StopCommunication(bool abortCurrentOperations)
        {
            if (_receiverWindow == null)
            {
                return;
            }

            _receiverTopLevelParentControl.Controls.Remove(_receiverWindow);
            _receiverWindow.Dispose();
            _receiverWindow = null;

            OnDisconnected?.Invoke();
        }

        /// <summary>
        /// Sends a message to the destination and waits until its handlers have run.
        /// </summary>
        /// <param name="messageType">The type of the message.</param>
        /// <param name="message">The contents.</param>
        /// <returns>The results the destination's handlers added; null if there are none.</returns>
        public object[] Send(int messageType, object message)
        {
            IMessage msg = _msgFactory.CreateMessage(Name, CommunicationMode.SendSync, messageType, message);
            GetDestination().Deliver(WindowMessageComModeConstant.Synchron, msg);
            return msg.Results;
        }

        /// <summary>
        /// Posts a message to the destination; its handlers run later on the destination's UI thread.
        /// </summary>
        /// <param name="messageType">The type of the message.</param>
        /// <param name="message">The contents.</param>
        public void SendAsync(int messageType, object message)
        {
            IMessage msg = _msgFactory.CreateMessage(Name, CommunicationMode.SendAsync, messageType, message);
            GetDestination().Deliver(WindowMessageComModeConstant.Asynchron, msg);
        }

        private ReceiverWindow GetDestination()
        {
            ReceiverWindow destination = FindDestination();
            if (destination == null)
            {
                throw new InvalidOperationException(string.Format("The destination window '{0}' of '{1}' was not found.", _destinationWindowName, Name));
            }
            return destination;
        }

        private ReceiverWindow FindDestination()
        {
            Control topLevel = null;
            if (_destinationTopLevelHandle != IntPtr.Zero)
            {
                topLevel = Control.FromHandle(_destinationTopLevelHandle);
            }
            else if (!string.IsNullOrEmpty(_destinationTopLevelParentName))
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Text == _destinationTopLevelParentName)
                    {
                        topLevel = form;
                        break;
                    }
                }
            }

            if (topLevel == null || string.IsNullOrEmpty(_destinationWindowName))
            {
                return null;
            }

            foreach (Control control in topLevel.Controls.Find(_destinationWindowName, true))
            {
                ReceiverWindow receiverWindow = control as ReceiverWindow;
                if (receiverWindow != null && !receiverWindow.IsDisposed)
                {
                    return receiverWindow;
                }
            }
            return null;
        }

        /// <summary>
        /// Called by the receiver window for each message it gets.
        /// </summary>
        private void OnWindowMessage(IMessage message)
        {
            _messageDistributor.Distribute(message, OnMessageReceived);
        }

        #endregion Methods

        #region Events (3)

        /// <summary>
        /// Raised for each received message, on the receiver's UI thread for a synchronous one, else on a
        /// thread of its own; handlers add their results to it.
        /// </summary>
        public event MessageReceivedEvent OnMessageReceived;

        /// <summary>
        /// Raised by StartCommunication when the destination window exists.
        /// </summary>
        public event ConnectionEstablished OnConnectionEstablished;

        /// <summary>
        /// Raised by StopCommunication.
        /// </summary>
        public event Disconnected OnDisconnected;

        #endregion Events

        #region Nested Classes (1)

        /// <summary>
        /// The hidden window that receives the messages of a communication center.
        /// </summary>
        private class ReceiverWindow : Control
        {
            private CommunicationCenterIPCWindowMessages _owner;

            public ReceiverWindow(CommunicationCenterIPCWindowMessages owner)
            {
                _owner = owner;
                Name = owner.Name;
                Text = owner.Name;
                Visible = false;
            }

            /// <summary>
            /// Sends (Synchron: waits) or posts (Asynchron) the message to this window.
            /// </summary>
            public void Deliver(WindowMessageComModeConstant code, IMessage message)
            {
                GCHandle messageHandle = GCHandle.Alloc(message);
                Message windowMessage = Message.Create(Handle, (int)code, IntPtr.Zero, GCHandle.ToIntPtr(messageHandle));
                MethodInvoker dispatch = () =>
                {
                    try
                    {
                        if (!IsDisposed)
                        {
                            WndProc(ref windowMessage);
                        }
                    }
                    finally
                    {
                        messageHandle.Free();
                    }
                };

                if (code == WindowMessageComModeConstant.Synchron)
                {
                    Invoke(dispatch);
                }
                else
                {
                    BeginInvoke(dispatch);
                }
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == (int)WindowMessageComModeConstant.Synchron || m.Msg == (int)WindowMessageComModeConstant.Asynchron)
                {
                    _owner.OnWindowMessage((IMessage)GCHandle.FromIntPtr(m.LParam).Target);
                    m.Result = IntPtr.Zero;
                    return;
                }
                base.WndProc(ref m);
            }
        }

        #endregion Nested Classes
    }
}
