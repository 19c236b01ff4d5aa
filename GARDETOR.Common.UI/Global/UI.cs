using GARDETOR.Common.UI;

namespace GARDETOR.Global
{
    /// <summary>
    /// Application wide reference to client environment information/interaction services.
    /// </summary>
    public static class UI
    {
        /// <summary>
        /// Provides data for UI layer.
        /// </summary>
        public static IEnvironmentData Data { get; set; }

        /// <summary>
        /// Provides information about client environment.
        /// </summary>
        public static IEnvironmentInformation Information { get; set; }

        /// <summary>
        /// Provides client environment display information.
        /// </summary>
        public static IEnvironmentInformationDisplay InformationDisplay { get; set; }

        /// <summary>
        /// Provides client environment input device services.
        /// </summary>
        public static IEnvironmentInputDevice InputDevice { get; set; }

        /// <summary>
        /// Provides client environment media services.
        /// </summary>
        public static IEnvironmentMedia Media { get; set; }

        /// <summary>
        /// Provides common user input services.
        /// </summary>
        public static IEnvironmentUserInput UserInput { get; set; }
    }
}
