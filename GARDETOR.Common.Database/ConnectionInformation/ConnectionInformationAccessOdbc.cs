/*
 * Describes an ODBC connection to an Access database file. It reports a fixed connection type,
 * workspace type and provider name, and builds its connection string from the file path and
 * credentials given at construction. The IncludeInMemento properties feed CreateMemento, and
 * SetMemento is not supported.
 */
using System;
using System.Data.Odbc;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.ConnectionInformation
	{
	internal class ConnectionInformationAccessOdbc : IConnectionInformation
		{
		#region Constructors
		public ConnectionInformationAccessOdbc()
			{}


		public ConnectionInformationAccessOdbc(string dataSource, string userName, string password)
			{
			this.dataSource = dataSource;
			this.userName = userName;
			this.password = password;
			}
		#endregion


		#region Instance Members
		/// <summary>
		/// These start as empty strings, so after the parameterless constructor ConnectionString
		/// receives empty values rather than null.
		/// </summary>
		string dataSource = "";
		string userName = "";
		string password = "";
		#endregion


		#region Members
		[IncludeInMemento]
		public ConnectionType ConnectionType
			{
			get { return ConnectionType.ODBC; }
			}


		[IncludeInMemento]
		public WorkspaceTypeDatabase WorkspaceTypeDatabase
			{ 
			get { return WorkspaceTypeDatabase.Access; }
			}


		[IncludeInMemento]
		public string ProviderName
			{
			get { return "System.Data.Odbc"; }
			}


		[IncludeInMemento]
		public string ConnectionString
			{
			// The string is rebuilt on every read, so it always matches the current field values.
			// The Driver entry names the Access ODBC driver for both .mdb and .accdb files.
			get
				{
				var connectionStringBuilder = new OdbcConnectionStringBuilder();

				connectionStringBuilder.Add("Dbq", dataSource);
				connectionStringBuilder.Add("Driver", "Microsoft Access Driver (*.mdb, *.accdb)");
				connectionStringBuilder.Add("Uid", userName);
				connectionStringBuilder.Add("Pwd", password);

				return connectionStringBuilder.ConnectionString;
				}
			}


		[IncludeInMemento]
		public object ConnectionObject
			{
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
