namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// The values are distinct powers of two (1, 2, 4, 8), so each one occupies its own bit.
    /// </summary>
    public enum GeometryCreationMode
    {
        Unknown = 0, /**< Die Erstellungsart für Geometrien ist nicht bekannt */
        GNSS = 1, /**< GNSS Sensorsystem */
        Digitisation = 2, /**< Digitalisierung */
        Geoprocessing = 4, /**< Geoverarbeitung */
        Mixed = 8 /**< Gemischte Erstellungsarten */
    };
}
