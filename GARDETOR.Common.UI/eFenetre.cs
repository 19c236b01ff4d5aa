namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Ids of the host application's screens: MediatorFenetre keeps one screen factory per id and the
    /// host's main frame switches between them.
    /// </summary>
    public enum eFenetre
    {
        /// <summary>
        /// The Telvetix module's screen; MediatorFenetre.GetModuleGarvarex maps it to eModuleGarvarex.Telvetix.
        /// </summary>
        eModuleTelvetix
    }
}
