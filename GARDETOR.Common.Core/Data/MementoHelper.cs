/*
 * Supplies the fixed names used as property and property-set keys for memento meta-information,
 * and creates new PropertySetDump and PropertyDump instances. Each name getter returns the same
 * constant string on every call.
 */
namespace GARDETOR.Common.Core.Data
{
	internal class MementoHelper : IMementoHelper
	{
		public string PropertyNameMetaInformationID { get { return "dID"; } }

		public string PropertySetNameMetaInformationLookUpTable { get { return "DumpMetaInformationLookupTable"; } }

		public string PropertySetNameReusableMementosForSubElements { get { return "ReusableMementosForSubElements"; } }

		public string PropertySetNameDumpedPropertyNameList { get { return "DumpedPropertyNameList"; } }

		public string PropertyNameMementoType { get { return "MementoType"; } }

		public string PropertyNameOriginatorType { get { return "OriginatorType"; } }

		public string StringRepresentationTypeCanceled { get { return "TypeCanceled"; } }

		#region PropertySet-Methoden

		/// <summary>
		/// Builds a PropertySetDump from the name alone, not a snapshot of existing data.
		/// </summary>
		public IPropertySet CreatePropertySet( string name )
		{
			return new PropertySetDump( name );
		}

		#endregion

		#region Property-Methoden

		public IProperty CreateProperty( string name, object value )
		{
			return new PropertyDump( name, value, "" );
		}

		#endregion
	}
}
