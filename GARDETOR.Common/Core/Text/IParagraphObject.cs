/*
 * Declares a text holder whose text can be replaced or appended to.
 */
namespace GARDETOR.Common.Core.Text
{
    public interface IParagraphObject
    {
        string Text { get; set; }
        void Append(string text);
        void AppendLine(string line);
        void AppendLine();
    }
}
