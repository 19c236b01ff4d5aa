/*
 * A node in a printable document tree that belongs to an IVirtualDocument and holds header, teaser
 * and footer objects, plus content made of plain objects or nested paragraphs, along with a format
 * and a level.
 */
namespace GARDETOR.Common.Core.Print
{
    public interface IParagraph
    {
        IVirtualDocument VirtualDocument { get; }

        IParagraphObject[] Contents { get; }
        IParagraph[] Paragraphs { get; }

        int ElementCount { get; }

        // Reference to the n-th object added to this paragraph
        object GetElement(int number);

        /// <summary>
        /// Two overloads let content be added either as a text object or as a child paragraph.
        /// </summary>
        void AddContent(IParagraphObject content);
        void AddContent(IParagraph paragraph);
        void ClearContent();

        IParagraphObject     Header        { get; set; }
        IParagraphObject     Teaser        { get; set; }
        IParagraphFormat     Format { get; set; }

        bool                 HasParagraphs { get; }
        IParagraphObject     Footer { get; set; }
        bool                 OverrideTemplate { get; set; }
        /// <summary>
        /// An integer level of the same kind that IVirtualDocumentTemplate takes to store and look
        /// up a format per level.
        /// </summary>
        int                  Level { get; }
        int                  LevelDeepness { get; }
    }
}
