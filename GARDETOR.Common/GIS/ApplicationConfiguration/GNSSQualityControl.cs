namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// The modes of the GNSS quality control.
    /// </summary>
    public enum GNSSQualityControl
    {
        /// <summary>
        /// Disabled is 0 and so is the default mode.
        /// </summary>
        Disabled = 0,
        Warning = 1,
        /// <summary>
        /// Positions that fail the quality checks are left out, not only reported.
        /// </summary>
        ExcludePositions = 2
    }
}
