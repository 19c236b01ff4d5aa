/*
 * Delegate signalled when an asynchronous communication ends, receiving its asynchronous
 * identifier.
 */
namespace GARDETOR.Common.Core.Communication
{
    public delegate void AsyncCommunicationFinished(object asyncID);
}
