/*
 * Builds IConnectionInformation values, with one method group per database kind. Most groups pair
 * a parameterless overload with one that takes details such as server, database, user and
 * password. IConnectionInformation exposes only getters, so the caller cannot fill in the result
 * of a parameterless overload afterwards through that interface.
 */
namespace GARDETOR.Common.Database.ConnectionInformation
{
    public interface IConnectionInformationFactory
    {
        #region Microsoft SQL Server

        IConnectionInformation CreateMsSqlServer();

        IConnectionInformation CreateMsSqlServer(
                                                    string serverName,
                                                    string dataBaseName,
                                                    string userName,
                                                    string password);

        /// <summary>
        /// Takes no user name or password, unlike the four-argument overload.
        /// </summary>
        IConnectionInformation CreateMsSqlServer(string serverName, string dataBaseName);
        #endregion

        #region Microsoft Access

        IConnectionInformation CreateAccessOdbc();

        IConnectionInformation CreateAccessOdbc(string dataSource, string userName, string password);

        IConnectionInformation CreateDSNOdbc(string dsn);

        #endregion

        IConnectionInformation CreateSpatiaLite(string dataSource);
        IConnectionInformation CreateSpatiaLite(string dataSource, string password);

        IConnectionInformation CreateSQLite(string dataSource);
        IConnectionInformation CreateSQLite(string dataSource, string password);

        IConnectionInformation CreateDotNET();
        IConnectionInformation CreateDotNET(string databaseName, object connectionObject);
    }
}
