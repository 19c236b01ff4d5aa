/*
 * Table schema for Access databases that only forwards its arguments to ATableSchema.
 * TableSchemaFactory creates it for WorkspaceTypeDatabase.Access.
 */
using System.Collections;
using System.Runtime.Serialization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    [DataContract]
    internal class TableSchemaAccess : ATableSchema, GARDETOR.Common.Core.Data.IMementoOriginator
    {
        #region Public Constructors

        public TableSchemaAccess(string namespaceName, string tableName, IEnumerable columnSchemas, IColumnSchema[] primaryKey, IBasicFrame basicFrame)
            : base(namespaceName, tableName, columnSchemas, primaryKey, basicFrame)
        {
        }

        #endregion Public Constructors
    }
}
