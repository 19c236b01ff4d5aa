/*
 * A TextBox that starts an on-screen keyboard process when a stylus or touch captures it, and
 * kills that process when the box loses focus. At most one process is held at a time: _process
 * blocks a second start and is cleared after the kill, so the next touch starts a fresh one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class TextBoxVirtualKeyboard : TextBox
    {
        static TextBoxVirtualKeyboard()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxVirtualKeyboard), new FrameworkPropertyMetadata(typeof(TextBoxVirtualKeyboard)));
        }

        private IProcess _process;

        public TextBoxVirtualKeyboard() : base()
        {
            GotStylusCapture += TextBoxVirtualKeyboard_GotStylusCapture;
            GotTouchCapture += TextBoxVirtualKeyboard_GotTouchCapture;
            LostFocus += TextBoxVirtualKeyboard_LostFocus;
        }

        private void TextBoxVirtualKeyboard_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_process != null)
            {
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
            // Further captures while the keyboard is running start nothing new.
            if (_process != null)
                return;

            IFilePath processFilePath = Global.Core.FileSystem.PathFactory.CreateFilePath(@"C:\Program Files\Common Files\Microsoft Shared\Ink\TabTip.exe");
            _process = Global.Core.TaskManagement.ProcessFactory.CreateProcessExecutable(Global.Core.BasicFrameDefault, processFilePath, null, false);
            _process.Start();
        }

    }
}
