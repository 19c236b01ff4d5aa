/*
 * Row event arguments that add a Cancel flag, false until a handler sets it.
 */
namespace GARDETOR.Common.Database
{
    public class DataRowSourceRowCancelableEventArgs : DataRowSourceRowEventArgs
    {
        public DataRowSourceRowCancelableEventArgs(IDataRow dataRow)
            : base(dataRow)
        {

        }

        public bool Cancel { get; set; }
    }
}
