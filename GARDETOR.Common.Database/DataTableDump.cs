using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database
{
   /// <summary> Serves as a dump-object that is created by a <see cref="IMementoOriginator"/> class and stores the data table information according to IMemento pattern. </summary>
   class DataTableDump : ADataTableDump
   {
      /// <summary> Initializes a new instance of the <see cref="DataTableDump"/> class. </summary>
      /// <param name="toDump"> The data table to dump. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataTableDump(IDataTable toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(toDump, metaInformationLookUpTable) { }

      /// <summary> Initializes a new instance of the <see cref="DataTableDump"/> class. </summary>
      /// <param name="propertySetRepresentation"> The property set representation. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataTableDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(propertySetRepresentation, metaInformationLookUpTable) { }
   }
}
