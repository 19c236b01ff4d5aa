/*
 * Builds handlers that add no display of their own to the base logging, always with Stack output
 * and the debug logger given here.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public class BlockExceptionHandlerFactory : AExceptionHandlerFactory
    {
        public BlockExceptionHandlerFactory(Logging.ILogger debugLogger) :
            base(ExceptionOutputType.Stack, debugLogger)
        {
        }

        public override IExceptionHandler Create()
        {
            return new BlockExceptionHandler(_exceptionOutputType, _debugLogger);
        }
    }
}
