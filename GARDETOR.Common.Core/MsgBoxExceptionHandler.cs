/*
 * Exception handler that first runs the base logging and recording, then shows the result to the
 * user through an IMsgBox: errors, alerts for warnings, and a yes/no question for warning
 * requests.
 */
namespace GARDETOR.Common.Core
{
    using GARDETOR.Common.UI;
    using GARDETOR.Common.UI.InformationDisplay;

    internal class MsgBoxExceptionHandler : AExceptionHandler
    {
        private IMsgBox _msgBox;

        public MsgBoxExceptionHandler(ExceptionOutputType exceptionOutputType, IMsgBox msgBox)
            :
            base(exceptionOutputType)
        {
            this._msgBox = msgBox;
        }

        /// <summary>
        /// The box appears even when the base call returned early because the handler was created
        /// before authorization was initialized; thread-abort exceptions are logged but never
        /// shown.
        /// </summary>
        public override void HandleException(System.Exception e)
        {
            base.HandleException(e);

            if (GARDETOR.Global.Core.TaskManagement.ThreadManager.IsThreadAbortException(e))
            {
                return;
            }

            // erzeugt Fehlerausgabe auf Displayeinheit
            this._msgBox.Error(this.GetExceptionMessage(e));
        }

        public override void HandleWarning(string warning)
        {
            base.HandleWarning(warning);

            this._msgBox.Alert(warning);
        }

        public override bool HandleWarningRequest(string warning)
        {
            base.HandleWarningRequest(warning);

            return this._msgBox.Question2(warning) == DialogResultGI.Yes;
        }
    }
}
