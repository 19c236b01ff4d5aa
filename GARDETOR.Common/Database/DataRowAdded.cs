/*
 * Handler for IDataRowSource.DataRowAdded. Its event data is not cancelable.
 */
namespace GARDETOR.Common.Database
{
    public delegate void DataRowAdded(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs);
}
