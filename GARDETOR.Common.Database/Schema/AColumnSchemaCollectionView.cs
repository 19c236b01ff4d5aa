/*
 * Presents a chosen subset of columns drawn from one or more base collections as a single
 * collection belonging to a given table. The constructor resolves each requested identifier
 * against the base collections in list order and wraps the first match in a view bound to the
 * table. After that, the set of columns is fixed, and every lookup reads the resulting dictionary
 * and key list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Schema
{
    public abstract class AColumnSchemaCollectionView : 
        IColumnSchemaCollectionView, IMementoOriginator
    {
        private List<IColumnSchemaCollection> _baseColumnSchemaCollections;
        private ITableSchema _tableSchema;

        private Dictionary<IColumnIdentifier, IColumnSchemaView> _columnSchemas;
        private List<IColumnIdentifier> _keys;

        /// <summary>
        /// For each requested identifier, the first base collection that contains it wins and later
        /// ones are not searched. Identifiers found in none of them are skipped silently, so Count
        /// can be smaller than columns.Count. A repeated identifier in columns throws from
        /// Dictionary.Add.
        /// </summary>
        public AColumnSchemaCollectionView(List<IColumnSchemaCollection> baseColumnSchemaCollections, List<IColumnIdentifier> columns, ITableSchema tableSchema)
        {
            _baseColumnSchemaCollections = baseColumnSchemaCollections;
            _tableSchema = tableSchema;

            _columnSchemas = new Dictionary<IColumnIdentifier, IColumnSchemaView>();

            foreach (IColumnIdentifier columnId in columns)
            {
                foreach (IColumnSchemaCollection columnSchemaCollection in _baseColumnSchemaCollections)
                {
                    if (columnSchemaCollection.Contains(columnId))
                    {
                        _columnSchemas.Add(columnId, new ColumnSchemaView(columnSchemaCollection[columnId], tableSchema));
                        break;
                    }
                }
            }

            // The key list is taken once from the dictionary keys and backs the integer indexer,
            // IndexOf and Contains.
            _keys = new List<IColumnIdentifier>(_columnSchemas.Keys);
        }

        /// <summary>
        /// Returns a copy, so callers cannot change which base collections the view was built from.
        /// </summary>
        public IList BaseColumnCollections
        {
            get 
            {
                return new List<IColumnSchemaCollection>(_baseColumnSchemaCollections);
            }
        }

        public IColumnSchema this[int columnIndex]
        {
            get 
            { 
                return _columnSchemas[_keys[columnIndex]];
            }
        }

        public IColumnSchema this[IColumnIdentifier column]
        {
            get
            {
                return _columnSchemas[column];
            }
        }

        public int Count
        {
            get
            {
                
                return _columnSchemas.Keys.Count;
            }
        }

        public ITableSchema TableSchema
        {
            get 
            {
                return _tableSchema;
            }
        }

        public bool Contains(IColumnIdentifier column)
        {
            return _keys.Contains(column);
        }

        /// <summary>
        /// base.Equals here is object reference equality. Beyond that, only membership is compared:
        /// equal counts, and every identifier of the other collection present here. Order and
        /// schema contents are ignored.
        /// </summary>
        public bool Equals(IColumnSchemaCollection columnSchemaCollection)
        {
            if (columnSchemaCollection == null)
            {
                return false;
            }
            if (base.Equals(columnSchemaCollection))
            {
                return true;
            }
            if (columnSchemaCollection.Count != this.Count)
            {
                return false;
            }
            foreach (IColumnSchema columnSchemaLv in columnSchemaCollection)
            {
                if (!this.Contains(columnSchemaLv.ColumnIdentifier))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Enumerates the dictionary values, while the integer indexer uses _keys.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _columnSchemas.Values.GetEnumerator();
        }

        public int IndexOf(IColumnIdentifier column)
        {
            return _keys.IndexOf(column);
        }

        public virtual IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateColumnSchemaCollectionView(this, metaInformationLookUpTable);
        }

        public virtual void SetMemento(IMemento memento)
        {
            throw new NotSupportedException();
        }
    }
}
