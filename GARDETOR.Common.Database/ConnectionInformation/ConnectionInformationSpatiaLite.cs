using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.ConnectionInformation
	{
	/// <summary>
	/// Shares all SQLite connection handling and reports only a different workspace type.
	/// </summary>
	internal class ConnectionInformationSpatiaLite : ConnectionInformationSQLite
		{		
		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ConnectionInformationSpatiaLite()
			{}


		/// <summary>
		/// Custom constructor.
		/// </summary>
		/// <param name="dataSource"></param>
		public ConnectionInformationSpatiaLite(string dataSource)
			: base(dataSource)
			{}


		/// <summary>
		/// Custom constructor.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="password"></param>
		public ConnectionInformationSpatiaLite(string dataSource, string password)
			: base(dataSource, password)
			{}
		#endregion


		#region Members
		public override WorkspaceTypeDatabase WorkspaceTypeDatabase
			{
			get { return WorkspaceTypeDatabase.SpatiaLite; }
			}
		#endregion
		}
	}
