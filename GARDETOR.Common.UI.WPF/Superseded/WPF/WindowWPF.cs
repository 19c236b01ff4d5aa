/*
 * Wraps a WPF Window behind IWindow and finds the active window of the current process on the main
 * thread.
 */
namespace GARDETOR.Common.UI.WPF
{
    using System.Windows;
	using GARDETOR.Common.Core.TaskManagement;
	using GARDETOR.Global.Core.TaskManagement;

	public class WindowWPF : IWindow
	{
        public static WindowWPF GetActiveWindowOfCurrentProcess()
        {
            // should always be called using ApplicationMainThreadDispatcher
            if (!ApplicationMainThreadDispatcher.CheckAccess())
            {
                // Calls from other threads re-run this method synchronously on the main thread,
                // because Application.Current.Windows has to be read there.
                return ApplicationMainThreadDispatcher.Invoke(new GetActiveWindowOfCurrentProcessDelegate(GetActiveWindowOfCurrentProcess)) as WindowWPF;
            }
            
            if (Application.Current == null)
            {
                return null;
            }

            WindowCollection windows = Application.Current.Windows;
            // The last entry of Application.Current.Windows is taken as the active window, and
            // focus is not checked; when there is no open window the method returns null.
            if (windows.Count > 0)
            {
                return new WindowWPF(windows[windows.Count - 1]);
            }

            return null;
        }

        public WindowWPF(Window window)
        {
            Window = window;
        }

        public Window Window
		{
			get;
		}

        private delegate WindowWPF GetActiveWindowOfCurrentProcessDelegate();
	}
}
