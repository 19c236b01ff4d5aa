/*
 * Builds a small SQLite file with System.Data.SQLite directly, then drives the project's database
 * management system and adapter factory against it; in these builds they throw
 * AuthorizationException, and reading the file directly afterwards shows the data is as written.
 * Each test gets its own temporary file, which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.ConnectionInformation;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Jobs: open a SQLite database and read/write a table, read its schema, create a spatial
    /// SQLite database. The test makes the file with System.Data.SQLite (through the dllmap to
    /// the system libsqlite3); the project's path stops at the authorization gate.
    /// </summary>
    public class DatabaseSQLiteTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh GUID name and tests
        /// never share a file.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "gardetor-" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            // Pooled connections can keep the file open; clearing the pools first lets File.Delete
            // remove it.
            SQLiteConnection.ClearAllPools();
            // File.Delete does not throw when the file was never created, as in the NotImplemented
            // test.
            File.Delete(_path);
        }

        private void CreatePersonDatabase()
        {
            // Person 1 is aged 30, which the first test reads back; the view keeps only rows with
            // Age of 18 or more.
            Execute("CREATE TABLE City(Id INTEGER PRIMARY KEY, Name TEXT);" +
                    "CREATE TABLE Person(Id INTEGER PRIMARY KEY, Name TEXT, Age INT, CityId INT REFERENCES City(Id));" +
                    "CREATE VIEW Adults AS SELECT * FROM Person WHERE Age >= 18;" +
                    "INSERT INTO City VALUES (1, 'Berlin');" +
                    "INSERT INTO Person VALUES (1, 'Anna', 30, 1), (2, 'Bert', 12, 1), (3, 'Cleo', 45, NULL);");
        }

        /// <summary>
        /// Each call opens its own connection, which creates the file if it is missing, and returns
        /// the first column of the first row, or null when the statements return no rows.
        /// </summary>
        private object Execute(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + _path))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
        }

        private IConnectionInformation ConnectionInformation()
        {
            return GARDETOR.Global.Database.ConnectionInformation.ConnectionInformationFactory.CreateSQLite(_path);
        }

        [Fact]
        public void OpeningTheDatabaseStopsAtTheGate()
        {
            DatabaseEnvironment.Ensure();
            CreatePersonDatabase();

            Assert.Throws<AuthorizationException>(() =>
                new DatabaseManagementSystem(GARDETOR.Global.Core.BasicFrameDefault, new List<IConnectionInformation> { ConnectionInformation() }));
            // SQLite integers come back as Int64, hence the conversion and the 30L.
            Assert.Equal(30L, Convert.ToInt64(Execute("SELECT Age FROM Person WHERE Id = 1")));
        }

        [Fact]
        public void ReadingTheSchemaStopsAtTheGate()
        {
            DatabaseEnvironment.Ensure();
            CreatePersonDatabase();

            Assert.Throws<AuthorizationException>(() =>
                GARDETOR.Global.Database.Adapter.DatabaseAdapterFactory.Create(GARDETOR.Global.Core.BasicFrameDefault, ConnectionInformation()));
        }

        [Fact]
        public void CreatingASpatialDatabaseStopsAtTheGate()
        {
            DatabaseEnvironment.Ensure();
            // Only creates the empty file, so CreateDatabase below meets a file that exists.
            Execute("SELECT 1");
            // A null list of descriptors is accepted by the constructor; only CreateDatabase
            // throws.
            var databaseManagementSystem = new DatabaseManagementSystem(GARDETOR.Global.Core.BasicFrameDefault, null);

            Assert.Throws<AuthorizationException>(() => databaseManagementSystem.CreateDatabase(ConnectionInformation()));
            // The refused call leaves no database registered.
            Assert.Empty(databaseManagementSystem.DatabaseNames);
            // COUNT returns 0 as a long: no spatial_ref_sys table was written to the file.
            Assert.Equal(0L, Execute("SELECT COUNT(*) FROM sqlite_master WHERE name = 'spatial_ref_sys'"));
        }

        [Fact]
        public void CreatingADatabaseOfAnotherTypeIsNotImplemented()
        {
            DatabaseEnvironment.Ensure();
            var databaseManagementSystem = new DatabaseManagementSystem(GARDETOR.Global.Core.BasicFrameDefault, null);
            // A SpatiaLite descriptor at the same path, where the other tests use a SQLite one.
            IConnectionInformation spatiaLite = GARDETOR.Global.Database.ConnectionInformation.ConnectionInformationFactory.CreateSpatiaLite(_path);

            // For this workspace type the call ends in NotImplementedException, not
            // AuthorizationException.
            Assert.Throws<NotImplementedException>(() => databaseManagementSystem.CreateDatabase(spatiaLite));
        }
    }
}
