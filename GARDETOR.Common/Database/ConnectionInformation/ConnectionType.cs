/*
 * How a connection is made. Undefined has value 0, so it is the default.
 */
namespace GARDETOR.Common.Database.ConnectionInformation
{
    public enum ConnectionType
    {
        Undefined,

        ODBC,
        OLEDB,
        Native
    }
}
