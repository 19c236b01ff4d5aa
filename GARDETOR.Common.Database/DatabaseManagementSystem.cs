using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;
using System.Collections.Generic;

namespace GARDETOR.Common.Database
{
   /// <summary> A default implementation of the IDatabaseManagementSystem. </summary>
   public class DatabaseManagementSystem : ADatabaseManagementSystem
   {
      /// <summary> This fields stores the database in a dictionary, using the database name as the key. </summary>
      private Dictionary<string, IDatabase> _databases = new Dictionary<string, IDatabase>();

      /// <summary> This field stores the names of the databases to be able to return the correct order. </summary>
      private List<string> _databaseNames = new List<string>();

      /// <summary>
      /// Initializes a new instance of the <see cref="DatabaseManagementSystem" /> class. 
      /// </summary>
      /// <param name="basicFrame">The basic frame.</param>
      /// <param name="connectionInformation">The connections to be opened initially.</param>
      public DatabaseManagementSystem(IBasicFrame basicFrame, IList<IConnectionInformation> connectionInformation)
         : base(basicFrame)
      {
         // A null list starts the registry empty.
         if (connectionInformation != null)
         {
            foreach (IConnectionInformation tmpConnectionInformation in connectionInformation)
            {
               AddDatabase(tmpConnectionInformation);
            }
         }
      }

      /// <summary>
      /// Adds the database using the connection information to open the database.
      /// </summary>
      /// <param name="connectionInformation">The connection information.</param>
      /// <returns>The newly created database objectcreated</returns>
      private IDatabase AddDatabase(IConnectionInformation connectionInformation)
      {
         // The database is opened first, because its name is the key. The list keeps the original
         // case for ordering, while the dictionary key is lower case so lookups ignore case.
         IDatabase database = GetDatabase(connectionInformation);
         string name = database.Name;
         _databaseNames.Add(name);
         // A name equal to one already registered, ignoring case, makes Dictionary.Add throw
         // ArgumentException.
         _databases.Add(name.ToLower(), database);
         return database;
      }

      /// <summary>
      /// Gets the database names open by this instance.
      /// </summary>
      public override IEnumerable<string> DatabaseNames
      {
         get { return _databaseNames; }
      }


      /// <summary>
      /// Creates a database with the given connection information.
      /// </summary>
      public override IDatabase CreateDatabase(IConnectionInformation connectionInformation)
      {
         // Only SQL Server and SQLite are handled. Any other type throws NotImplementedException
         // before anything is opened.
         switch (connectionInformation.WorkspaceTypeDatabase)
         {
            case WorkspaceTypeDatabase.MsSqlServer:
               {
                  return AddDatabase(connectionInformation);
               }
            case WorkspaceTypeDatabase.SQLite:
               {
                  IDatabase database = AddDatabase(connectionInformation);

                  IRawQueryDictonary rawQueryContainer = new RawQueryDictonary();
                  // Runs SpatiaLite's InitSpatialMetaData on the new SQLite database. The database
                  // is already registered if this query throws.
                  rawQueryContainer[WorkspaceTypeDatabase.SQLite] = "SELECT InitSpatialMetaData(1);";
                  IStatement metaQuery = GARDETOR.Global.Database.MetaQuery.StatementFactory.RawQuery(rawQueryContainer);

                  database.Execute(metaQuery);

                  return database;
               }
            default:
               {
                  throw new System.NotImplementedException();
               }
         }
      }

      /// <summary>
      /// Gets a database by the given name.
      /// </summary>
      /// <param name="databaseName">The name of the database.</param>
      public override IDatabase GetDatabase(string databaseName)
      {
         // Lookup is lower-cased. An unknown name throws KeyNotFoundException.
         return _databases[databaseName.ToLower()];
      }

      /// <summary>
      /// Gets the schema of a database by the given name.
      /// </summary>
      /// <param name="databaseName">The name of the database.</param>
      public override IDatabaseSchema GetDatabaseSchema(string databaseName)
      {
         // The database object itself serves as its schema.
         return GetDatabase(databaseName);
      }
   }
}
