using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database
{
   /// <summary> Serves as a dump-object that is created by a <see cref="IMementoOriginator"/> class and stores the data row collection information according to IMemento pattern. </summary>
   class DataRowCollectionDump : ADataRowCollectionDump
   {
      /// <summary> Initializes a new instance of the <see cref="DataRowCollectionDump"/> class. </summary>
      /// <param name="toDump"> The data row collection to dump. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataRowCollectionDump(IDataRowCollection toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(toDump, metaInformationLookUpTable) { }

      /// <summary> Initializes a new instance of the <see cref="DataRowCollectionDump"/> class. </summary>
      /// <param name="propertySetRepresentation"> The property set representation. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataRowCollectionDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(propertySetRepresentation, metaInformationLookUpTable) { }
   }
}
