/*
 * Base for message objects. Each instance creates its own Messages collection once, in the
 * constructor, and holds a Paragraph that can be replaced at any time; Message reads that
 * Paragraph to fill its printable document.
 */
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core.Communication
{
    class AMessageObject : IMessageObject
    {
        protected IParagraph _paragraph;

        public AMessageObject()
        {
            Messages = new MessageObjectCollection();
        }

        public IMessageObjectCollection Messages { get; }

        public IParagraph Paragraph
        {
            get
            {
                return _paragraph;
            }
            set
            {
                _paragraph = value;
            }
        }
    }
}
