namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Base interface for the parameters of a geoprocess.
    /// </summary>
    public interface IGeoProcessParameterSet
    {
        /// <summary>
        /// Gets the geoprocess type the parameters are meant for.
        /// </summary>
        GeoProcessType GeoProcessType { get; }
    }
}
