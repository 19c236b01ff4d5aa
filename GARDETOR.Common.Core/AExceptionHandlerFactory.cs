/*
 * Base for exception handler factories: the constructor stores an output type and a debug logger
 * in protected fields, and each subclass's Create passes them on to the handler it builds.
 */
namespace GARDETOR.Common.Core
{
    public abstract class AExceptionHandlerFactory : IExceptionHandlerFactory
    {
        #region Fields

        protected ExceptionOutputType _exceptionOutputType = ExceptionOutputType.Stack;

        protected Logging.ILogger _debugLogger;
        #endregion Fields

        #region Constructors

        public AExceptionHandlerFactory(ExceptionOutputType exceptionOutputType, Logging.ILogger debugLogger)
        {
            this._exceptionOutputType = exceptionOutputType;
            this._debugLogger = debugLogger;
        }
        #endregion Constructors

        #region Methods

        public abstract IExceptionHandler Create();

        #endregion Methods
    }
}
