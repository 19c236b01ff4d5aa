using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void GNSSManagerMeasurementFinished(IPoint gnssPosition);
}
