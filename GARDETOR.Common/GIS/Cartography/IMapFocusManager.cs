namespace GARDETOR.Common.GIS.Cartography
{
    /// <summary>
    /// Keeps the focus of a map view.
    /// </summary>
    public interface IMapFocusManager
    {
    }
}
