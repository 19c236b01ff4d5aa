using System;
using GARDETOR.Common.UI;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Services for creating instances of UI classes that are platform independent.
    /// </summary>
    public static class EnvironmentFactoryPCL
    {
        #region Properties and fields

        /// <summary>
        /// Guards Create so it builds the platform independent services only once per process.
        /// </summary>
        private static bool _created = false;

        #endregion

        #region Static methods

        /// <summary>
        /// Creates instances of all UI classes that are platform independent.
        /// </summary>
        public static void Create()
        {
            // The flag is set before construction, so a failed construction is not retried by a
            // later call.
            if (_created) return;
            _created = true;

            try
            {
                GARDETOR.Global.UI.UserInput = new EnvironmentUserInput();
            }
            catch (Exception ex)
            {
                // Construction failures go to the default exception handler instead of propagating
                // to the caller of Create.
                GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(ex);
            }
        }

        #endregion
    }
}
