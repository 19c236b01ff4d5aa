/*
 * Presents a System.Data.DataRowCollection through the IDataRowCollection interface. Every row
 * handed out, by index, by key lookup or by enumeration, is a fresh DataRowDotNETWrapper bound to
 * the owning IDataTable, so column schemas and null mapping come from that table. The nested
 * enumerator drives the underlying enumerator and wraps a row only when Current is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET
	{
	internal class DataRowCollectionDotNETWrapper : IDataRowCollection
		{
		private System.Data.DataRowCollection _dataRowCollection;
		private IDataTable _dataTable;
		public DataRowCollectionDotNETWrapper(System.Data.DataRowCollection dataRowCollection, IDataTable dataTable)
			{
			_dataRowCollection = dataRowCollection;
			_dataTable = dataTable;
			}

		#region Members
		[IncludeInMemento]
		public long Count
			{
			get { return _dataRowCollection.Count; }
			}


		/// <summary>
		/// This relies on DataRowCollection.Find, which needs a primary key defined on the
		/// underlying DataTable and matches the keys in primary key column order.
		/// </summary>
		public IDataRow Find(object[] keys)
			{
			return new DataRowDotNETWrapper(_dataRowCollection.Find(keys), _dataTable);
			}

		public IDataRow Find(object key)
			{
			return new DataRowDotNETWrapper(_dataRowCollection.Find(key), _dataTable);
			}


		public IDataRow this[long rowIndex]
			{
			get
				{
				// The long index is narrowed with Convert.ToInt32, which throws OverflowException
				// above Int32.MaxValue. Each access builds a new wrapper, so two reads of the same
				// index give different objects.
				return new DataRowDotNETWrapper(_dataRowCollection[Convert.ToInt32(rowIndex)], _dataTable);
				}
			}


		#endregion


		#region Implement the IEnumerable interface
		public IEnumerator GetEnumerator()
			{
			return new DataRowDotNETWrapperEnumerator(_dataRowCollection.GetEnumerator(), _dataTable);
			}
		#endregion


		class DataRowDotNETWrapperEnumerator : IEnumerator
			{
			private IEnumerator _dataRowEnumerator;
			private IDataTable _dataTable;


			public DataRowDotNETWrapperEnumerator(IEnumerator dataRowEnumerator, IDataTable dataTable)
				{
				_dataRowEnumerator = dataRowEnumerator;
				_dataTable = dataTable;
				}


			public object Current
				{
				get
					{
					// Anything the underlying enumerator yields that is not a DataRow comes back
					// as null instead of a wrapper.
					System.Data.DataRow currentDataRow = _dataRowEnumerator.Current as System.Data.DataRow;

					if (currentDataRow == null)
						return null;
					else
						return new DataRowDotNETWrapper(currentDataRow, _dataTable);
					}
				}


			#region IEnumerator implementation
			public bool MoveNext()
				{
				return _dataRowEnumerator.MoveNext();
				}


			public void Reset()
				{
				_dataRowEnumerator.Reset();
				}
			#endregion
			}


		#region Members of IMementoOriginator
		public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			{
			return MementoFactoryDatabase.CreateDataRowCollection(this, metaInformationLookUpTable);
			}


		public void SetMemento(IMemento memento)
			{
			throw new NotSupportedException();
			}
		#endregion
		}
	}
