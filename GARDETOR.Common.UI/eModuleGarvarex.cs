namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Modules of the Garvarex host application, in which the main frame opens a screen.
    /// </summary>
    public enum eModuleGarvarex
    {
        /// <summary>
        /// The Bravavel module (every screen but eFenetre.eModuleTelvetix).
        /// </summary>
        Bravavel,

        /// <summary>
        /// The Telvetix module.
        /// </summary>
        Telvetix
    }
}
