/*
 * Measurements per basic geometry type: starts a measurement, lists the ones made and gives the
 * layer that holds them.
 */
using System.Collections;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.Media.Symbolization;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapMeasurementManager
    {
        // Methods

        IFeatureLayer GetMeasurementFeatureLayer (BasicGeometryType basicGeometryType);
        IList GetMeasurements (BasicGeometryType basicGeometryType);
        void StartMeasurement (BasicGeometryType basicGeometryType);
    }
}
