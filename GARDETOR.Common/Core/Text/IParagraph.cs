/*
 * Describes one node of a document tree. A paragraph holds text objects and nested paragraphs, has
 * an optional header, teaser and footer text and a format, and belongs to a virtual document.
 * GetElement returns object because either kind of content can be added.
 */
namespace GARDETOR.Common.Core.Text
{
    public interface IParagraph
    {
        IVirtualDocument VirtualDocument { get; }
        IParagraphObject[] Contents { get; }
        IParagraph[] Paragraphs { get; }
        int ElementCount { get; }
        object GetElement(int number);
        void AddContent(IParagraphObject content);
        void AddContent(IParagraph paragraph);
        void ClearContent();
        bool HasParagraphs { get; }
        IParagraphObject Header { get; set; }
        IParagraphObject Teaser { get; set; }
        IParagraphObject Footer { get; set; }
        IParagraphFormat Format { get; set; }
        bool OverrideTemplate { get; set; }
        int Level { get; }
        int LevelDeepness { get; }
    }
}
