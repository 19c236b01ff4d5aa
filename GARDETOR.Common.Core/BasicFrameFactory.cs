namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Erstell Standard IExceptionHandler, also den BlockExceptionHandler
    /// </summary>
    internal class BasicFrameFactory : IBasicFrameFactory
    {
        #region Fields

        private BlockExceptionHandlerFactory _blockExceptionHandlerFactory;

        private IExceptionHandler _constructionLogExceptionHandler;
        #endregion Fields

        #region Properties

        private BlockExceptionHandlerFactory BlockExceptionHandlerFactory
        {
            get
            {
                if (_blockExceptionHandlerFactory == null)
                {
                    _blockExceptionHandlerFactory = new BlockExceptionHandlerFactory(null);
                }
                return _blockExceptionHandlerFactory;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Erstellung einer neuen BasicFrame-Objektes mit Hilfe des Default - BlockExceptionHandler! 
        /// (Dieser unterstützt auch keine MultiThreads, da ensprechende NotificationManager implementiert werden muss, welcher ThreadSave Methoden hat, siehe Klassen im Sandbox Projekt)
        /// </summary>
        /// <returns></returns>
        public IBasicFrame Create()
        {
            this.LogBasicFrameConstruction();
            return new BasicFrame(this.BlockExceptionHandlerFactory.Create());
        }

        /// <summary>
        /// Erstellung einer neuen BasicFrame - Objektes mit Hilfe des übergebenen ExceptionHandlers
        /// </summary>
        /// <param name="exceptionHandler"></param>
        /// <returns></returns>
        public IBasicFrame Create(IExceptionHandler exceptionHandler)
        {
            this.LogBasicFrameConstruction();
            return new BasicFrame(exceptionHandler);
        }

        /// <summary>
        /// Lazily created, but the logging hook that would use it is empty, so it is never
        /// requested.
        /// </summary>
        private IExceptionHandler ConstructionLogExceptionHandler
        {
            get
            {
                if (_constructionLogExceptionHandler == null)
                {
                    _constructionLogExceptionHandler = this.BlockExceptionHandlerFactory.Create();
                }
                return _constructionLogExceptionHandler;
            }
        }

        private void LogBasicFrameConstruction()
        {
        }
        #endregion Methods
    }
}
