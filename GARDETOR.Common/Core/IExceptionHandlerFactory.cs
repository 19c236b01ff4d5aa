/*
 * Factory interface producing an exception handler.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public interface IExceptionHandlerFactory
    {
        IExceptionHandler Create();
    }
}
