/*
 * Builds the leaf particles of a meta query: values, value lists, wildcards, columns and tables.
 * Columns and tables can come from plain names with aliases, from fully qualified parts, or in
 * bulk from name arrays. A table can also wrap a sub-statement under an alias.
 */
#region Using Directives

using GARDETOR.Common.Database.Schema;
using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleFactory
    {
        IParticleValue CreateValue(object value);
        IParticleValue CreateValue(IEnumerable valueParts);

        /// <summary>
        /// Takes the element type explicitly, because the values arrive as an untyped IEnumerable.
        /// </summary>
        IParticleValueList CreateValueList(IEnumerable values, System.Type type);

        IParticleValueWildcard CreateValueWildcard(MetaQueryDefinition.ValueWildcard valueWildcard);

        IParticleColumn CreateColumn(string columnName);

        IParticleColumn CreateColumn(string columnName, string columnAlias);

        IParticleColumn CreateColumn(string columnName, IParticleTable table);

        IParticleColumn CreateColumn(string columnName, IParticleTable table, string columnAlias);

        IParticleColumn CreateColumn(string columnName, string tableName, string namespaceName, string databaseName, string columnAlias, string tableAlias);

        IParticleColumn[] CreateColumn(string[] name);

        IParticleColumn[] CreateColumn(string[] name, string[] columnAlias);

        IParticleColumn CreateColumn(IColumnIdentifier columnIdentifier);

        IParticleTableName CreateTable(string name);

        /// <summary>
        /// Returns IParticleTableReference rather than IParticleTableName, because this table is a
        /// statement, not a named table.
        /// </summary>
        IParticleTableReference CreateTable(IStatement statementElement, string statementAlias);

        IParticleTableName CreateTable(string tableName, string tableAlias);

        IParticleTableName CreateTable(string databaseName, string namespaceName, string tableName, string tableAlias);

        IParticleTableName[] CreateTable(string[] name);

        IParticleTableName[] CreateTable(string[] name, string[] tableAlias);
    }
}
