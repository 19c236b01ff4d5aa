/*
 * Acts as a static registry of the database services the program uses, each a settable property
 * that is null until assigned. ADatabaseManagementSystem, for example, reads Adapter to reach
 * DatabaseAdapterFactory.
 */
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Adapter;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Global
{
    public static class Database
    {
        public static IEnvironmentAdapter Adapter { get; set; }
        public static IEnvironmentData Data { get; set; }
        public static IDataTableFactory DataTableFactory { get; set; }
        public static IDataTableViewManagerFactory DataTableViewManagerFactory { get; set; }
        public static IEnvironmentConnectionInformation ConnectionInformation { get; set; }
        public static IEnvironmentMetaQuery MetaQuery { get; set; }
        public static IEnvironmentSchema Schema { get; set; }
    }
}
