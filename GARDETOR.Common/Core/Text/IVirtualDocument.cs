/*
 * A virtual document is itself the root paragraph. It creates child paragraphs with an optional
 * header, teaser, footer and format, holds a format template for each level, and renders itself to
 * a string through Print.
 */
namespace GARDETOR.Common.Core.Text
{
    public interface IVirtualDocument : IParagraph
    {
        IParagraph CreateParagraph();
        IParagraph CreateParagraph(IParagraphObject teaser);
        IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser);
        IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser, IParagraphObject footer);
        IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser, IParagraphObject footer, IParagraphFormat format);
        IVirtualDocumentTemplate Template { get; set; }
        string Print();
    }
}
