/*
 * Creates table schemas for a database workspace type, choosing the concrete class by type, and
 * makes serializable copies of existing schemas. Every schema built by Create shares the factory's
 * basic frame. That frame is created on demand and updated with the frame given to the
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.DotNET;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    internal class TableSchemaFactory : ITableSchemaFactory
    {
        #region Private Fields

        private IBasicFrame _basicFrame;

        #endregion Private Fields

        #region Public Constructors

        public TableSchemaFactory(IBasicFrame basicFrame)
        {
            this.BasicFrame = basicFrame;
        }

        #endregion Public Constructors

        #region Public Properties

        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = GARDETOR.Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }

            // Copies the given frame into the current one through UpdateClass instead of replacing
            // it. The constructor therefore first causes a new frame to be created and then
            // updates it.
            set
            {
                this.BasicFrame.UpdateClass(value);
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Always produces a plain TableSchema, whatever the source's concrete type, and keeps the
        /// source's own frame rather than the factory's.
        /// </summary>
        public ITableSchema CreateSerializable(ITableSchema tableSchema)
        {
            return new TableSchema(tableSchema.NamespaceName, tableSchema.TableName, tableSchema.Columns, tableSchema.PrimaryKey, tableSchema.BasicFrame);
        }

        /// <summary>
        /// SQLite maps to plain TableSchema rather than TableSchemaSQLite, and DotNET maps to a
        /// DataTableDotNET returned as a table schema. Any value without a case falls through to
        /// NotSupportedException.
        /// </summary>
        public ITableSchema Create(WorkspaceTypeDatabase workspaceTypeDatabase, string namespaceName, string tableName, IEnumerable columnSchemas, IColumnSchema[] primaryKey)
        {
            switch (workspaceTypeDatabase)
            {
                case WorkspaceTypeDatabase.Access:
                    {
                        return new TableSchemaAccess(namespaceName, tableName, columnSchemas, primaryKey, this.BasicFrame);
                    }

                case WorkspaceTypeDatabase.MsSqlServer:
                    {
                        return new TableSchemaMsSqlServer(namespaceName, tableName, columnSchemas, primaryKey, this.BasicFrame);
                    }

                case WorkspaceTypeDatabase.SQLite:
                    {
                        return new TableSchema(namespaceName, tableName, columnSchemas, primaryKey, this.BasicFrame);
                    }

                case WorkspaceTypeDatabase.DotNET:
                    {
                        return new DataTableDotNET(this.BasicFrame, columnSchemas, primaryKey);
                    }
            }

            throw new NotSupportedException();
        }

        #endregion Public Methods
    }
}
