/*
 * Shows standard WPF message boxes for alerts, errors, information, questions and debug text.
 * Alert, Alert2, Debug, Error, Info, Question and Question2 each first check whether they run on
 * the application's main thread. If not, they re-invoke themselves there synchronously through the
 * dispatcher and return that result. On the main thread the box is owned by the window that
 * WindowWPF reports as active, or is shown unowned when there is none. The caption comes from
 * Title, which defaults to the main assembly's title attribute and is refreshed when the main
 * assembly changes, unless a caller has set a non-blank title.
 */
namespace GARDETOR.Common.UI.WPF
{
    using System;
    using System.Reflection;
    using System.Windows;
	using GARDETOR.Common.Core;
	using GARDETOR.Common.Core.Media;
	using GARDETOR.Common.Core.Registry;
	using GARDETOR.Common.Core.TaskManagement;
    using GARDETOR.Global.Core;
    using GARDETOR.Global.Core.TaskManagement;


    internal class MsgBox : IMsgBox, IDoNotShowAgainManager
	{
        /// <summary>
        /// Becomes true once a non-blank title has been assigned and is never reset, so from then
        /// on main-assembly changes leave _title alone.
        /// </summary>
        private bool _titleIsUserSet;
        /// <summary>
        /// Cached caption; null or blank means it is read again from the main assembly on the next
        /// Title access.
        /// </summary>
        private string _title;


        public MsgBox()
        {
            // Hooks the static main-assembly event so that a default caption follows a newly set
            // main assembly.
            Reflection.ApplicationMainAssemblyChanged += Reflection_ApplicationMainAssemblyChanged;
        }

        private void Reflection_ApplicationMainAssemblyChanged(IEnvironmentReflection sender, Assembly newAssembly, Assembly previousAssembly)
        {
            // Only a caption taken from the assembly is dropped; clearing it makes the next Title
            // read fetch the new assembly's title attribute.
            if (!_titleIsUserSet)
            {
                _title = null;
            }
        }

        public string Title
        {
            get 
            {
                // A blank value, including one assigned by a caller, falls back to the Title
                // attribute; for example, after Title = " " the next read returns the assembly
                // title.
                if (string.IsNullOrWhiteSpace(_title))
                {
                    _title = Reflection.ReflectionManager.GetAssemblyAttribute(Reflection.ApplicationMainAssembly, Common.Core.Reflection.AssemblyAttribute.Title);
                }
                return _title;
            }
            set
            {
                // Blank assignments store the value but do not mark the title as user-set, so the
                // getter keeps supplying the assembly title.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _titleIsUserSet = true;
                }

                _title = value;
            }
        }

		public DialogResultGI Alert(string text)
		{
            // CheckAccess is false on worker threads; Invoke then blocks until this same method
            // has run on the main thread, and its boxed result is cast back.
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                return (DialogResultGI)ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(Alert), new object[] { text });
			}
			// With an owner window the box is modal to that window; without any window it is shown
			// unowned.
			Window activeWindow = GetActiveWindow();
			if (activeWindow != null)
			{
				// Alert shows one OK button with the exclamation icon, and the MessageBoxResult is
				// returned as DialogResultGI.
				return MessageBox.Show(activeWindow, text, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			return MessageBox.Show(text, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}

		public DialogResultGI Alert2(string text)
		{
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                return (DialogResultGI)ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(Alert2), new object[] { text });
			}
			Window activeWindow = GetActiveWindow();
			if (activeWindow != null)
			{
				// Alert2 differs from Alert only in offering Yes, No and Cancel.
				return MessageBox.Show(activeWindow, text, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
			}
			return MessageBox.Show(text, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
		}

		public DialogResultGI Alert2DoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI AlertDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public void ClearDoNotShowAgainState(IDoNotShowAgainObject doNotShowAgainObject)
		{
			throw new NotImplementedException();
		}

        public void ClearDoNotShowAgainStateAll(DoNotShowAgainScope scope)
		{
			throw new NotImplementedException();
		}

		public IDoNotShowAgainObject CreateDoNotShowAgainObjectCurrentUser(string messageID)
		{
			throw new NotImplementedException();
		}

		public IDoNotShowAgainObject CreateDoNotShowAgainObjectGlobal(string messageID)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI Debug(string text)
		{
            // The switch to the main thread happens before the debug-mode check, so a
            // worker-thread call waits for the dispatcher even when nothing is shown.
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                return (DialogResultGI)ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(Debug), new object[] { text });
			}
			// Outside debug mode no box appears and OK is returned.
			if (DebugMode.IsDebugMode)
			{
				Window activeWindow = GetActiveWindow();
				if (activeWindow != null)
				{
					return MessageBox.Show(activeWindow, text, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
				return MessageBox.Show(text, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			return DialogResultGI.OK;
		}

        public IRegistryKey DoNotShowAgainStateRegistryKey(DoNotShowAgainScope scope)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI Error(string text)
		{
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                return (DialogResultGI)ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(Error), new object[] { text });
			}
			Window activeWindow = GetActiveWindow();
			if (activeWindow != null)
			{
				// Errors use the Hand (stop) icon with a single OK button.
				return MessageBox.Show(activeWindow, text, Title, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			return MessageBox.Show(text, Title, MessageBoxButton.OK, MessageBoxImage.Hand);
		}

		public DialogResultGI ErrorDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public bool ExistsDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject)
		{
			throw new NotImplementedException();
		}

        public bool ExistsDoNotShowAgain(DoNotShowAgainScope scope, string messageID)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI Info(string text)
		{
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                return (DialogResultGI)ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(Info), new object[] { text });
			}
			Window activeWindow = GetActiveWindow();
			if (activeWindow != null)
			{
				// Asterisk is the information icon; the box has one OK button.
				return MessageBox.Show(activeWindow, text, Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			return MessageBox.Show(text, Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		public DialogResultGI InfoDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI Question(string text)
		{
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                return (DialogResultGI)ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(Question), new object[] { text });
			}
			Window activeWindow = GetActiveWindow();
			if (activeWindow != null)
			{
				// Yes/No question; Question2 below adds Cancel.
				return MessageBox.Show(activeWindow, text, Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
			}
			return MessageBox.Show(text, Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
		}

		public DialogResultGI Question2(string text)
		{
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                return (DialogResultGI)ApplicationMainThreadDispatcher.Invoke(new CommonTextDelegate(Question2), new object[] { text });
			}
			Window activeWindow = GetActiveWindow();
			if (activeWindow != null)
			{
				return MessageBox.Show(activeWindow, text, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
			}
			return MessageBox.Show(text, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
		}

		public DialogResultGI Question2DoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI QuestionDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI Retry(string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI Retry2(string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI Retry2DoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI RetryDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string text)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI TextImage(string headline, string text, IImage image)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI TextImage(string headline, string text, IImage image, MessageBoxButtonsGI buttons)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI TextImageDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string headline, string text, IImage image)
		{
			throw new NotImplementedException();
		}

		public DialogResultGI TextImageDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string headline, string text, IImage image, MessageBoxButtonsGI buttons)
		{
			throw new NotImplementedException();
		}

		private System.Windows.Window GetActiveWindow()
		{
			// GetActiveWindowOfCurrentProcess moves to the main thread itself and returns null
			// when there is no application or no open window, which leads the callers to show an
			// unowned box.
			WindowWPF windowWPF = WindowWPF.GetActiveWindowOfCurrentProcess();
            return windowWPF == null ? null : windowWPF.Window;
		}

        /// <summary>
        /// Matches the single-string dialog methods so that each can pass itself to
        /// Dispatcher.Invoke.
        /// </summary>
        private delegate DialogResultGI CommonTextDelegate(string text);
	}
}
