/*
 * Detail levels for printing a message: Short is 0, Detailed is 1.
 */
namespace GARDETOR.Common.Core.Communication
{
    public enum MessagePrintMode
    {
        Short = 0,
        Detailed = 1
    }
}
