/*
 * Builds messages and message objects, either from header, sub-header and content strings or from
 * a paragraph that already exists. The string overloads wrap each string in a ParagraphObject and
 * ask a message's virtual document to create the paragraph from the header and sub-header. They
 * then add the content object and attach the result. The paragraph overloads only assign the
 * paragraph they are given.
 */
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core.Communication
{
    class MessageFactory : IMessageFactory
    {
        public IMessage CreateMessage(string header, string subHeader, string content)
        {
            Message guiMessage = new Message();
            IParagraphObject headerParagraphObject = new ParagraphObject(header);
            IParagraphObject subHeaderParagraphObject = new ParagraphObject(subHeader);
            IParagraphObject contentParagraphObject = new ParagraphObject(content);
            // Reading VirtualDocument here creates the message's document while Paragraph is still
            // null, so nothing is copied yet. The new paragraph comes from that same document and
            // is assigned to the message only afterwards.
            IParagraph paragraph = guiMessage.VirtualDocument.CreateParagraph(headerParagraphObject, subHeaderParagraphObject);
            paragraph.AddContent(contentParagraphObject);
            guiMessage.Paragraph = paragraph;
            return guiMessage;
        }

        public IMessage CreateMessage(IParagraph paragraph)
        {
            Message guiMessage = new Message();
            guiMessage.Paragraph = paragraph;
            return guiMessage;
        }

        public IMessageObject CreateMessageObject(IMessage message, string header, string subHeader, string content)
        {
            IParagraphObject headerParagraphObject = new ParagraphObject(header);
            IParagraphObject subHeaderParagraphObject = new ParagraphObject(subHeader);
            IParagraphObject contentParagraphObject = new ParagraphObject(content);
            // The paragraph is created through the given message's document but is returned inside
            // a separate MessageObject; nothing here adds it to the message's Messages collection.
            var paragraph = message.VirtualDocument.CreateParagraph(headerParagraphObject, subHeaderParagraphObject);
            paragraph.AddContent(contentParagraphObject);
            return CreateMessageObject(paragraph);
        }

        public IMessageObject CreateMessageObject(IParagraph paragraph)
        {
            MessageObject guiMessageObject = new MessageObject();
            guiMessageObject.Paragraph = paragraph;
            return guiMessageObject;
        }
    }
}
