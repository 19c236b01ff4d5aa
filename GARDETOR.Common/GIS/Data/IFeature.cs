/*
 * Feature as a row with a settable geometry, read-only extent, owning feature table and settable
 * auxiliary data.
 */
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Data
{
    public interface IFeature : IRow, IDataRow
    {
        // Properties

        IFeatureAuxiliaryData AuxiliaryData
        {
            get;
            set;
        }
        IEnvelope Extent
        {
            get;
        }
        IFeatureTable FeatureTable
        {
            get;
        }
        IGeometry Geometry
        {
            get;
            set;
        }
    }
}
