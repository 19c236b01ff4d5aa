/*
 * Request data for creating an originator from a memento, with a settable Result.
 */
using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core
{
    public interface ICreateOriginatorRequestEventArgs
    {
        Type OriginatorType { get; }
        IMemento Memento { get; }
        IMementoOriginator Result { get; set; }
    }
}
