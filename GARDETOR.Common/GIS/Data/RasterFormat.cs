namespace GARDETOR.Common.GIS.Data
{
    /// <summary>
    /// This enum class lists the available Raster formats.
    /// </summary>
    public enum RasterFormat
    {
        /// <summary>
        /// Members have no explicit values, so inserting or reordering them changes the numbers of
        /// the later entries.
        /// </summary>
        BMP,
        JPEG,
        MrSid,
        PNG,
        UNDEFINED
    }
}
