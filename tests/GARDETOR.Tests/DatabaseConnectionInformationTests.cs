/*
 * Checks the connection strings and descriptor fields the connection information factory builds
 * for SQLite, SpatiaLite, SQL Server and Access over ODBC.
 */
using System.IO;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Data;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Job: connection descriptors for each database engine.
    /// </summary>
    public class DatabaseConnectionInformationTests
    {
        [Fact]
        public void FactoryBuildsConnectionStringsPerEngine()
        {
            // The factory is reached through the global Database environment, which Ensure creates
            // after Core.
            DatabaseEnvironment.Ensure();
            var factory = GARDETOR.Global.Database.ConnectionInformation.ConnectionInformationFactory;
            // No file is made at this path; the test only compares the path as it appears in the
            // connection string.
            string path = Path.Combine(Path.GetTempPath(), "t.db");

            IConnectionInformation sqlite = factory.CreateSQLite(path);
            // With a path of /tmp/t.db the expected string is "Data Source=/tmp/t.db;Version=3".
            Assert.Equal("Data Source=" + path + ";Version=3", sqlite.ConnectionString);
            Assert.Equal("System.Data.SQLite", sqlite.ProviderName);
            Assert.Equal(WorkspaceTypeDatabase.SQLite, sqlite.WorkspaceTypeDatabase);
            // SQLite goes through its own provider, so the type is Native, while the Access
            // descriptor below is ODBC.
            Assert.Equal(ConnectionType.Native, sqlite.ConnectionType);

            Assert.Equal(WorkspaceTypeDatabase.SpatiaLite, factory.CreateSpatiaLite(path).WorkspaceTypeDatabase);

            IConnectionInformation msSql = factory.CreateMsSqlServer("srv", "db");
            // Server and database land in Data Source and Initial Catalog, with integrated
            // security and no user or password.
            Assert.Equal("Data Source=srv;Initial Catalog=db;Integrated Security=True", msSql.ConnectionString);
            Assert.Equal(WorkspaceTypeDatabase.MsSqlServer, msSql.WorkspaceTypeDatabase);

            IConnectionInformation access = factory.CreateAccessOdbc("/x.mdb", "u", "p");
            // The three arguments land in Dbq, Uid and Pwd in that order.
            Assert.Equal("Driver={Microsoft Access Driver (*.mdb, *.accdb)};Dbq=/x.mdb;Uid=u;Pwd=p", access.ConnectionString);
            Assert.Equal(WorkspaceTypeDatabase.Access, access.WorkspaceTypeDatabase);
            Assert.Equal(ConnectionType.ODBC, access.ConnectionType);
        }
    }
}
