/*
 * Declares message boxes: each call shows one kind of message (error, alert, info, question,
 * retry, or a headline with text and image) and returns a DialogResultGI. Every kind except Debug
 * also has a DoNotShowAgain variant that takes an IDoNotShowAgainObject first. A factory that
 * holds an owner window handle creates the boxes.
 */
using System;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.UI.InformationDisplay
{
  public interface IMsgBox : IDoNotShowAgainManager
  {
    string Title { get; set; }

    DialogResultGI Error (string text);
    DialogResultGI ErrorDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

    DialogResultGI Alert (string text);
    DialogResultGI AlertDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text);

    DialogResultGI Alert2 (string text);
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

    DialogResultGI TextImage(string headline, string text, IImage image);
    /// <summary>
    /// This overload lets the caller choose the buttons; the one without a buttons argument leaves
    /// them to the implementation.
    /// </summary>
    DialogResultGI TextImage(string headline, string text, IImage image, MessageBoxButtonsGI buttons);

    DialogResultGI TextImageDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string headline, string text, IImage image);
    DialogResultGI TextImageDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string headline, string text, IImage image, MessageBoxButtonsGI buttons);
    
    DialogResultGI Debug(string text);
  }
  public interface IMsgBoxFactory
  {
    /// <summary>
    /// Native owner handle held by the factory, settable before Create is called.
    /// </summary>
    IntPtr Owner { get; set; }
    IMsgBox Create();
  }
}
