using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database
{
   /// <summary> Serves as a dump-object that is created by a <see cref="IMementoOriginator"/> class and stores the database management information according to IMemento pattern. </summary>
   class DatabaseManagementSystemDump : ADatabaseManagementSystemDump
   {
      /// <summary> Initializes a new instance of the <see cref="DatabaseManagementSystemDump"/> class. </summary>
      /// <param name="toDump"> The database management to dump. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DatabaseManagementSystemDump(IDatabaseManagementSystem toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(toDump, metaInformationLookUpTable) { }

      /// <summary> Initializes a new instance of the <see cref="DatabaseManagementSystemDump"/> class. </summary>
      /// <param name="propertySetRepresentation"> The property set representation. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DatabaseManagementSystemDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(propertySetRepresentation, metaInformationLookUpTable) { }
   }
}
