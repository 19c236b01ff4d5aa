using System;
using System.Data.Common;
using System.Data.Odbc;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.ConnectionInformation
	{
	/// <summary>
	/// Use this class to connect via a System or File DSN that was created by Windows.
	/// </summary>
	internal class ConnectionInformationDSNOdbc : IConnectionInformation
		{
		#region Constructors
		public ConnectionInformationDSNOdbc(string dsn)
			{
			_dsn = dsn;

			// Opens the DSN once at construction to detect the database type. Any failure leaves
			// the type at the enum's default value.
			TryToGetDatabaseLanguageFromDSN();
			}
		#endregion


		#region Members
		[IncludeInMemento]
		public object ConnectionObject
			{
			get { return null; } // Return null makes sense here...a connection to a DSN will ALWAYS open a new database/connection.
			}


		[IncludeInMemento]
		public string ConnectionString
			{
			get
				{
				// Built lazily and cached, because the constructor needs it before any caller
				// does.
				if (_connectionString == null)
					{
					var connectionStringBuilder = new OdbcConnectionStringBuilder();

					connectionStringBuilder.Add("DSN", _dsn);

					_connectionString = connectionStringBuilder.ConnectionString;
					}

				return _connectionString;
				}
			}


		[IncludeInMemento]
		public ConnectionType ConnectionType
			{
			get { return ConnectionType.ODBC; }
			}


		[IncludeInMemento]
		public WorkspaceTypeDatabase WorkspaceTypeDatabase
			{
			get { return _workspaceTypeDatabase; }
			}


		[IncludeInMemento]
		public string ProviderName
			{
			get { return "System.Data.Odbc"; }
			}
		#endregion


		#region Members of IMementoOriginator
		public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			{
			return MementoFactoryConnectionInformation.CreateConnectionInformation(this, metaInformationLookUpTable);
			}


		public void SetMemento(IMemento memento)
			{
			throw new NotSupportedException();
			}
		#endregion


		#region Instance Data
		private string _dsn;
		private string _connectionString;
		private WorkspaceTypeDatabase _workspaceTypeDatabase;
		#endregion


		#region Utilities
		/// <summary>
		/// This was tested using the MS SQL Server ODBC Driver (SQLNCLI10) and the MS Access ODBC Driver (ODBCJT32 and ACEODBC)
		/// to verify that information was being retrieved correctly.
		/// </summary>
		private void TryToGetDatabaseLanguageFromDSN()
			{
			OdbcConnection conn = null;

			try
				{
				conn = new OdbcConnection(ConnectionString);

				conn.Open();

				var driver = conn.Driver.ToLower(); // ODBC drivers can have any 'string' after (or before) the driver text cited below

				// The prefixes are matched case-insensitively against the driver file name, e.g.
				// "sqlncli10.dll" or "msodbcsql17.dll". An unknown driver keeps the default type.
				if (driver.StartsWith("sqlncli") || driver.StartsWith("sqlsrv") || driver.StartsWith("msodbcsql"))
					{
					_workspaceTypeDatabase = WorkspaceTypeDatabase.MsSqlServer;
					}
				else if (driver.StartsWith("odbcjt") || driver.StartsWith("aceodbc")) // One is for 32-bit Access and other is for 64-bit
					{
					_workspaceTypeDatabase = WorkspaceTypeDatabase.Access;
					}
				else if (driver.StartsWith("sqlite")) // There are multiple versions of SQLite drivers such as: sqlite3odbc_w64.dll and sqlite3odbc.dll for 64-bit and 32-bit systems respectively.
					{
					_workspaceTypeDatabase = WorkspaceTypeDatabase.SQLite;
					}
				}
			catch
				{
				// Empty intentionally
				}
			finally
				{
				try
					{
					// conn is null if construction of the connection threw. The inner catch
					// absorbs that and any close error.
					conn.Close();
					}
				catch
					{
					// Empty intentionally
					}
				}
			}
		#endregion
		}
	}
