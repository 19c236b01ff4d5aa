using GARDETOR.Common.Core.Logging;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Logs, fires events and tracks the observer like the base class, but shows nothing to the
    /// user.
    /// </summary>
    internal class BlockExceptionHandler : AExceptionHandler
    {
        #region Constructors

        public BlockExceptionHandler(ExceptionOutputType exceptionOutputType)
            : base(exceptionOutputType)
        {
        }

        public BlockExceptionHandler(ExceptionOutputType exceptionOutputType, ILogger debugLogger)
            : base(exceptionOutputType, debugLogger)
        {
        }
        #endregion Constructors

        #region Methods

        public override void HandleException(System.Exception e)
        {
            base.HandleException(e);
            // erzeugt keinerlei Ausgabe
            // => Hier wird genre gar nichts implementiert
        }

        public override void HandleWarning(string warning)
        {
            base.HandleWarning(warning);

            // erzeugt keinerlei Ausgabe
            // => Hier wird genre gar nichts implementiert
        }

        /// <summary>
        /// Returns true after initialization even though no user was asked, so callers receive a
        /// "yes".
        /// </summary>
        public override bool HandleWarningRequest(string warning)
        {
            // erzeugt keinerlei Ausgabe
            // => Hier wird genre gar nichts implementiert
            return base.HandleWarningRequest(warning);
        }
        #endregion Methods
    }
}
