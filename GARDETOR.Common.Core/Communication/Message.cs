/*
 * Message turns its Paragraph into printable text. Reading VirtualDocument creates a string
 * document on first use. On every read while a paragraph is set, it copies the paragraph's header,
 * teaser, contents and footer into that document. Print and ToString therefore always show the
 * paragraph as it is at the moment of the call, not as it was when it was assigned.
 */
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core.Communication
{
    class Message : AMessageObject, IMessage
    {
        private IVirtualDocument _virtualDocument;

        public Message()
        {

        }

        public IVirtualDocument VirtualDocument
        {
            get
            {
                if (_virtualDocument == null)
                    _virtualDocument = VirtualDocumentFactory.CreateStringDocument();
                if (Paragraph != null)
                {
                    _virtualDocument.Header = Paragraph.Header;
                    _virtualDocument.Teaser = Paragraph.Teaser;
                    // Clearing first stops repeated reads of the property from appending the
                    // paragraph's contents a second time.
                    _virtualDocument.ClearContent();
                    foreach (IParagraphObject v in Paragraph.Contents)
                    {
                        _virtualDocument.AddContent(v);
                    }
                    _virtualDocument.Footer = Paragraph.Footer;
                }
                return _virtualDocument;
            }
        }



        public string Print(MessagePrintMode mode)
        {
            return VirtualDocument.Print();
        }

        #region Printing
        public override string ToString()
        {
            // ToString goes through Print, so it also rebuilds the document from the current
            // Paragraph on every call.
            return Print(MessagePrintMode.Short);
        }

        #endregion Printing
    }
}
