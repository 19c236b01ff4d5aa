/*
 * Declares a message box with a settable title and one method per kind of message: error, alert,
 * info, question and retry, second variants of these, text with an image, and debug. Each method
 * returns a DialogResultGI. Every kind except Debug has a DoNotShowAgain twin that takes an
 * IDoNotShowAgainObject, and the interface also extends IDoNotShowAgainManager.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.UI
{
    public interface IMsgBox :
        IDoNotShowAgainManager
    {
        string Title { get; set; }

        DialogResultGI Error(string text);
        /// <summary>
        /// Each DoNotShowAgain variant takes the suppression object first, followed by the same
        /// arguments as the plain call.
        /// </summary>
        DialogResultGI ErrorDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        DialogResultGI Alert(string text);
        DialogResultGI AlertDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        DialogResultGI Alert2(string text);
        DialogResultGI Alert2DoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        DialogResultGI Info(string text);
        DialogResultGI InfoDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        DialogResultGI Question(string text);
        DialogResultGI QuestionDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        DialogResultGI Question2(string text);
        DialogResultGI Question2DoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        DialogResultGI Retry(string text);
        DialogResultGI RetryDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        DialogResultGI Retry2(string text);
        DialogResultGI Retry2DoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

        /// <summary>
        /// TextImage adds a headline and an image to the text. This overload takes no buttons
        /// argument, so the implementation chooses the buttons.
        /// </summary>
        DialogResultGI TextImage(string headline, string text, IImage image);
        /// <summary>
        /// This overload lets the caller pick the buttons through MessageBoxButtonsGI.
        /// </summary>
        DialogResultGI TextImage(string headline, string text, IImage image, MessageBoxButtonsGI buttons);
        DialogResultGI TextImageDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string headline, string text, IImage image);
        DialogResultGI TextImageDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string headline, string text, IImage image, MessageBoxButtonsGI buttons);

        DialogResultGI Debug(string text);
    }
}
