/*
 * Handler for IDataRowSource.DataRowDeleted. Its event data is not cancelable.
 */
namespace GARDETOR.Common.Database
{
    public delegate void DataRowDeleted(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs);
}
