/*
 * Keeps an ordered, editable set of column schemas for one table. Each schema is stored in a
 * dictionary keyed by its column identifier, and a separate list holds the identifiers in ordinal
 * order. Every added or inserted schema, and every schema rebuilt after an insert or delete, is
 * produced by the abstract CreateColumnSchema, which builds the stored copy for a given ordinal
 * position. After an insert or delete, the entries behind the change are rebuilt so that their
 * ordinal matches their new index. Integer indexing and enumeration go through the order list,
 * while lookup by identifier goes straight to the dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    [DataContract]
    public abstract class AColumnSchemaCollection : IColumnSchemaCollection, IColumnSchemaCollectionEdit, IMementoOriginator
    {
        /// <summary>
        /// Holds the enumerable exactly as it was passed to the constructor, including null; the
        /// stored columns are the copies made by CreateColumnSchema, not these objects.
        /// </summary>
        protected IEnumerable _columnSchemasFromConstuctor;


        /// <summary>
        /// The dictionary and columnKeyOrder must always hold the same identifiers; the dictionary
        /// gives lookup by identifier and the list gives position.
        /// </summary>
        [DataMember]
        private Dictionary<IColumnIdentifier, IColumnSchema> columnSchemes = new Dictionary<IColumnIdentifier, IColumnSchema>();

        [DataMember]
        private List<IColumnIdentifier> columnKeyOrder = new List<IColumnIdentifier>();

        [DataMember]
        private ITableSchema _tableSchema;


        /// <summary>
        /// This field is not a DataMember, and DataContractSerializer does not run field
        /// initializers, so after deserialization it can be null; both accessors below recreate it
        /// on demand.
        /// </summary>
        private IList<IValidationRuleRow> _validationRules = new List<IValidationRuleRow>();


        /// <summary>
        /// A null columnSchemas gives an empty collection. Each element is cast to IColumnSchema by
        /// the foreach, so an element of another type throws InvalidCastException. A duplicate
        /// identifier throws from Dictionary.Add.
        /// </summary>
        public AColumnSchemaCollection(IEnumerable columnSchemas, 
            ITableSchema tableSchema)
        {
            _tableSchema = tableSchema;
            _columnSchemasFromConstuctor = columnSchemas;
            if (columnSchemas != null)
            {
                foreach (IColumnSchema columnSchema in columnSchemas)
                {
                    AddColumnSimple(columnSchema);
                }
            }
        }

        /// <summary>
        /// Appends at the end, with an ordinal equal to the current count, so the third column gets
        /// 2. The dictionary is updated first, so a duplicate identifier throws before the order
        /// list changes.
        /// </summary>
        private void AddColumnSimple(IColumnSchema columnSchema)
        {
            IColumnSchema newColumnSchema = CreateColumnSchema(columnSchema, columnKeyOrder.Count, null);
            columnSchemes.Add(newColumnSchema.ColumnIdentifier, newColumnSchema);
            columnKeyOrder.Add(newColumnSchema.ColumnIdentifier);
        }

        /// <summary>
        /// Subclasses build the stored schema here from the given source, ordinal and foreign key
        /// source; the returned object's ColumnIdentifier becomes its key.
        /// </summary>
        protected abstract IColumnSchema CreateColumnSchema(IColumnSchema columnSchema, int ordinalPosition, IColumnIdentifier foreignKeySource);

        public virtual void AddColumn(IColumnSchema columnSchema)
        {
            AddColumnSimple(columnSchema);
        }

        /// <summary>
        /// Worked example with columns A, B, C. Deleting B gives index 1; after removal the count
        /// is 2, and 1 != 2, so C is rebuilt at ordinal 1. Deleting C gives index 2, which equals
        /// the new count, so nothing is rebuilt. For an absent identifier, IndexOf returns -1 and
        /// Math.Max turns it into 0, so nothing is removed but every column is rebuilt unless the
        /// collection is empty.
        /// </summary>
        public virtual void DeleteColumn(IColumnIdentifier column)
        {
            int newStartIndex = Math.Max(columnKeyOrder.IndexOf(column), 0);
            columnSchemes.Remove(column);
            columnKeyOrder.Remove(column);
            if (newStartIndex != columnKeyOrder.Count)
            {
                RebuildColumns(newStartIndex);
            }
        }

        /// <summary>
        /// ordinalPosition must lie in 0..Count for List.Insert. Example: with A and B present,
        /// inserting X at 0 gives a start index of 1 and a count of 3, so A is rebuilt at 1 and B
        /// at 2. The new schema always gets a null foreign key source.
        /// </summary>
        public virtual void InsertColumn(IColumnSchema columnSchema, int ordinalPosition)
        {
            IColumnSchema newColumnSchema = CreateColumnSchema(columnSchema, ordinalPosition, null);
            columnSchemes.Add(newColumnSchema.ColumnIdentifier, newColumnSchema);
            columnKeyOrder.Insert(ordinalPosition, newColumnSchema.ColumnIdentifier);
            int newStartIndex = ordinalPosition + 1;
            if (newStartIndex != columnKeyOrder.Count)
            {
                RebuildColumns(newStartIndex);
            }
        }

        /// <summary>
        /// Changes only the order list; stored schemas are not recreated here, so indexing and
        /// enumeration see the new order while each schema keeps the ordinal it was built with.
        /// </summary>
        public virtual void MoveColumn(IColumnSchema columnSchema, int ordinalPosition)
        {
            columnKeyOrder.Remove(columnSchema.ColumnIdentifier);
            columnKeyOrder.Insert(ordinalPosition, columnSchema.ColumnIdentifier);
        }



        public void AddValidationRule(IValidationRuleRow validationRuleRow)
        {
            if (_validationRules == null)
            {
                _validationRules = new List<IValidationRuleRow>();
            }
            _validationRules.Add(validationRuleRow);
        }

        /// <summary>
        /// Returns a fresh copy on every call, so changes to the returned list do not reach the
        /// stored rules; add rules through AddValidationRule.
        /// </summary>
        public IList ValidationRules
        {
            get 
            {
                if (_validationRules == null)
                {
                    _validationRules = new List<IValidationRuleRow>();
                }
                return new List<IValidationRuleRow>(_validationRules);
            }
        }

        /// <summary>
        /// The position is resolved through columnKeyOrder and then the dictionary, so an
        /// out-of-range index throws ArgumentOutOfRangeException.
        /// </summary>
        public IColumnSchema this[int columnIndex]
        {
            get
            {
                return columnSchemes[columnKeyOrder[columnIndex]];
            }
        }

        public IColumnSchema this[IColumnIdentifier column]
        {
            get
            {
                return columnSchemes[column];
            }
        }

        [IncludeInMemento]
        public int Count
        {
            get
            {
                return columnSchemes.Count;
            }
        }

        /// <summary>
        /// The attribute keeps the owning table out of mementos so that table and columns do not
        /// refer to each other in a snapshot.
        /// </summary>
        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public ITableSchema TableSchema
        {
            get
            {
                return _tableSchema;
            }
        }

        public bool Contains(IColumnIdentifier column)
        {
            return columnSchemes.ContainsKey(column);
        }

        /// <summary>
        /// Compares by position. The counts must match, and each pair at the same index must be
        /// Equal, so the same columns in a different order are not equal.
        /// </summary>
        public bool Equals(IColumnSchemaCollection columnSchemaCollection)
        {
            if (columnSchemaCollection == null)
            {
                return false;
            }
            if (this.Count != columnSchemaCollection.Count)
            {
                return false;
            }
            for (int i = 0; i < this.Count; i++)
            {
                if (!this[i].Equals(columnSchemaCollection[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// base.Equals is reference equality and serves as a shortcut. Otherwise obj is cast, and a
        /// non-collection becomes null and returns false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (base.Equals(obj))
            {
                return true;
            }
            return this.Equals(obj as IColumnSchemaCollection);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public int IndexOf(IColumnIdentifier column)
        {
            return columnKeyOrder.IndexOf(column);
        }

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new ColumnSchemaEnumerator(this);
        }

        /// <summary>
        /// Recreates every schema from startIndex to the end with its current index as ordinal,
        /// keeping its existing ForeignKeySource, and replaces the dictionary entry in place; the
        /// order list is not touched.
        /// </summary>
        private void RebuildColumns(int startIndex)
        {
            for (int i = startIndex; i < columnKeyOrder.Count; i++)
            {
                IColumnIdentifier columnIdentifier = columnKeyOrder[i];
                IColumnSchema newColumnSchema = this.CreateColumnSchema(columnSchemes[columnIdentifier], i, columnSchemes[columnIdentifier].ForeignKeySource);
                columnSchemes[columnIdentifier] = newColumnSchema;
            }
        }

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateColumnSchemaCollection(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            throw new NotSupportedException();
        }



        /// <summary>
        /// Walks columnKeyOrder live and looks up each schema in the dictionary, so changing the
        /// order list during enumeration makes the list enumerator throw InvalidOperationException.
        /// </summary>
        private class ColumnSchemaEnumerator : IEnumerator<IColumnSchema>
        {
            AColumnSchemaCollection _columnSchemaCollection;
            IEnumerator<IColumnIdentifier> _columnKeyEnumerator;

            public ColumnSchemaEnumerator(AColumnSchemaCollection columnSchemaCollection)
            {
                _columnSchemaCollection = columnSchemaCollection;
                _columnKeyEnumerator = _columnSchemaCollection.columnKeyOrder.GetEnumerator();
            }

            public IColumnSchema Current
            {
                get
                {
                    return _columnSchemaCollection.columnSchemes[_columnKeyEnumerator.Current];
                }
            }

            public void Dispose()
            {
                // NOP
            }

            object IEnumerator.Current
            {
                get 
                {
                    return this.Current;
                }
            }

            public bool MoveNext()
            {
                return _columnKeyEnumerator.MoveNext();
            }

            public void Reset()
            {
                _columnKeyEnumerator.Reset();
            }
        }
    }
}
