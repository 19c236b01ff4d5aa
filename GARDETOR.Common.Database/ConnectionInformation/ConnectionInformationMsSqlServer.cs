/*
 * Supplies SQL Server connection details, turning the server, database and optional login into a
 * SqlClient connection string whenever it is read. The four fields are set only by the
 * constructors, so every read of ConnectionString yields the same text for an instance. No live
 * connection object is held, and a memento can be created from the instance but never applied to
 * it.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.ConnectionInformation
	{
	/// <summary>
	/// SQL Server connection details. An empty user name selects Windows integrated security
	/// instead of SQL logins.
	/// </summary>
	internal class ConnectionInformationMsSqlServer : IConnectionInformation
		{
		#region Constructors
		public ConnectionInformationMsSqlServer()
			{}


		public ConnectionInformationMsSqlServer(string serverName, string dataBaseName, string userName, string password)
			{
			this.serverName = serverName;
			this.dataBaseName = dataBaseName;
			this.userName = userName;
			this.password = password;
			}


		/// <summary>
		/// With no login given, userName keeps its empty default, so this constructor always yields
		/// integrated security.
		/// </summary>
		public ConnectionInformationMsSqlServer(string serverName, string dataBaseName)
			{
			this.serverName = serverName;
			this.dataBaseName = dataBaseName;
			}
		#endregion


		#region Instance Data
		string serverName = "";
		string dataBaseName = "";
		string userName = "";
		string password = "";
		#endregion


		#region Members
		[IncludeInMemento]
		public ConnectionType ConnectionType
			{
			get { return ConnectionType.Native; }
			}


		[IncludeInMemento]
		public WorkspaceTypeDatabase WorkspaceTypeDatabase
			{
			get { return WorkspaceTypeDatabase.MsSqlServer; }
			}


		[IncludeInMemento]
		public string ProviderName
			{
			get { return "System.Data.SqlClient"; }
			}


		[IncludeInMemento]
		public string ConnectionString
			{
			get
				{
				// A SqlConnectionStringBuilder normalises the keywords, e.g. server "srv",
				// database "db" and user "" give "Data Source=srv;Initial Catalog=db;Integrated
				// Security=True".
				DbConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();

				connectionStringBuilder.Add("Server", serverName);
				connectionStringBuilder.Add("DataBase", dataBaseName);

				// Only the exact empty string switches to integrated security. A null user name
				// would take the SQL login path.
				if (userName != "")
					{
					connectionStringBuilder.Add("User ID", userName);
					connectionStringBuilder.Add("Password", password);
					}
				else
					{
					connectionStringBuilder.Add("Integrated Security", true);
					}

				return connectionStringBuilder.ConnectionString;
				}
			}


		[IncludeInMemento]
		public object ConnectionObject
			{
			// Callers get no connection object here and must open their own from ConnectionString.
			get { return null; }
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
		}
	}
