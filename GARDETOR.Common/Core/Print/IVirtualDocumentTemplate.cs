/*
 * Stores and returns an IParagraphFormat for each integer paragraph level.
 */
namespace GARDETOR.Common.Core.Print
{
    public interface IVirtualDocumentTemplate
    {
        void SetFormat(int level, IParagraphFormat format);
        IParagraphFormat GetFormat(int level);
    }
}
