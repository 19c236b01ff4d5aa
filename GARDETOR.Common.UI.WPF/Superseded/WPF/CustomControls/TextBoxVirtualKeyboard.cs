/*
 * A text box that starts the touch keyboard executable when it gets stylus or touch capture and
 * kills that process when it loses focus. _process holds the single running instance, so more
 * touches while it is open start nothing new.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Global.Core;
using GARDETOR.Global.Core.FileSystem;
using GARDETOR.Global.Core.TaskManagement;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class TextBoxVirtualKeyboard : TextBox
    {
        /// <summary>
        /// Null whenever this box has no keyboard process running.
        /// </summary>
        private IProcess _process;

        static TextBoxVirtualKeyboard()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxVirtualKeyboard), new FrameworkPropertyMetadata(typeof(TextBoxVirtualKeyboard)));
        }

        public TextBoxVirtualKeyboard()
        {
            // Only stylus and touch capture open the keyboard; mouse clicks and keyboard focus do
            // not.
            GotStylusCapture += new StylusEventHandler(TextBoxVirtualKeyboard_GotStylusCapture);
            GotTouchCapture += new System.EventHandler<TouchEventArgs>(TextBoxVirtualKeyboard_GotTouchCapture);
            LostFocus += new System.Windows.RoutedEventHandler(TextBoxVirtualKeyboard_LostFocus);
        }

        private void TextBoxVirtualKeyboard_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_process != null)
            {
                // Cleared after Kill so the next touch starts a fresh process.
                _process.Kill();
                _process = null;
            }
        }

        private void TextBoxVirtualKeyboard_GotStylusCapture(object sender, StylusEventArgs e)
        {
            OpenVirtualKeyboard();
        }

        private void TextBoxVirtualKeyboard_GotTouchCapture(object sender, TouchEventArgs e)
        {
            OpenVirtualKeyboard();
        }

        private void OpenVirtualKeyboard()
        {
            if (_process != null)
                return;
            // The executable path is fixed and absolute.
            IFilePath filePath = PathFactory.CreateFilePath(@"C:\Program Files\Common Files\Microsoft Shared\Ink\TabTip.exe");
            _process = ProcessFactory.CreateProcessExecutable(BasicFrameDefault, filePath, null, false);
            _process.Start();
        }
    }
}
