/*
 * Message object extended with a virtual document and printing in Short or Detailed mode.
 */
using GARDETOR.Common.Core.Communication;
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core.Communication
{
    public interface IMessage : IMessageObject
    {
        IVirtualDocument VirtualDocument { get; }
        string Print(MessagePrintMode mode);
    }
}
