/*
 * Reads a geometry with its auxiliary data from a feature, and writes one back into a feature.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryAuxiliaryDataSerializer
    {
        IGeometry Deserialize(IFeature feature);
        void Serialize(IGeometry geometry, IFeature feature);
    }
}
