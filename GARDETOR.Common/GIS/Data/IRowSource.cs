/*
 * Offers a source's rows twice: through Rows and through a separate RowsReadOnly collection.
 */
namespace GARDETOR.Common.GIS.Data
{
    public interface IRowSource : GARDETOR.Common.Database.IDataRowSource
    {
        IRowCollection Rows { get; }
        IRowCollection RowsReadOnly { get; }
    }
}
