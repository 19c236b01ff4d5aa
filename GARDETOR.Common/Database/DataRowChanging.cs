/*
 * Handler for IDataRowSource.DataRowChanging, with cancelable event data.
 */
namespace GARDETOR.Common.Database
{
    public delegate void DataRowChanging(IDataRowSource dataRowSource, DataRowSourceRowCancelableEventArgs eventArgs);
}
