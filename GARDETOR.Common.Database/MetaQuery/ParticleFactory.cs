/*
 * Builds the particles that queries are assembled from: values, value lists, wildcards, columns
 * and tables. Dotted names are split into qualifying parts, with the rightmost part always the
 * column or table name and missing leading parts left null. Value creation maps null to a
 * ParticalValueNull and otherwise records the runtime type of the value, or of the first
 * non-wildcard part in a sequence. The overloads chain into one another and end at the
 * ParticleColumn, ParticleTableName and ParticleTableReference constructors.
 */
using GARDETOR.Common.Database.Schema;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticleFactory : IParticleFactory
	{
		/// <summary>
		/// A single non-null value is wrapped in a one-element list and typed by its runtime type;
		/// for example, 42 gives parts [42] with type Int32.
		/// </summary>
		public IParticleValue CreateValue(object value)
		{
			if (value == null)
				return new ParticalValueNull();

			var valueParts = new List<Object>();

			valueParts.Add(value);

			return new ParticleValue(valueParts, value.GetType());
		}

		public IParticleValue CreateValue(IEnumerable valueParts)
		{
			if (valueParts == null)
				return new ParticalValueNull();

			// Wildcards sind generisch, deshalb wird hier der erste vorhandene Typ als Value Type genommen
			var type = (Type)null;

			// The first element that is not a wildcard fixes the type. For [wildcard, "abc", 5]
			// the type is String, and the later Int32 is not checked.
			foreach (var value in valueParts)
			{
				if ((value is IParticleValueWildcard) == false)
				{
					type = value.GetType();
					break;
				}
			}

			// An empty sequence also ends here, because no element sets the type.
			if (type == null)
				throw new Exception("ParticleValues dürfen nicht nur aus Wildcards bestehen.");

			return new ParticleValue(valueParts, type);
		}

		public IParticleValueList CreateValueList(IEnumerable values, Type type)
		{
			return new ParticleValueList(values, type);
		}

		public IParticleValueWildcard CreateValueWildcard(MetaQueryDefinition.ValueWildcard valueWildcard)
		{
			return new ParticleValueWildcard(valueWildcard);
		}



		///// Colums

		// Immer nur diese beiden Converter verwenden!
		public IParticleColumn CreateColumn(string columnName)
		{
			return this.CreateColumn(columnName, "");
		}

		public IParticleColumn CreateColumn(string columnName, string columnAlias)
		{
			// The name is trimmed as a whole and split on dots, and the parts fill from the right.
			// "db.ns.tbl.col" gives database db, namespace ns, table tbl and column col, while
			// "tbl.col" sets only table and column. No case sets a table alias.
			var nameParts = columnName.Trim().Split('.');

			switch (nameParts.Length)
			{
				case (1):
					return new ParticleColumn(null, null, null, null, nameParts[0], columnAlias);

				case (2):
					return new ParticleColumn(null, null, nameParts[0], null, nameParts[1], columnAlias);

				case (3):
					return new ParticleColumn(null, nameParts[0], nameParts[1], null, nameParts[2], columnAlias);

				case (4):
					return new ParticleColumn(nameParts[0], nameParts[1], nameParts[2], null, nameParts[3], columnAlias);

				// Five or more parts are rejected. An empty string splits into one empty part and
				// becomes a column named "".
				default:
					throw new Exception("Es sind mehr als 4 Punktseparierte Elemente im Spaltennamen vorhanden. Es gibt aber maximal 4 (Database-, Namespace-, Tabellen- und Spaltennamen");
			}
		}

		// Ab hier nichts mehr verwenden!!
		public IParticleColumn CreateColumn(string columnName, IParticleTable table)
		{
			return this.CreateColumn(columnName, table, "");
		}

		/// <summary>
		/// A null table falls back to dotted-name parsing; otherwise the column name must be
		/// undotted, because the table supplies the qualifiers. A table name contributes database,
		/// namespace, name and alias. A table reference contributes only its alias, which must be
		/// non-empty.
		/// </summary>
		public IParticleColumn CreateColumn(string columnName, IParticleTable table, string columnAlias)
		{
			if (table == null)
				return this.CreateColumn(columnName, columnAlias);

			if (columnName.Split('.').Length > 1)
				throw new Exception("Der Spaltennamen ist Punktsepariert, es ist aber eine Tabelle übergeben, die bereits Namespace und Tabellennameninformationen enthält.");

			var tableName = table as IParticleTableName;

			if (tableName != null)
				return this.CreateColumn(columnName, tableName.TableName, tableName.NamespaceName, tableName.DatabaseName, columnAlias, table.TableAlias);

			if (table is IParticleTableReference)
			{
				if (table.TableAlias == "") throw new NotSupportedException("TableAlias darf nicht '' sein, wenn es sich um IParticleTableReference handelt und diese Columns halten soll!");

				return this.CreateColumn(columnName, null, null, null, columnAlias, table.TableAlias);
			}

			throw new NotSupportedException("Invalid parameters for CreateColumn.");
		}

		/// <summary>
		/// The parameter order here (table, namespace, database) is the reverse of the
		/// ParticleColumn constructor's (database, namespace, table), so callers must follow this
		/// overload's order.
		/// </summary>
		public IParticleColumn CreateColumn(string columnName, string tableName, string namespaceName, string databaseName, string columnAlias, string tableAlias)
		{
			return new ParticleColumn(databaseName, namespaceName, tableName, tableAlias, columnName, columnAlias);
		}

		public IParticleColumn[] CreateColumn(string[] name)
		{
			var retVal = new IParticleColumn[name.Length];

			for (int i = 0; i < name.Length; i++)
				retVal[i] = this.CreateColumn(name[i]);

			return retVal;
		}

		/// <summary>
		/// Names and aliases are paired by index, so both arrays must have the same length.
		/// </summary>
		public IParticleColumn[] CreateColumn(string[] name, string[] columnAlias)
		{
			// Alias muss zu jedem Attribut passen
			if (name.Length != columnAlias.Length)
				throw new Exception("Array name und columnAlias haben ungleiche Länge!");

			var retVal = new IParticleColumn[name.Length];

			for (int i = 0; i < name.Length; i++)
				retVal[i] = this.CreateColumn(name[i], columnAlias[i]);

			return retVal;
		}

		public IParticleColumn CreateColumn(IColumnIdentifier columnIdentifier)
		{
			// Database and both aliases are passed as null, which ParticleColumn turns into empty
			// strings.
			return this.CreateColumn(columnIdentifier.ColumnName, columnIdentifier.TableName, columnIdentifier.NamespaceName, null, null, null);
		}




		///// Table

		public IParticleTableName CreateTable(string name)
		{
			return this.CreateTable(name, null);
		}

		public IParticleTableReference CreateTable(IStatement statementElement, string statementAlias)
		{
			return new ParticleTableReference(statementElement, statementAlias);
		}

		public IParticleTableName CreateTable(string tableName, string tableAlias)
		{
			// Uses the same right-to-left filling as columns, but with at most three parts:
			// "ns.tbl" gives namespace ns and table tbl, and the alias is passed through
			// unchanged.
			var nameParts = tableName.Trim().Split('.');

			switch (nameParts.Length)
			{
				case (1):
					return this.CreateTable(null, null, nameParts[0], tableAlias);

				case (2):
					return this.CreateTable(null, nameParts[0], nameParts[1], tableAlias);

				case (3):
					return this.CreateTable(nameParts[0], nameParts[1], nameParts[2], tableAlias);

				default:
					throw new Exception("Es sind mehr als 3 Punktseparierte Elemente im Tabellennamen vorhanden. Es gibt aber maximal 3 (Database-, Namespace-, Tabellennamen");
			}
		}

		/// <summary>
		/// Erstellt einen Tabellenparticle.
		/// </summary>
		/// <param name="databaseName">Datenbank in der die Tabelle liegt.</param>
		/// <param name="namespaceName">Namespace der Tabelle.</param>
		/// <param name="tableName">Name der Tabelle.</param>
		/// <param name="tableAlias">Alias für die Tabelle.</param>
		/// <returns>Gibt einen TableParticle Statement zurück.</returns>
		public IParticleTableName CreateTable(string databaseName, string namespaceName, string tableName, string tableAlias)
		{
			return new ParticleTableName(databaseName, namespaceName, tableName, tableAlias);
		}

		/// <summary>
		/// Erstellt mehrere Tabellen in einem.
		/// Array von Tabellenpartikeln
		/// Statement.CreateParticleTables...
		/// </summary>
		/// <param name="name">Array von Namen der Tabellen.</param>
		/// <returns>ParticleTable</returns>
		public IParticleTableName[] CreateTable(string[] name)
		{
			// Each entry goes through the single-name overload, so every dotted name is parsed on
			// its own.
			IParticleTableName[] retVal = new ParticleTableName[name.Length];

			for (int i = 0; i < name.Length; i++)
				retVal[i] = this.CreateTable(name[i]);

			return retVal;
		}


		///<summary>
		/// Array von Tabllenpartikeln mit alias.
		/// Statement.CreateParticleTableAlias
		/// </summary>
		/// <param name="name">Array von Namen der Tabellen.</param>
		/// <param name="tableAlias">Array von Aliasen der Tabellen.</param>
		/// <returns>ParticleTable</returns>
		public IParticleTableName[] CreateTable(string[] name, string[] tableAlias)
		{
			// Alias muss zu jeder Tabelle passen
			if (name.Length != tableAlias.Length)
				throw new Exception("Array name und tableAlias haben ungleiche Länge!");

			IParticleTableName[] retVal = new ParticleTableName[name.Length];

			for (int i = 0; i < name.Length; i++)
				retVal[i] = this.CreateTable(name[i], tableAlias[i]);

			return retVal;
		}

	}
}
