using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
	/// <summary>
	/// A default implementation of the ADataTableViewManagerFactory abstract class.
	/// </summary>
	class DataTableViewManagerFactory : ADataTableViewManagerFactory
	{		
		/// <summary>
		/// All creation logic is inherited from the base Create.
		/// </summary>
		public DataTableViewManagerFactory()
		{
		}
	}
}
