/*
 * Describes a native connection to an in-memory ADataBaseDotNET instead of an external server. The
 * connection string is only the database's name, and the connection object is the database
 * instance itself. Mementos are created through MementoFactoryConnectionInformation, and
 * SetMemento is not supported.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.DotNET;
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.ConnectionInformation
	{
	internal class ConnectionInformationDotNET : IConnectionInformation
		{
		#region Constructors
		public ConnectionInformationDotNET()
			{}


		public ConnectionInformationDotNET(ADataBaseDotNET dataBaseDotNET)
			{
			this.dataBaseDotNET = dataBaseDotNET;
			}
		#endregion


		#region Instance Members
		ADataBaseDotNET dataBaseDotNET;
		#endregion


		#region Members
		[IncludeInMemento]
		public ConnectionType ConnectionType
			{
			get { return ConnectionType.Native; }
			}


		[IncludeInMemento]
		public WorkspaceTypeDatabase WorkspaceTypeDatabase
			{
			get { return WorkspaceTypeDatabase.DotNET; }
			}


		[IncludeInMemento]
		public string ProviderName
			{
			get { return "RAM :-)"; }
			}


		/// <summary>
		/// This needs the database passed to the second constructor. After the parameterless one
		/// the field is null, and this read throws a NullReferenceException.
		/// </summary>
		[IncludeInMemento]
		public string ConnectionString
			{
			get
				{
				return dataBaseDotNET.Name;
				}
			}


		[IncludeInMemento]
		public object ConnectionObject
			{
			get { return dataBaseDotNET; }
			}
		#endregion


		#region Members of IMementoOriginator
		public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			{
			return MementoFactoryConnectionInformation.CreateConnectionInformation(this, metaInformationLookUpTable);
			}


		public void SetMemento(IMemento memento)
			{
			throw new NotSupportedException();
			}
		#endregion
		}
	}
