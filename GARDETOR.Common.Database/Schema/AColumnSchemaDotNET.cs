/*
 * Makes a System.Data DataColumn act as an IColumnSchema. Name, type, nullability, read-only state
 * and max length live in the base DataColumn properties. Alias, description, precision, scale and
 * the system-column flag are stored in ExtendedProperties under fixed keys, which lets a plain
 * DataColumn carrying those keys be turned into a schema column. The column identifier and foreign
 * key source are worked out once, from the owning table as it is on first read. Equality compares
 * the schema fields one by one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    public abstract class AColumnSchemaDotNET : DataColumn, IColumnSchema
    {
        /// <summary>
        /// Only subclasses fill this list; the ColumnConstraints property hands out copies of it.
        /// </summary>
        protected List<IColumnConstraint> _columnConstraints = new List<IColumnConstraint>();
        private IColumnIdentifier _columnIdentifier;
        /// <summary>
        /// Separates "not looked up yet" from "looked up and nothing found", since null is a valid
        /// cached result for _foreignKeySource.
        /// </summary>
        private bool _foreignKeySourceChecked;
        private IColumnIdentifier _foreignKeySource;
        private IColumnSchemaValueSecurityAccess _valueSecurityAccess;

        /// <summary>
        /// dataType must not be null, because its Equals call runs first. charMaxLength is applied
        /// only to string columns; for other types it is dropped, and CharMaxLength reports
        /// DataColumn's default of -1.
        /// </summary>
        public AColumnSchemaDotNET(
            string columnName,
            string aliasName,
            Type dataType,
            string description,
            bool isNullable,
            int numericPrecision,
            int scalePrecision,
            bool isReadOnly,
            int charMaxLength,
            bool isSystemColumn)
        {
            if (dataType.Equals(typeof(string)))
            {
                this.MaxLength = charMaxLength;
            }

            this.ColumnName = columnName;
            this.ColumnAlias = aliasName;
            // Assigned through base because the DataType property declared here hides the base one
            // and has only a getter.
            base.DataType = dataType;
            this.Description = description;
            this.AllowDBNull = isNullable;
            this.NumericPrecision = numericPrecision;
            this.ReadOnly = isReadOnly;
            this.ScalePrecision = scalePrecision;
            this.IsSystemColumn = isSystemColumn;
        }

        public AColumnSchemaDotNET(IColumnSchema columnSchema)
            : this(
                columnSchema.ColumnIdentifier.ColumnName,
                columnSchema.ColumnAlias,
                columnSchema.DataType,
                columnSchema.Description,
                columnSchema.IsNullable,
                columnSchema.NumericPrecision,
                columnSchema.ScalePrecision,
                columnSchema.IsReadOnly,
                columnSchema.CharMaxLength,
                columnSchema.IsSystemColumn)
        {
        }

        /// <summary>
        /// Reads back the extended properties that a schema column writes, so alias, description,
        /// precision, scale and system flag survive a round trip. Missing keys fall back to null,
        /// null, -1, -1, MaxLength and false. A value stored under one of these keys with another
        /// type makes its unboxing cast throw InvalidCastException.
        /// </summary>
        public AColumnSchemaDotNET(DataColumn dataColumn)
            : this(
                dataColumn.ColumnName,
                dataColumn.ExtendedProperties.ContainsKey("AliasName") ? dataColumn.ExtendedProperties["AliasName"] as string : null,
                dataColumn.DataType,
                dataColumn.ExtendedProperties.ContainsKey("Description") ? dataColumn.ExtendedProperties["Description"] as string : null,
                dataColumn.AllowDBNull,
                dataColumn.ExtendedProperties.ContainsKey("NumericPrecision") ? (int)dataColumn.ExtendedProperties["NumericPrecision"] : -1,
                dataColumn.ExtendedProperties.ContainsKey("ScalePrecision") ? (int)dataColumn.ExtendedProperties["ScalePrecision"] : -1,
                dataColumn.ReadOnly,
                dataColumn.ExtendedProperties.ContainsKey("CharMaxLength") ? (int)dataColumn.ExtendedProperties["CharMaxLength"] : dataColumn.MaxLength,
                dataColumn.ExtendedProperties.ContainsKey("IsSystemColumn") ? (bool)dataColumn.ExtendedProperties["IsSystemColumn"] : false)
        {
        }

        #region IColumnSchema Members

        /// <summary>
        /// Never returns null or blank: a missing, null or whitespace alias falls back to
        /// ColumnName. Example: alias "  " on column "Name" yields "Name".
        /// </summary>
        [IncludeInMemento]
        public string ColumnAlias
        {
            get
            {
                string aliasName = "";
                if (this.ExtendedProperties.ContainsKey("AliasName"))
                {
                    aliasName = this.ExtendedProperties["AliasName"] as string;
                    if (aliasName == null)
                    {
                        aliasName = "";
                    }
                }

                if (aliasName.Trim() == "")
                {
                    aliasName = this.ColumnName;
                }

                return aliasName;
            }

            protected set
            {
                this.ExtendedProperties["AliasName"] = value;
            }
        }

        /// <summary>
        /// Returns a new list on each read, so changes to the returned list do not reach the
        /// column.
        /// </summary>
        [IncludeInMemento]
        public System.Collections.IList ColumnConstraints
        {
            get
            {
                return new List<IColumnConstraint>(_columnConstraints);
            }
        }

        /// <summary>
        /// Cached on first read. It is built from whatever TableSchema is at that moment and is not
        /// refreshed if the column later joins a different table.
        /// </summary>
        [IncludeInMemento]
        public IColumnIdentifier ColumnIdentifier
        {
            get
            {
                if (_columnIdentifier == null)
                {
                    _columnIdentifier = GARDETOR.Global.Database.Schema.ColumnIdentifierFactory.Create(this.ColumnName, this.TableSchema);
                }

                return _columnIdentifier;
            }
        }

        /// <summary>
        /// Same fallback rule as ColumnAlias: a missing, null or blank description yields
        /// ColumnName.
        /// </summary>
        [IncludeInMemento]
        public string Description
        {
            get
            {
                string description = "";
                if (this.ExtendedProperties.ContainsKey("Description"))
                {
                    description = this.ExtendedProperties["Description"] as string;
                    if (description == null)
                    {
                        description = "";
                    }
                }

                if (description.Trim() == "")
                {
                    description = this.ColumnName;
                }

                return description;
            }

            protected set
            {
                this.ExtendedProperties["Description"] = value;
            }
        }

        [IncludeInMemento]
        public int OrdinalPosition
        {
            get
            {
                return base.Ordinal;
            }
        }

        /// <summary>
        /// Looked up once from a dictionary keyed by column identifier, which the owning table may
        /// keep in its ExtendedProperties. The result, including null, is cached, so later changes
        /// to that dictionary or to the column's table are not seen.
        /// </summary>
        [IncludeInMemento]
        public IColumnIdentifier ForeignKeySource
        {
            get
            {
                if (_foreignKeySourceChecked)
                {
                    return _foreignKeySource;
                }

                _foreignKeySourceChecked = true;
                
                var thisTable = this.Table;
                if (thisTable != null)
                {
                    if (thisTable.ExtendedProperties.ContainsKey("ForeignKeySourceDictionary"))
                    {

                        var foreignKeySourceDictionary = thisTable.ExtendedProperties["ForeignKeySourceDictionary"] as Dictionary<IColumnIdentifier, IColumnIdentifier>;
                        // Matching relies on the identifier's equality and hash, so the
                        // dictionary's keys must compare equal to identifiers built by the global
                        // ColumnIdentifierFactory.
                        if (foreignKeySourceDictionary.ContainsKey(this.ColumnIdentifier))
                        {
                            _foreignKeySource = foreignKeySourceDictionary[this.ColumnIdentifier];
                        }
                    }
                }

                return _foreignKeySource;
            }
        }

        [IncludeInMemento]
        public bool IsForeignKeyColumn
        {
            get
            {
                return ForeignKeySource != null;
            }
        }

        [IncludeInMemento]
        public bool IsNullable
        {
            get
            {
                return this.AllowDBNull;
            }
        }

        [IncludeInMemento]
        public int CharMaxLength
        {
            get
            {
                return this.MaxLength;
            }
        }

        /// <summary>
        /// A missing value is represented as DBNull.Value, as in System.Data, not as null.
        /// </summary>
        [IncludeInMemento]
        public object NullValue
        {
            get
            {
                return DBNull.Value;
            }
        }

        [IncludeInMemento]
        public int NumericPrecision
        {
            get
            {
                // -1 means that no precision was recorded; the same holds for ScalePrecision.
                if (this.ExtendedProperties.ContainsKey("NumericPrecision"))
                {
                    return (int)this.ExtendedProperties["NumericPrecision"];
                }

                return -1;
            }

            protected set
            {
                this.ExtendedProperties["NumericPrecision"] = value;
            }
        }

        [IncludeInMemento]
        public int ScalePrecision
        {
            get
            {
                if (this.ExtendedProperties.ContainsKey("ScalePrecision"))
                {
                    return (int)this.ExtendedProperties["ScalePrecision"];
                }

                return -1;
            }

            set
            {
                this.ExtendedProperties["ScalePrecision"] = value;
            }
        }

        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public ITableSchema TableSchema
        {
            get
            {
                return this.Table as ITableSchema;
            }
        }

        /// <summary>
        /// Hides DataColumn.DataType with a getter only. Code holding this type cannot change the
        /// column type, but a reference typed as DataColumn still can.
        /// </summary>
        [IncludeInMemento]
        public new System.Type DataType
        {
            get
            {
                return base.DataType;
            }
        }

        #endregion IColumnSchema Members

        #region Base Class Overrides

        public override bool Equals(object obj)
        {
            // Anything that is not an IColumnSchema, including null, compares unequal.
            return this.Equals(obj as IColumnSchema);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Base Class Overrides

        #region IColumnSchemaReadOnly Members

        /// <summary>
        /// Name and alias are compared ignoring case in the current culture, but the description
        /// with ordinal ==. The system flag, ordinal position, constraints and table are ignored.
        /// Example: "ID" and "id" with the same explicit description are equal. Without
        /// descriptions, both fall back to their names, "ID" differs from "id", and the columns are
        /// unequal.
        /// </summary>
        public bool Equals(IColumnSchema columnSchema)
        {
            if (columnSchema == null)
            {
                return false;
            }

            if (!this.ColumnIdentifier.ColumnName.Equals(columnSchema.ColumnIdentifier.ColumnName, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            if (!this.ColumnAlias.Equals(columnSchema.ColumnAlias, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            if (this.IsNullable != columnSchema.IsNullable)
            {
                return false;
            }

            if (this.DataType != columnSchema.DataType)
            {
                return false;
            }

            if (this.CharMaxLength != columnSchema.CharMaxLength)
            {
                return false;
            }

            if (this.NumericPrecision != columnSchema.NumericPrecision)
            {
                return false;
            }

            if (this.ScalePrecision != columnSchema.ScalePrecision)
            {
                return false;
            }

            if (this.Description != columnSchema.Description)
            {
                return false;
            }

            if (this.IsReadOnly != columnSchema.IsReadOnly)
            {
                return false;
            }

            return true;
        }

        public bool IsReadOnly
        {
            get
            {
                return this.ReadOnly;
            }
        }

        public bool IsSystemColumn
        {
            get
            {
                // False when the key has never been set.
                return this.ExtendedProperties.ContainsKey("IsSystemColumn") && (bool)this.ExtendedProperties["IsSystemColumn"];
            }

            protected set
            {
                this.ExtendedProperties["IsSystemColumn"] = value;
            }
        }

        public IColumnSchemaValueSecurityAccess ValueSecurityAccess
        {
            get
            {
                // Created on first read with UserRole.None for both roles; assigning null makes
                // the next read create this default again.
                if (_valueSecurityAccess == null)
                {
                    _valueSecurityAccess = new ColumnSchemaValueSecurityAccess(Common.Core.Security.UserRole.None, Common.Core.Security.UserRole.None);
                }

                return _valueSecurityAccess;
            }

            set
            {
                _valueSecurityAccess = value;
            }
        }
        #endregion IColumnSchemaReadOnly Members

        #region IMementorator Members
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateColumnSchema(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            throw new System.NotSupportedException();
        }
        #endregion IMementorator Members
    }
}
