/*
 * Maps each paragraph nesting level to a format, which is set and read by level.
 */
namespace GARDETOR.Common.Core.Text
{
    public interface IVirtualDocumentTemplate
    {
        void SetFormat(int level, IParagraphFormat format);
        IParagraphFormat GetFormat(int level);
    }
}
