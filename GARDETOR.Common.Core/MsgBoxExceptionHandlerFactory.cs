/*
 * Builds message-box exception handlers; every handler it creates shares the one IMsgBox and
 * output type given here and gets no debug logger, so each falls back to the standard one.
 */
namespace GARDETOR.Common.Core
{
    using GARDETOR.Common.UI.InformationDisplay;

    // Der ExceptionHandler schmeisst eine MessageBox
    public class MsgBoxExceptionHandlerFactory : AExceptionHandlerFactory
    {

        private IMsgBox _msgBox;

        public MsgBoxExceptionHandlerFactory(ExceptionOutputType exceptionOutputType, IMsgBox msgBox) :
            base(exceptionOutputType, null)
        {
            this._msgBox = msgBox;
        }

        public override IExceptionHandler Create()
        {
            return new MsgBoxExceptionHandler(this._exceptionOutputType, this._msgBox);
        }
    }
}
