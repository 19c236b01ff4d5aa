/*
 * Declares a message node holding a paragraph and a further collection of message objects, so
 * messages can nest.
 */
using GARDETOR.Common.Core.Communication;
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core.Communication
{
    public interface IMessageObject
    {
        IParagraph Paragraph { get; }
        IMessageObjectCollection Messages { get; }
    }
}
