/*
 * States used when drawing edit geometry, numbered explicitly from 0 to 4.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public enum EditGeometryState
    {
        Active = 0,
        ActiveLight = 1,
        ActiveHeavy = 2,
        Inactive = 3,
        Focus = 4
    }
}
