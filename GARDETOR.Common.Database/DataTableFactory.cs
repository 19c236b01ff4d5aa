/*
 * Bridges the library's IDataTable abstraction and System.Data.DataTable. Tables that already are
 * a DataTable, or wrap one, are unwrapped; any other table is copied row by row into a new
 * DataTableDotNET. New tables are built either around a given DataTable or from column schemas.
 * EnvironmentFactory.Create installs an instance as the global data table factory.
 */
using System.Collections.Generic;
using System.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.DotNET;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    internal class DataTableFactory : IDataTableFactory
    {
        #region Public Methods

        /// <summary>
        /// Tries the cheapest route first. An ADataTableDotNET is returned unchanged, and a
        /// DataTableDotNETWrapper yields the DataTable it holds. A copy is built only when neither
        /// case applies.
        /// </summary>
        public object ConvertToMicrosoftDataTable(IDataTable dataTable)
        {
            var dataTableDotNET = dataTable as ADataTableDotNET;
            if (dataTableDotNET != null)
            {
                return dataTableDotNET;
            }

            var dataTableDotNETWrapper = dataTable as DataTableDotNETWrapper;
            if (dataTableDotNETWrapper != null)
            {
                return dataTableDotNETWrapper._wrappedDataTable;
            }

            // The copy takes the frame, columns and primary key from the source, so the loop below
            // only has to transfer rows.
            IDataTable dataTableWrapper = new DataTableDotNET(
                dataTable.BasicFrame,
                dataTable.Columns,
                dataTable.PrimaryKey);

            foreach (IDataRow dataRow in dataTable.RowsReadOnly)
            {
                dataTableWrapper.CreateRow(dataRow, null);
            }

            return dataTableWrapper as DataTable;
        }

        public IDataTable Create(object microsoftDataTable, IBasicFrame basicFrame)
        {
            // The argument is cast with as, so a value that is not a DataTable reaches the wrapper
            // as null.
            return new DataTableDotNETWrapper(basicFrame, microsoftDataTable as DataTable);
        }

        public IDataTable CreateMicrosoftCompatibleDataTable(object microsoftDataTable, IBasicFrame basicFrame)
        {
            return new DataTableDotNET(basicFrame, microsoftDataTable as DataTable);
        }

        public IDataTable CreateMicrosoftCompatibleDataTable(System.Collections.IEnumerable columnSchemas, IColumnSchema[] primaryKey, IBasicFrame basicFrame)
        {
            return new DataTableDotNET(basicFrame, columnSchemas, primaryKey);
        }

        #endregion Public Methods
    }
}
