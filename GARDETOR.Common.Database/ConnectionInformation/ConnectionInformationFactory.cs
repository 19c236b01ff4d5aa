/*
 * Turns a requested database kind and its parameters into the matching IConnectionInformation
 * implementation. Each method forwards its arguments to a constructor and returns the new object,
 * so no validation happens here. The exception is the DSN variant, whose constructor itself opens
 * a connection to detect the database type from the driver name.
 */
using GARDETOR.Common.Database.DotNET;

namespace GARDETOR.Common.Database.ConnectionInformation
	{
	internal class ConnectionInformationFactory : IConnectionInformationFactory
		{
		#region Factory Methods
		public IConnectionInformation CreateMsSqlServer()
			{
			return new ConnectionInformationMsSqlServer();
			}


		public IConnectionInformation CreateMsSqlServer(string serverName, string dataBaseName, string userName, string password)
			{
			return new ConnectionInformationMsSqlServer(serverName, dataBaseName, userName, password);
			}


		public IConnectionInformation CreateMsSqlServer(string serverName, string dataBaseName)
			{
			return new ConnectionInformationMsSqlServer(serverName, dataBaseName);
			}


		public IConnectionInformation CreateAccessOdbc()
			{
			return new ConnectionInformationAccessOdbc();
			}


		public IConnectionInformation CreateAccessOdbc(string dataSource, string userName, string password)
			{
			return new ConnectionInformationAccessOdbc(dataSource, userName, password);
			}


		public IConnectionInformation CreateDSNOdbc(string dsn)
			{
			return new ConnectionInformationDSNOdbc(dsn);
			}


		/// <summary>
		/// ConnectionInformationSpatiaLite derives from the SQLite information and passes both
		/// arguments to the SQLite base constructors. It overrides only the reported workspace
		/// type.
		/// </summary>
		public IConnectionInformation CreateSpatiaLite(string dataSource)
			{
			return new ConnectionInformationSpatiaLite(dataSource);
			}


		public IConnectionInformation CreateSpatiaLite(string dataSource, string password)
			{
			return new ConnectionInformationSpatiaLite(dataSource, password);
			}


		public IConnectionInformation CreateSQLite(string dataSource)
			{
			return new ConnectionInformationSQLite(dataSource);
			}


		public IConnectionInformation CreateSQLite(string dataSource, string password)
			{
			return new ConnectionInformationSQLite(dataSource, password);
			}


		public IConnectionInformation CreateDotNET()
			{
			return new ConnectionInformationDotNET();
			}


		public IConnectionInformation CreateDotNET(string databaseName, object dataBaseDotNET)
			{
			// The object is cast with as, so anything that is not an ADataBaseDotNET, including
			// null, becomes a null database without an exception at this point.
			return new ConnectionInformationDotNET(dataBaseDotNET as ADataBaseDotNET);
			}
		#endregion
		}
	}
