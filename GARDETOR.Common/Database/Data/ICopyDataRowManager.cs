/*
 * Copies column values from a source IDataRow to a destination row, and exposes TransferingValue
 * so handlers can observe the copy.
 */
namespace GARDETOR.Common.Database.Data
{
    public interface ICopyDataRowManager
    {
        #region Events

        event CopyDataRowManagerTransferingValue TransferingValue;

        #endregion Events

        #region Methods

        void TransferColumnValues(IDataRow dataRowSource, IDataRow dataRowDestination);

        #endregion Methods
    }
}
