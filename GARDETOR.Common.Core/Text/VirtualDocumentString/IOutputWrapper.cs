/*
 * Interface for a sink that collects output line by line and returns the accumulated text.
 */
namespace GARDETOR.Common.Core.Text.VirtualDocumentString
{
    interface IOutputWrapper
    {
        void AppendLine(string line);

        string ToString();
    }
}
