/*
 * Database kinds. Undefined is 0, and the other members count up from 1 in declared order.
 */
namespace GARDETOR.Common.Database.Data
{
    public enum WorkspaceTypeDatabase
    {
        Undefined = 0,

        MsSqlServer,
        Access,
        SqlCeServer,
        DotNET,

        SQLite,
        SpatiaLite,

        ArcGIS
    }
}
