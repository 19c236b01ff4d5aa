/*
 * Handler for IDataRowSource.DataRowDeleting, with cancelable event data for the row.
 */
namespace GARDETOR.Common.Database
{
    public delegate void DataRowDeleting(
                                            IDataRowSource dataRowSource,
                                            DataRowSourceRowCancelableEventArgs eventArgs);
}
