/*
 * Concrete table collection that hands the System.Data table collection unchanged to
 * ADataTableCollectionDotNET.
 */
namespace GARDETOR.Common.Database.DotNET
	{
	internal class DataTableCollectionDotNET : ADataTableCollectionDotNET
		{
		public DataTableCollectionDotNET(System.Data.DataTableCollection dataTableCollection)
			: base(dataTableCollection)
			{}
		}
	}
