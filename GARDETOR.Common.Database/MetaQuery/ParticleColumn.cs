/*
 * Holds a qualified column reference made of database, namespace, table, table alias, column name
 * and column alias. The constructor trims each part and keeps an empty string for a null one,
 * except the column name, which is stored as given. Equality compares all six parts
 * case-insensitively under the current culture against any IParticleColumn, so columns differing
 * only in letter case are equal.
 */
using GARDETOR.Common.Core;
using System;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticleColumn : IParticleColumn
	{
		/// <summary>
		/// The empty-string defaults mean a part passed as null reads back as "" rather than null.
		/// </summary>
		private string _databaseName = "";
		private string _namespaceName = "";
		private string _tableName = "";
		private string _tableAlias = "";
		private string _columnName = "";
		private string _columnAlias = "";

		public ParticleColumn(string databaseName, string namespaceName, string tableName, string tableAlias, string columnName, string columnAlias)
		{
			// The column name is stored exactly as passed, without trimming or a null check, so a
			// null stays null.
			_columnName = columnName;

			if (databaseName != null)
				_databaseName = databaseName.Trim();

			if (namespaceName != null)
				_namespaceName = namespaceName.Trim();

			if (tableName != null)
				_tableName = tableName.Trim();

			if (tableAlias != null)
				_tableAlias = tableAlias.Trim();

			if (columnAlias != null)
				_columnAlias = columnAlias.Trim();
		}

		#region DatabaseName

		public string DatabaseName
		{
			get { return this._databaseName; }
		}

		#endregion

		#region NamespaceName

		public string NamespaceName
		{
			get { return _namespaceName; }
		}

		#endregion

		#region TableName

		public string TableName
		{
			get { return _tableName; }
		}

		#endregion

		#region TableAlias

		public string TableAlias
		{
			get { return _tableAlias; }
		}

		#endregion

		#region ColumnName

		public string ColumnName
		{
			get { return _columnName; }
		}

		#endregion

		#region AliasName

		public string AliasName
		{
			get { return _columnAlias; }
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IParticleColumn;

			if (castObj == null)
				return false;

			// The parts are compared in order: alias, column, database, namespace, table alias,
			// table. The first mismatch ends the comparison.
			return (CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.AliasName, castObj.AliasName) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.ColumnName, castObj.ColumnName) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.DatabaseName, castObj.DatabaseName) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.NamespaceName, castObj.NamespaceName) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.TableAlias, castObj.TableAlias) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.TableName, castObj.TableName));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
