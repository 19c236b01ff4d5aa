using GARDETOR.Common.Core;
using System;

namespace GARDETOR.Common.Office
{
    /// <summary>
    /// Handles all activity which is specific for an office application in general.
    /// </summary>
    public interface IOfficeApplication : IBasic, IDisposable
    {
        #region Methods

        /// <summary>
        /// Quit the office application.
        /// </summary>
        void Quit();

        #endregion

        #region Properties

        /// <summary>
        /// The window handle of the office application main window.
        /// </summary>
        IntPtr MainWindowHandle { get; }

        /// <summary>
        /// True to show the entire Microsoft SomeApplicaton window or to set the Visible property
        /// back to False to hide the application.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// True to change the pointer to an hourglass shape whenever the application is busy. false
        /// to use the standard pointer at all times.
        /// </summary>
        bool WaitCursor { get; set; }

        #endregion
    }
}
