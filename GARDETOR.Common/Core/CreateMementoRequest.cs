/*
 * Handler asked to build a memento; it answers through the Result of its arguments.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public delegate void CreateMementoRequest(ICreateMementoRequestEventArgs args);
}
