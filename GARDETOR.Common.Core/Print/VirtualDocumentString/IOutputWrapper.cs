/*
 * Declares a line sink: callers append text line by line and read the resulting text through
 * ToString.
 */
namespace GARDETOR.Common.Core.Print.VirtualDocumentString
{
  #region ================================================================================ IOutputWrapper
  internal interface IOutputWrapper
  {
    void AppendLine(string line);
    string ToString();
  }
  #endregion
}
