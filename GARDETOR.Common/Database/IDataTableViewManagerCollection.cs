/*
 * Read-only indexed list of IDataTableViewManager objects, with a count.
 */
using System.Collections;

namespace GARDETOR.Common.Database
{
    public interface IDataTableViewManagerCollection : IEnumerable
    {
        #region Properties

        int Count { get; }

        IDataTableViewManager this[int index] { get; }

        #endregion

    }
}
