/*
 * Holds the four parts of a table reference (database, namespace, table and alias) with values
 * fixed at construction. Equality and hashing ignore case under the current culture. Equals
 * accepts any IParticleTableName and compares all four parts. GetHashCode combines the same four
 * parts, so two names that Equals treats as equal also get the same hash.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticleTableName : IParticleTableName
	{
		private string _databaseName = "";
		private string _namespaceName = "";
		private string _tableName = "";
		private string _tableAlias = "";

		/// <summary>
		/// The table name is stored untrimmed and trimmed on each read instead. The other parts are
		/// trimmed here, and null becomes "".
		/// </summary>
		public ParticleTableName(string databaseName, string namespaceName, string tableName, string tableAlias)
		{
			// Unlike the other parts, this is assigned even when null, and a null here makes
			// TableName, Equals and GetHashCode throw on the Trim call.
			_tableName = tableName;

			if (databaseName != null)
				_databaseName = databaseName.Trim();

			if (namespaceName != null)
				_namespaceName = namespaceName.Trim();

			if (tableAlias != null)
				_tableAlias = tableAlias.Trim();
		}

		#region ITable

		public string DatabaseName
		{
			get { return _databaseName; }
		}

		#endregion

		#region ITable

		public string NamespaceName
		{
			get { return _namespaceName.Trim(); }
		}

		#endregion

		#region ITable

		public string TableName
		{
			get { return _tableName.Trim(); }
		}

		#endregion

		#region ITable

		public string TableAlias
		{
			get { return _tableAlias.Trim(); }
		}

		#endregion

		public override bool Equals(object obj)
		{
			// object.Equals here is reference equality, a shortcut before the part-by-part
			// comparison.
			if (base.Equals(obj))
				return true;

			// Any IParticleTableName implementation can match, not only this class.
			var castObj = obj as IParticleTableName;

			if (castObj == null)
				return false;

			// Comparison is case-insensitive under the current culture, and the alias is included.
			return (CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.DatabaseName, castObj.DatabaseName) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.NamespaceName, castObj.NamespaceName) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.TableAlias, castObj.TableAlias) &&
					CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.TableName, castObj.TableName));
		}

		public override int GetHashCode()
		{
			// The current culture's case-insensitive comparer keeps the hash consistent with
			// Equals, so "Orders" and "ORDERS" hash alike. The unchecked block lets the
			// multiply-by-397-and-xor steps wrap on overflow instead of throwing.
			var comparer = StringComparer.CurrentCultureIgnoreCase;
			unchecked
			{
				int hash = comparer.GetHashCode(this.DatabaseName);
				hash = (hash * 397) ^ comparer.GetHashCode(this.NamespaceName);
				hash = (hash * 397) ^ comparer.GetHashCode(this.TableAlias);
				hash = (hash * 397) ^ comparer.GetHashCode(this.TableName);
				return hash;
			}
		}
	}
}
