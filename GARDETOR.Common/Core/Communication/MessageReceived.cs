/*
 * Handler signature for received messages, taking the sender and message event data.
 */
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public delegate void MessageReceived(object sender, IMessageReceivedEventArgs e);
}
