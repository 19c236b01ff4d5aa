using GARDETOR.Common.Core.Data;
using System;
using System.Collections;

namespace GARDETOR.Common.Database
{
   /// <summary> Serves as a dump-object that is created by a <see cref="IMementoOriginator"/> class and stores the selection set information according to IMemento pattern. </summary>
   public class ASelectionSetDump : AMemento, ISelectionSet
   {
      /// <summary> Initializes a new instance of the <see cref="ASelectionSetDump"/> class. </summary>
      /// <param name="toDump"> The selection set to dump. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public ASelectionSetDump(ISelectionSet toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(toDump, metaInformationLookUpTable) { }

      /// <summary> Initializes a new instance of the <see cref="ASelectionSetDump"/> class. </summary>
      /// <param name="propertySetRepresentation"> The property set representation. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public ASelectionSetDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(propertySetRepresentation, metaInformationLookUpTable) { }

      #region ISelectionSet members

      /// <summary>
      /// returns a row given the index of the row within the selection set collection.
      /// </summary>
      public IDataRow this[int index]
      {
         // A dump stores saved state only. It has no live rows or table, so row access, editing
         // and lookup all throw NotSupportedException. Count is a plain stored value and is not
         // derived from any rows.
         get { throw new NotSupportedException(); }
      }

      /// <summary>
      ///  returns the number of rows in the selection set collection.
      /// </summary>
      public int Count { get; set; }

      /// <summary>
      ///  returns the name of the associated DataTable.
      /// </summary>
      public IDataTable Table
      {
         get { throw new NotSupportedException(); }
      }

      /// <summary>
      ///  Adds a row to the selection set collection.
      /// </summary>
      /// <param name="row">the row to be added.</param>
      public void Add(IDataRow row)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      ///  Adds a collection of rows to the selection set collection.
      /// </summary>
      /// <param name="rows"> Collection to add - should contain IDataRows </param>
      public void AddRange(IEnumerable rows)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      ///  Clears the selection set collection of all rows.
      /// </summary>
      public void Clear()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      ///  returns true if the given row is contained in the selection set collection.
      /// </summary>
      /// <param name="row">the row to check.</param>
      public bool Contains(IDataRow row)
      {
         throw new NotSupportedException();
      }

      public IEnumerator GetEnumerator()
      {
         // Enumeration throws too, so a foreach over a dump fails at the start.
         throw new NotSupportedException();
      }

      /// <summary>
      ///  Removes a row from the selection set collection.
      /// </summary>
      /// <param name="row">the row to be removed.</param>
      public void Remove(IDataRow row)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      ///  Removes a collection of rows from the selection set collection.
      /// </summary>
      /// <param name="rows"> Collection to remove - should contain IDataRows </param>
      public void RemoveRange(IEnumerable rows)
      {
         throw new NotSupportedException();
      }

      #endregion
   }
}
