/*
 * Handler asked to build an originator from a memento, answering through its arguments.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public delegate void CreateOriginatorRequest(ICreateOriginatorRequestEventArgs args);
}
