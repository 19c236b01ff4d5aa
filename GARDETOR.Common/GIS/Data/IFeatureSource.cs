/*
 * Row source whose Rows and RowsReadOnly are redeclared as feature collections, with selection by
 * envelope.
 */
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Data
{
    public interface IFeatureSource : IRowSource, IDataRowSource
    {
        // Properties

        new IFeatureCollection Rows
        {
            get;
        }
        new IFeatureCollection RowsReadOnly
        {
            get;
        }


        // Methods

        ISelectionSet Find (IEnvelope envelope);
    }
}
