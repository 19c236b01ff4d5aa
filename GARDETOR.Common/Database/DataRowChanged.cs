/*
 * Handler for IDataRowSource.DataRowChanged. Its event data is not cancelable.
 */
namespace GARDETOR.Common.Database
{
    public delegate void DataRowChanged(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs);
}
