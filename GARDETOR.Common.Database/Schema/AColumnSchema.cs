/*
 * An abstract column definition: name, alias, type, nullability, length and precision limits,
 * read-only and system flags, and per-column validation rules. It is serialized through
 * DataContract and dumped through MementoFactorySchema. Character length is kept only for text
 * types and precision only for numeric types; otherwise both stay at -1. The copy constructor
 * places an existing column into a table at an ordinal position and carries over its added
 * validation rules. Equality compares name and alias case-insensitively plus the other descriptive
 * fields, while the hash uses only name and type.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Security;
using GARDETOR.Common.Database.Data.Validation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GARDETOR.Common.Database.Schema
{
    [DataContract]
    public abstract class AColumnSchema : IColumnSchema, IColumnSchemaEdit, IMementoOriginator
    {
        #region Private Members
        /// <summary>
        /// -1 means not applicable. The constructor overwrites it only for string and Char columns.
        /// </summary>
        [DataMember]
        int _charMaxLength = -1;
        [DataMember]
        private string _columnAlias;
        [DataMember]
        private string _columnName;
        [DataMember]
        private string _description;
        [DataMember]
        bool _isNullable;
        [DataMember]
        Type _dataType;
        [DataMember]
        object _nullValue;
        /// <summary>
        /// Like _scalePrecision below, this stays -1 unless the data type is numeric.
        /// </summary>
        [DataMember]
        int _numericPrecision = -1;
        [DataMember]
        int _scalePrecision = -1;
        [DataMember]
        bool _isReadOnly;
        [DataMember]
        bool _isSystemColumn;

        /// <summary>
        /// Table, ordinal position and foreign-key source are set only by the copy constructor or
        /// by derived classes through these protected fields. The first constructor leaves them
        /// null, -1 and null.
        /// </summary>
        [DataMember]
        protected ITableSchema _tableSchema;
        [DataMember]
        protected int _ordinalPosition = -1;
        [DataMember]
        protected IColumnIdentifier _foreignKeySource;

        /// <summary>
        /// This is not a DataMember. The ColumnIdentifier getter rebuilds it lazily from
        /// _columnName and the table, so after deserialization it is recreated on first access.
        /// </summary>
        private IColumnIdentifier _columnIdentifier;
        /// <summary>
        /// Holds only explicitly added rules. The ValidationRuleColumnSchemaProperties rule is not
        /// stored here; the ValidationRules getter creates it fresh on every read.
        /// </summary>
        private IList<IValidationRule> _validationRules;
        protected IColumnSchemaValueSecurityAccess _valueSecurityAccess;
        #endregion

        /// <summary>
        /// dataType must not be null, because Equals is called on it immediately. A non-null
        /// columnValidationRules list is kept by reference, not copied.
        /// </summary>
        public AColumnSchema(string columnName, string columnAlias, Type dataType, string description, bool isNullable, object nullValue, int numericPrecision, int scalePrecision, bool isReadOnly, int charMaxLength, bool isSystemColumn, System.Collections.Generic.IList<IValidationRule> columnValidationRules)
        {
            this._columnName = columnName;
            this._columnAlias = columnAlias;
            this._description = description;
            this._isNullable = isNullable;
            this._dataType = dataType;
            this._validationRules = columnValidationRules;

            // Example: a string column given charMaxLength 50 keeps 50, while an int column given
            // 50 keeps -1.
            if (dataType.Equals(typeof(string)) || dataType.Equals(typeof(Char)))
            {
                this._charMaxLength = charMaxLength;
            }
            this._nullValue = nullValue;
            // For a type that IsTypeNumeric rejects, both precisions stay -1 whatever values were
            // passed.
            if (Global.Core.Reflection.ReflectionManager.IsTypeNumeric(dataType))
            {
                this._numericPrecision = numericPrecision;
                this._scalePrecision = scalePrecision;
            }

            this._isReadOnly = isReadOnly;
            this._isSystemColumn = isSystemColumn;
        }

        /// <summary>
        /// The descriptive values go through the first constructor, so the text/numeric filtering
        /// applies again. columnSchema must also implement IColumnSchemaEdit; otherwise the as-cast
        /// yields null and reading ValidationRules throws.
        /// </summary>
        public AColumnSchema(IColumnSchema columnSchema,
            ITableSchema tableSchema,
            int ordinalPosition,
            IColumnIdentifier foreignKeySource)
            : this(columnSchema.ColumnIdentifier.ColumnName, columnSchema.ColumnAlias, columnSchema.DataType, columnSchema.Description, columnSchema.IsNullable, columnSchema.NullValue, columnSchema.NumericPrecision, columnSchema.ScalePrecision, columnSchema.IsReadOnly, columnSchema.CharMaxLength, columnSchema.IsSystemColumn, CopyAddedRules((columnSchema as IColumnSchemaEdit).ValidationRules))
        {
            this._ordinalPosition = ordinalPosition;
            this._tableSchema = tableSchema;
            this._foreignKeySource = foreignKeySource;
            // If the source is an AColumnSchema without an access object, its getter creates a
            // default one first, and both columns then share that instance.
            this._valueSecurityAccess = columnSchema.ValueSecurityAccess;
        }

        /// <summary>
        /// The source's ValidationRules list always starts with a generated
        /// ValidationRuleColumnSchemaProperties bound to the source column. Dropping it keeps the
        /// copy from holding a rule tied to the old column, and the copy's own getter generates a
        /// new one. An explicitly added rule of that type is dropped too. A null input gives an
        /// empty list.
        /// </summary>
        private static IList<IValidationRule> CopyAddedRules(IList<IValidationRule> rules)
        {
            List<IValidationRule> list = new List<IValidationRule>();
            if (rules != null)
            {
                foreach (IValidationRule rule in rules)
                {
                    if (!(rule is ValidationRuleColumnSchemaProperties))
                    {
                        list.Add(rule);
                    }
                }
            }
            return list;
        }

        #region Object overwrites

        public override bool Equals(object obj)
        {
            // Objects that are not IColumnSchema become null here and compare unequal.
            return Equals(obj as IColumnSchema);
        }

        /// <summary>
        /// Value-based hash built from the column name and data type, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.ColumnIdentifier.ColumnName) ^ (this.DataType == null ? 0 : this.DataType.GetHashCode());
        }

        public override string ToString()
        {
            return "Column: " + this.ColumnIdentifier.ColumnName + ", AliasName: " + this.ColumnAlias + ", TableName: " + this.TableSchema.TableName + ", OrdinalPosition: " + this.OrdinalPosition
                + ", IsNullable: " + this.IsNullable + ", IsReadOnly: " + this.IsReadOnly + ", IsSystemColumn: " + this.IsSystemColumn + ", DataType: " + this.DataType + ", CharMaxLength: " + this.CharMaxLength + ", NumericPrecision: " + this.NumericPrecision + ", ScalePrecision: " + this.ScalePrecision + ", Description: " + this.Description;
        }
        #endregion

        #region API


        [IncludeInMemento]
        public string ColumnAlias
        {
            get
            {
                if (this._columnAlias == null)
                {
                    this._columnAlias = "";
                }
                // A null or whitespace-only alias is replaced by the column name and stored. For a
                // column "Id" with alias "  ", every read from then on returns "Id".
                if (this._columnAlias.Trim() == "")
                {
                    this._columnAlias = this._columnName;
                }
                return this._columnAlias;
            }
        }

        [IncludeInMemento]
        public IColumnIdentifier ColumnIdentifier
        {
            get
            {
                // Created on first access from the current TableSchema and cached. It is not
                // rebuilt if _tableSchema changes afterwards.
                if (this._columnIdentifier == null)
                {
                    this._columnIdentifier = Global.Database.Schema.ColumnIdentifierFactory.Create(this._columnName, this.TableSchema);
                }
                return this._columnIdentifier;
            }
        }

        [IncludeInMemento]
        public string Description
        {
            get
            {
                if (this._description == null)
                {
                    this._description = "";
                }
                return this._description;
            }
        }

        [IncludeInMemento]
        public int OrdinalPosition
        {
            get { return _ordinalPosition; }
        }

        [IncludeInMemento]
        public bool IsNullable
        {
            get { return _isNullable; }
        }

        [IncludeInMemento]
        public Type DataType
        {
            get { return _dataType; }
        }

        [IncludeInMemento]
        public int CharMaxLength
        {
            get { return _charMaxLength; }
        }

        [IncludeInMemento]
        public object NullValue
        {
            get { return _nullValue; }
        }

        [IncludeInMemento]
        public int NumericPrecision
        {
            get { return _numericPrecision; }
            // Values are silently ignored for non-numeric types, which keep -1. The ScalePrecision
            // setter behaves the same way.
            set
            {
                if (Global.Core.Reflection.ReflectionManager.IsTypeNumeric(DataType))
                {
                    this._numericPrecision = value;
                }
            }
        }

        [IncludeInMemento]
        public int ScalePrecision
        {
            get { return _scalePrecision; }
            set
            {
                if (Global.Core.Reflection.ReflectionManager.IsTypeNumeric(DataType))
                {
                    this._scalePrecision = value;
                }
            }
        }

        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public ITableSchema TableSchema
        {
            get { return _tableSchema; }
        }

        [IncludeInMemento]
        public IColumnIdentifier ForeignKeySource
        {
            get { return _foreignKeySource; }
        }

        [IncludeInMemento]
        public bool IsForeignKeyColumn
        {
            get { return this.ForeignKeySource != null; }
        }

        [IncludeInMemento]
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        [IncludeInMemento]
        public bool IsSystemColumn
        {
            get { return _isSystemColumn; }
        }
        #endregion

        #region Equality

        /// <summary>
        /// OrdinalPosition, table, foreign-key source, IsSystemColumn, NullValue and validation
        /// rules are not compared. The same column placed in two tables therefore counts as equal.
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
            // Both sides are read through Description, so a null description on an AColumnSchema
            // reads as empty. Unlike the name and alias checks, this comparison is ordinal and
            // case-sensitive.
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
        #endregion

        #region IMemento

        public virtual IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateColumnSchema(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Always throws NotSupportedException; state cannot be restored into an existing column.
        /// </summary>
        public virtual void SetMemento(IMemento memento)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IColumnSchemaEdit

        /// <summary>
        /// An added rule appears in ValidationRules after the generated properties rule. It also
        /// appears in ColumnConstraints if it implements IColumnConstraint.
        /// </summary>
        public void AddValidationRule(IValidationRule validationRule)
        {
            if(_validationRules == null)
            {
                _validationRules = new List<IValidationRule>();
            }
            this._validationRules.Add(validationRule);
        }

        /// <summary>
        /// Each read returns a new list: a fresh ValidationRuleColumnSchemaProperties for this
        /// column first, then the added rules in insertion order. With two added rules the list has
        /// three entries. Adding to the returned list does not change the column; use
        /// AddValidationRule instead.
        /// </summary>
        [IncludeInMemento((MementoSerializationLevel)30)]
        public IList<IValidationRule> ValidationRules
        {
            get
            {
                if (this._validationRules == null)
                {
                    this._validationRules = new List<IValidationRule>();
                }
                List<IValidationRule> list = new List<IValidationRule>();

                list.Add(new ValidationRuleColumnSchemaProperties(this));
                foreach (IValidationRule rule in this._validationRules)
                {
                    list.Add(rule);
                }
                return list;
            }
        }

        /// <summary>
        /// The column constraints are the added validation rules that are IColumnConstraint; a
        /// fresh list is returned.
        /// </summary>
        public System.Collections.IList ColumnConstraints
        {
            get
            {
                List<IColumnConstraint> list = new List<IColumnConstraint>();
                if (this._validationRules != null)
                {
                    foreach (IValidationRule rule in this._validationRules)
                    {
                        if (rule is IColumnConstraint columnConstraint)
                        {
                            list.Add(columnConstraint);
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Defaults lazily to an access object built with default(UserRole) for both arguments. The
        /// setter accepts null, in which case the next read creates a new default.
        /// </summary>
        public virtual IColumnSchemaValueSecurityAccess ValueSecurityAccess
        {
            get
            {
                if (this._valueSecurityAccess == null)
                {
                    this._valueSecurityAccess = new ColumnSchemaValueSecurityAccess(default(UserRole), default(UserRole));
                }
                return this._valueSecurityAccess;
            }
            set
            {
                this._valueSecurityAccess = value;
            }
        }
        #endregion
    }
}
