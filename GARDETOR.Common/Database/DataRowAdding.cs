/*
 * Handler for IDataRowSource.DataRowAdding, whose event data is cancelable.
 */
namespace GARDETOR.Common.Database
{
    public delegate void DataRowAdding(IDataRowSource dataRowSource, DataRowSourceRowCancelableEventArgs eventArgs);
}
