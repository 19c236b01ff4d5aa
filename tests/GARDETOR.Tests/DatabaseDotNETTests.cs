/*
 * Exercises the System.Data-backed tables of the Database library. Each test first makes sure the
 * global database environment exists, then builds a fresh two-row Person table keyed on Id and
 * wraps or copies it through the global DataTableFactory. The tests follow rows through copying
 * and converting back, deleting with other edits pending, views, templates and selection sets, and
 * record which parts stop at the authorization gate: the database's table list and the row copy
 * manager.
 */
using System;
using System.Linq;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.DotNET;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Jobs: in-memory tables over System.Data, and the selection set and row copy that work on
    /// them.
    /// </summary>
    public class DatabaseDotNETTests
    {
        /// <summary>
        /// A new table for every call keeps tests from sharing rows; the Id primary key is what
        /// lets Rows.Find(1) return Anna.
        /// </summary>
        private static System.Data.DataTable CreatePersonTable()
        {
            var table = new System.Data.DataTable("Person");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.PrimaryKey = new[] { table.Columns["Id"] };
            table.Rows.Add(1, "Anna");
            table.Rows.Add(2, "Bert");
            return table;
        }

        [Fact]
        public void InMemoryTableTakesRowsAndConvertsBack()
        {
            DatabaseEnvironment.Ensure();
            var factory = GARDETOR.Global.Database.DataTableFactory;
            IDataTable wrapped = factory.Create(CreatePersonTable(), GARDETOR.Global.Core.BasicFrameDefault);

            // The second table is built from the wrapped table's columns and key and filled by
            // CreateRow(row, null) in source order, so Anna ends up at index 0 and Bert at index
            // 1.
            IDataTable table = factory.CreateMicrosoftCompatibleDataTable(wrapped.Columns, wrapped.PrimaryKey, GARDETOR.Global.Core.BasicFrameDefault);
            foreach (IDataRow row in wrapped.Rows)
            {
                table.CreateRow(row, null);
            }

            Assert.Equal(2, table.Rows.Count);
            // Columns[1] is Name; the row indexer takes a column identifier, not a name or an
            // index.
            Assert.Equal("Bert", table.Rows[1][table.Columns[1].ColumnIdentifier]);
            Assert.Equal("Id", table.PrimaryKey.Single().ColumnIdentifier.ColumnName);

            var converted = (System.Data.DataTable)factory.ConvertToMicrosoftDataTable(table);
            // The compatible table already is a System.Data.DataTable, so conversion returns the
            // same instance rather than a copy.
            Assert.Same(table, converted);
            Assert.Equal("Id", converted.PrimaryKey.Single().ColumnName);
            Assert.Equal("Anna", converted.Rows.Find(1)["Name"]);
        }

        [Fact]
        public void DeletingARowKeepsThePendingChangesOfTheOtherRows()
        {
            DatabaseEnvironment.Ensure();
            IDataTable table = GARDETOR.Global.Database.DataTableFactory.CreateMicrosoftCompatibleDataTable(CreatePersonTable(), GARDETOR.Global.Core.BasicFrameDefault);
            IDataRow anna = table.Rows[0];
            IDataRow bert = table.Rows[1];
            ((System.Data.DataTable)table).AcceptChanges();

            // Rows are accepted first, so both start Unchanged; then Bert is edited and Anna is
            // deleted and accepted.
            bert[table.Columns[1].ColumnIdentifier] = "Berta";
            anna.Delete();
            anna.AcceptChanges();

            // Only Anna is gone, and Bert stays Modified, so accepting one row must not accept the
            // whole table.
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal(System.Data.DataRowState.Modified, ((System.Data.DataRow)bert).RowState);
        }

        [Fact]
        public void ViewOfATableShowsItsColumns()
        {
            DatabaseEnvironment.Ensure();
            IDataTable table = GARDETOR.Global.Database.DataTableFactory.CreateMicrosoftCompatibleDataTable(CreatePersonTable(), GARDETOR.Global.Core.BasicFrameDefault);

            // The view, named "People", shows both columns and both rows of the table.
            IDataTableViewManager manager = GARDETOR.Global.Database.DataTableViewManagerFactory.Create(table, "People");

            Assert.Equal(2, manager.DataTableView.Columns.Count);
            Assert.Equal(2, manager.DataTableView.Rows.Count);
        }

        [Fact]
        public void RowFromATemplateTakesItsKey()
        {
            DatabaseEnvironment.Ensure();
            IDataTable table = GARDETOR.Global.Database.DataTableFactory.CreateMicrosoftCompatibleDataTable(CreatePersonTable(), GARDETOR.Global.Core.BasicFrameDefault);
            // Each column identifier maps to a value with a null domain: Id to 3 and Name to
            // "Cleo"; key 3 does not clash with 1 or 2.
            var values = table.Columns.Cast<GARDETOR.Common.Database.Schema.IColumnSchema>().ToDictionary(c => c.ColumnIdentifier, c => Tuple.Create<object, GARDETOR.Common.Database.Data.Domain.IColumnDomain>(c.ColumnIdentifier.ColumnName == "Id" ? (object)3 : "Cleo", null));
            var template = new GARDETOR.Common.Database.DataRowTemplate("default", "", table, values);

            IDataRow row = table.CreateRow(template);

            Assert.Equal(3, table.Rows.Count);
            Assert.Equal("Cleo", row[table.Columns[1].ColumnIdentifier]);
        }

        [Fact]
        public void InMemoryDatabaseTablesStopAtTheGate()
        {
            DatabaseEnvironment.Ensure();
            IDataTable table = GARDETOR.Global.Database.DataTableFactory.CreateMicrosoftCompatibleDataTable(CreatePersonTable(), GARDETOR.Global.Core.BasicFrameDefault);
            var database = new DataBaseDotNET(GARDETOR.Global.Core.BasicFrameDefault, "db", new[] { table });

            Assert.Equal("db", database.Name);
            // The constructor keeps the name, but Tables is null behind the gate.
            Assert.Null(database.Tables);
        }

        [Fact]
        public void SelectionSetKeepsRowsOfItsTable()
        {
            DatabaseEnvironment.Ensure();
            IDataTable table = GARDETOR.Global.Database.DataTableFactory.CreateMicrosoftCompatibleDataTable(CreatePersonTable(), GARDETOR.Global.Core.BasicFrameDefault);
            IDataTable otherTable = GARDETOR.Global.Database.DataTableFactory.CreateMicrosoftCompatibleDataTable(CreatePersonTable(), GARDETOR.Global.Core.BasicFrameDefault);
            var selection = new SelectionSet(table);

            // Adding Rows[0], Rows[1] and Rows[0] again, then removing Rows[1], leaves a count of
            // 2, so the repeated add is counted as its own entry.
            selection.Add(table.Rows[0]);
            selection.Add(table.Rows[1]);
            selection.Add(table.Rows[0]);
            selection.Remove(table.Rows[1]);

            Assert.Equal(2, selection.Count);
            Assert.True(selection.Contains(table.Rows[0]));
            Assert.False(selection.Contains(table.Rows[1]));
            // A row from another table is refused even though its contents are the same, so rows
            // belong to the set by table, not by value.
            Assert.Throws<ArgumentException>(() => selection.Add(otherTable.Rows[0]));
        }

        [Fact]
        public void RowCopyManagerStopsAtTheGate()
        {
            DatabaseEnvironment.Ensure();

            // Just reading the property throws AuthorizationException.
            Assert.Throws<AuthorizationException>(() => GARDETOR.Global.Database.Data.CopyDataRowManager);
        }
    }
}
