/*
 * Creates basic frames, optionally around a supplied exception handler.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public interface IBasicFrameFactory
    {
        IBasicFrame Create();
        IBasicFrame Create(IExceptionHandler exceptionHandler);
    }
}
