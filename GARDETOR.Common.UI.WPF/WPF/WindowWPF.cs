/*
 * Wraps a WPF Window as an IWindow. GetActiveWindowOfCurrentProcess picks the application's most
 * recent visible window.
 */
using System.Windows;




namespace GARDETOR.Common.UI.WPF
{
   public class WindowWPF : IWindow
   {
      private delegate WindowWPF GetActiveWindowOfCurrentProcessDelegate();

      public static WindowWPF GetActiveWindowOfCurrentProcess()
      {
         // When called off the main thread, the method calls itself synchronously through the
         // dispatcher, so the window collection is read only on the UI thread.
         if (Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
         {
            if (Application.Current is null)
               return null;

            var windows = Application.Current.Windows;
            if (windows.Count > 0)
            {
               // Walks from the end and returns the highest-index visible window. It returns null
               // when there is no application or no window is visible.
               for (var i = windows.Count - 1; i >= 0; i -= 1)
               {
                  var window = windows[i];
                  if (window.IsVisible)
                     return new WindowWPF(window);
               }
            }
            return null;
         }
         else
            return Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new GetActiveWindowOfCurrentProcessDelegate(GetActiveWindowOfCurrentProcess)) as WindowWPF;

      }

      public WindowWPF(Window window)
      {
         Window = window;
      }

      public Window Window { get; }
   }
}
