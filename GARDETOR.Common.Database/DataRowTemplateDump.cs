using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database
{
   /// <summary> Serves as a dump-object that is created by a <see cref="IMementoOriginator"/> class and stores the data row template information according to IMemento pattern. </summary>
   public class DataRowTemplateDump : ADataRowTemplateDump
   {
      /// <summary> Initializes a new instance of the <see cref="DataRowTemplateDump"/> class. </summary>
      /// <param name="toDump"> The data row template to dump. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataRowTemplateDump(IDataRowTemplate toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(toDump, metaInformationLookUpTable) { }

      /// <summary> Initializes a new instance of the <see cref="DataRowTemplateDump"/> class. </summary>
      /// <param name="propertySetRepresentation"> The property set representation. </param>
      /// <param name="metaInformationLookUpTable"> The meta-info table. </param>
      public DataRowTemplateDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
         : base(propertySetRepresentation, metaInformationLookUpTable) { }
   }
}
