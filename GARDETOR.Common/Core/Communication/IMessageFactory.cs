/*
 * Declares builders for messages and message objects, either from header, subheader and content
 * strings or from a paragraph; one object overload also receives an IMessage.
 */
using GARDETOR.Common.Core.Communication;
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core.Communication
{
    public interface IMessageFactory
    {
        IMessageObject CreateMessageObject(IMessage message, string header, string subHeader, string content);
        IMessage CreateMessage(string header, string subHeader, string content);
        IMessageObject CreateMessageObject(IParagraph paragraph);
        IMessage CreateMessage(IParagraph paragraph);
    }
}
