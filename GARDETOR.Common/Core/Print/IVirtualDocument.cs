namespace GARDETOR.Common.Core.Print
{
    /// <summary>
    /// The root paragraph that creates child paragraphs and owns the template.
    /// </summary>
    public interface IVirtualDocument : IParagraph
    {
        /// <summary>
        /// Overloads add header, teaser, footer and format in that order.
        /// </summary>
        IParagraph CreateParagraph();
        IParagraph CreateParagraph(IParagraphObject teaser);
        IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser);
        IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser, IParagraphObject footer);
        IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser, IParagraphObject footer, IParagraphFormat format);

        /// <summary>
        /// Supplies the format for each level unless a paragraph sets OverrideTemplate.
        /// </summary>
        IVirtualDocumentTemplate Template { get; set; }

        // Returns but does not print out the document content, so it can be shown or saved to a file.
        string Print();
    }
}
