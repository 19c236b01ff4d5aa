/*
 * Shows modal WPF message boxes of several kinds and returns the pressed button as a
 * DialogResultGI. The kinds are an OK warning, a yes/no/cancel warning, a debug-only box, an
 * error, information, and yes/no and yes/no/cancel questions. Each public method first checks the
 * main thread dispatcher; when called from another thread it re-runs itself there through a
 * synchronous Invoke, so the caller waits for the user's answer. The box is owned by the process's
 * active WPF window when there is one and is shown unowned otherwise. All boxes share the Title
 * caption, which is read lazily from the main assembly's title attribute and cached; a change of
 * main assembly drops that cache unless a caller set a title.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Media;
using GARDETOR.Common.Core.Registry;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.UI.InformationDisplay;
using System;
using System.Windows;

namespace GARDETOR.Common.UI.WPF.InformationDisplay
{
    internal partial class MsgBox : IMsgBox, IDoNotShowAgainManager
    {
        /// <summary>
        /// Matches the signature of every public display method, so each can hand itself to
        /// Dispatcher.Invoke and be re-run on the main thread with the same text.
        /// </summary>
        private delegate DialogResultGI CommonTextDelegate(String text);

        /// <summary>
        /// Becomes true once a non-blank title is assigned and is never cleared here, even if a
        /// blank title is assigned later; while true, assembly changes leave the cached caption
        /// alone.
        /// </summary>
        private Boolean _titleIsUserSet;
        private String _title;

        public String Title
        {
            get
            {
                // A null or whitespace value is replaced by the main assembly's title attribute
                // and cached in _title, whether it was never set, cleared by an assembly change or
                // assigned blank by a caller. The lookup then runs again only after the next
                // reset.
                if (String.IsNullOrWhiteSpace(this._title))
                {
                    this._title = Global.Core.Reflection.ReflectionManager.GetAssemblyAttribute(Global.Core.Reflection.ApplicationMainAssembly, AssemblyAttribute.Title);
                }
                return this._title;
            }
            set
            {
                // A blank value does not count as a caller-chosen title: assigning "" makes the
                // next read fall back to the assembly title.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    this._titleIsUserSet = true;
                }
                this._title = value;
            }
        }

        public MsgBox()
        {
            // Subscribes so that the cached default title can follow the main assembly when it is
            // replaced.
            Global.Core.Reflection.ApplicationMainAssemblyChanged += this.Reflection_ApplicationMainAssemblyChanged;
        }

        private void Reflection_ApplicationMainAssemblyChanged(IEnvironmentReflection sender, System.Reflection.Assembly newAssembly, System.Reflection.Assembly previousAssembly)
        {
            // Only a title taken from the assembly is dropped, so the next Title read fetches it
            // from the new assembly; a title set by a caller survives.
            if (!this._titleIsUserSet)
            {
                this._title = null;
            }
        }

        public DialogResultGI Alert(String text)
        {
            // Off the main thread the call is sent through a synchronous Invoke with this same
            // method. The boxed result that comes back is unboxed to DialogResultGI.
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(this.Alert), text);
            }
            // With an owner the box stays modal to that window; when there is no active window,
            // the overload without an owner is used.
            Window activateWindow = this.GetActiveWindow();
            if (activateWindow != null)
            {
                // The cast converts by underlying number, so it is correct only while
                // DialogResultGI's values match those of MessageBoxResult.
                return (DialogResultGI)MessageBox.Show(activateWindow, text, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                return (DialogResultGI)MessageBox.Show(text, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same flow as Alert, but it offers Yes, No and Cancel, so callers must handle three
        /// answers.
        /// </summary>
        public DialogResultGI Alert2(String text)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(this.Alert2), text);
            }
            Window activateWindow = this.GetActiveWindow();
            if (activateWindow != null)
            {
                return (DialogResultGI)MessageBox.Show(activateWindow, text, this.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
            }
            else
            {
                return (DialogResultGI)MessageBox.Show(text, this.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
            }
        }

        public DialogResultGI Debug(String text)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(this.Debug), text);
            }
            // The box appears only when DebugMode.IsDebugMode is true, and it uses the warning
            // image.
            if (DebugMode.IsDebugMode)
            {
                Window activateWindow = this.GetActiveWindow();
                if (activateWindow != null)
                {
                    return (DialogResultGI)MessageBox.Show(activateWindow, text, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    return (DialogResultGI)MessageBox.Show(text, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                // Outside debug mode nothing is shown and OK is returned at once, so callers go on
                // as if the box had been confirmed.
                return DialogResultGI.OK;
            }
        }

        /// <summary>
        /// Same flow as Alert, with the error image.
        /// </summary>
        public DialogResultGI Error(String text)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(this.Error), text);
            }
            Window activateWindow = this.GetActiveWindow();
            if (activateWindow != null)
            {
                return (DialogResultGI)MessageBox.Show(activateWindow, text, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                return (DialogResultGI)MessageBox.Show(text, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public DialogResultGI Info(String text)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(this.Info), text);
            }
            Window activateWindow = this.GetActiveWindow();
            if (activateWindow != null)
            {
                return (DialogResultGI)MessageBox.Show(activateWindow, text, this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                return (DialogResultGI)MessageBox.Show(text, this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Two-choice question with Yes and No; Question2 adds Cancel.
        /// </summary>
        public DialogResultGI Question(String text)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(this.Question), text);
            }
            Window activateWindow = this.GetActiveWindow();
            if (activateWindow != null)
            {
                return (DialogResultGI)MessageBox.Show(activateWindow, text, this.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            else
            {
                return (DialogResultGI)MessageBox.Show(text, this.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
        }

        public DialogResultGI Question2(String text)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(this.Question2), text);
            }
            Window activateWindow = this.GetActiveWindow();
            if (activateWindow != null)
            {
                return (DialogResultGI)MessageBox.Show(activateWindow, text, this.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            }
            else
            {
                return (DialogResultGI)MessageBox.Show(text, this.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            }
        }

        /// <summary>
        /// Unwraps the WindowWPF wrapper of the current process's active window. It returns null
        /// when there is none, which the callers take as "show unowned".
        /// </summary>
        private Window GetActiveWindow()
        {
            WindowWPF windowWPF = WindowWPF.GetActiveWindowOfCurrentProcess();
            if (windowWPF != null)
            {
                return windowWPF.Window;
            }
            else
            {
                return null;
            }
        }
    }
}
