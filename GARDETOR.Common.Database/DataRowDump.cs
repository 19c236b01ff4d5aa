using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database
{
   /// <summary> Serves as a dump-object that is created by a <see cref="IMementoOriginator"/> class and stores the data row information according to IMemento pattern. </summary>
   class DataRowDump : ADataRowDump
   {
      /// <summary> Initializes a new instance of the <see cref="DataRowDump"/> class. </summary>
      /// <param name="toDump"> The data row to dump. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataRowDump(IDataRow toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(toDump, metaInformationLookUpTable) { }

      /// <summary> Initializes a new instance of the <see cref="DataRowDump"/> class. </summary>
      /// <param name="propertySetRepresentation"> The property set representation. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataRowDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(propertySetRepresentation, metaInformationLookUpTable) { }
   }
}
