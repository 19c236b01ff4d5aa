/*
 * Marks an object that holds a settable basic frame.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public interface IBasic
    {
        IBasicFrame BasicFrame { get; set; }
    }
}
