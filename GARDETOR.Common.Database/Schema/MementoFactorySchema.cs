namespace GARDETOR.Common.Database.Schema
{
	using Common.Core;
	using Common.Core.Licensing;
	using GARDETOR.Common.Core.Data;

	/// <summary>
	/// Fábrica de mementos do esquema de bancos de dados
	/// </summary>
	public class MementoFactorySchema
	{
		/// <summary>
		/// Método construtor padrão que configura o criador de classes através de mementos desta fábrica
		/// </summary>
		public MementoFactorySchema ()
		{
			// Both handlers are registered with Global.Core.Memento under DelegateOrder.ThirdLast
			// each time this class is constructed. Constructing it more than once would register
			// them again.
			Global.Core.Memento.AddCreateMementoRequestHandler (Memento_OnCreateMementoRequest, DelegateOrder.ThirdLast);
			Global.Core.Memento.AddCreateOriginatorRequestHandler (Memento_OnCreateOriginatorRequest, DelegateOrder.ThirdLast);
		}

		/// <summary>
		/// Evento disparado quando um memento é recebido
		/// </summary>
		/// <param name="args">Dados do memento recebido</param>
		private void Memento_OnCreateOriginatorRequest (ICreateOriginatorRequestEventArgs args)
		{
			// Only IColumnIdentifier types are rebuilt here; for any other type Result is left as
			// it is, so other handlers can answer.
			if ( Global.Core.Reflection.ReflectionManager.ImplementsInterface (args.OriginatorType, typeof (IColumnIdentifier)) )
			{
				// This may set Result to null when the authorization manager is not initialized.
				args.Result = CreateColumnIdentifierOriginator (args.Memento) as IMementoOriginator;
			}
		}

		/// <summary>
		/// Evento disparado quando um memento é recebido
		/// </summary>
		/// <param name="args">Dados do memento recebido</param>
		private void Memento_OnCreateMementoRequest (ICreateMementoRequestEventArgs args)
		{
			// Result is assigned only when one of the factories returned something, so an earlier
			// handler's answer is not overwritten with null.
			object result = null;

			// The checks run in order and the first match wins, so a type that implements more
			// than one of these interfaces is handled by the earliest branch. The View variants
			// have no branch here.
			if ( Global.Core.Reflection.ReflectionManager.ImplementsInterface (args.MementoType, typeof (IColumnIdentifier)) )
			{
				result = CreateColumnIdentifier (args);
			}
			else if ( Global.Core.Reflection.ReflectionManager.ImplementsInterface (args.MementoType, typeof (IColumnSchema)) )
			{
				result = CreateColumnSchema (args);
			}
			else if ( Global.Core.Reflection.ReflectionManager.ImplementsInterface (args.MementoType, typeof (IColumnSchemaCollection)) ||
				Global.Core.Reflection.ReflectionManager.ImplementsInterface (args.MementoType, typeof (IColumnSchemaCollectionEdit)) )
			{
				result = CreateColumnSchemaCollection (args);
			}
			else if ( Global.Core.Reflection.ReflectionManager.ImplementsInterface (args.MementoType, typeof (ITableSchema)) )
			{
				result = CreateTableSchema (args);
			}
			else if ( Global.Core.Reflection.ReflectionManager.ImplementsInterface (args.MementoType, typeof (IDatabaseSchema)) )
			{
				result = CreateDatabaseSchema (args);
			}
			if ( result != null )
			{
				args.Result = result;
			}
		}

		#region ColumnIdentifier

		/// <summary>
		/// Factory method for creating a fresh ColumnIdentifier originator from a memento
		/// </summary>
		/// <param name="memento">Updated memento from which to create the ColumnIdentifier.</param>
		/// <returns>ColumnIdentifier</returns>
		public static IColumnIdentifier CreateColumnIdentifierOriginator (IMemento memento)
		{
			// Every factory in this class returns null until the authorization manager is
			// initialized, so callers must handle a null result.
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			// The memento must implement IColumnIdentifier, such as ColumnIdentifierDump; any
			// other memento gives null here and the next line throws.
			IColumnIdentifier columnIdentifier = memento as IColumnIdentifier;
			// A fresh identifier is built through the global factory, which trims and lowercases
			// the names again.
			return Global.Database.Schema.ColumnIdentifierFactory.Create (columnIdentifier.ColumnName, columnIdentifier.TableName, columnIdentifier.NamespaceName);
		}

		/// <summary>
		/// Factory method for creating a ColumnIdentifier from a memento
		/// </summary>
		/// <param name="args">Updated memento from which to create the ColumnIdentifier</param>
		/// <returns>ColumnIdentifier</returns>
		public static IColumnIdentifier CreateColumnIdentifier (ICreateMementoRequestEventArgs args)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnIdentifierDump (args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}

		/// <summary>
		/// Metódo de fábrica para criação de um ColumnIdentifier a partir de um memento
		/// </summary>
		/// <param name="toDump">ColumnIdentifier</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento com as informações de configuração do ColumnIdentifier</returns>
		public static IMemento CreateColumnIdentifier (IColumnIdentifier toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnIdentifierDump (toDump, metaInformationLookUpTable);
		}

		#endregion

		#region ColumnSchema

		/// <summary>
		/// Factory method for creating a ColumnSchema from a memento
		/// </summary>
		/// <param name="args">Updated memento from which to create the ColumnSchema</param>
		/// <returns>ColumnSchema</returns>
		public static IColumnSchema CreateColumnSchema (ICreateMementoRequestEventArgs args)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaDump (args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}

		/// <summary>
		/// Metódo de fábrica para criação de um ColumnSchema a partir de um memento
		/// </summary>
		/// <param name="toDump">ColumnSchema</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento com as informações de configuração do ColumnSchema</returns>
		public static IMemento CreateColumnSchema (IColumnSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaDump (toDump, metaInformationLookUpTable);
		}

		#endregion

		#region ColumnSchemaView

		/// <summary>
		/// Factory method for creating a ColumnSchemaView from a memento
		/// </summary>
		/// <param name="args">Updated memento from which to create the ColumnSchemaView</param>
		/// <returns>ColumnSchemaView</returns>
		public static IColumnSchemaView CreateColumnSchemaView (ICreateMementoRequestEventArgs args)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaViewDump (args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}

		/// <summary>
		/// Metódo de fábrica para criação de um ColumnSchemaView a partir de um memento
		/// </summary>
		/// <param name="toDump">ColumnSchemaView</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento com as informações de configuração do ColumnSchemaView</returns>
		public static IMemento CreateColumnSchemaView (IColumnSchemaView toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaViewDump (toDump, metaInformationLookUpTable);
		}

		#endregion

		#region DatabaseSchema

		/// <summary>
		/// Factory method for creating a DatabaseSchema from a memento
		/// </summary>
		/// <param name="args">Updated memento from which to create the DatabaseSchema</param>
		/// <returns>DatabaseSchema</returns>
		public static IDatabaseSchema CreateDatabaseSchema (ICreateMementoRequestEventArgs args)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new DatabaseSchemaDump (args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}

		/// <summary>
		/// Método de fábrica para criação de um DatabaseSchema a partir de um memento
		/// </summary>
		/// <param name="toDump">DatabaseSchema</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento com as informações de configuração do DatabaseSchema</returns>
		public static IMemento CreateDatabaseSchema (IDatabaseSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new DatabaseSchemaDump (toDump, metaInformationLookUpTable);
		}

		#endregion

		#region TableSchema

		/// <summary>
		/// Factory method for creating a TableSchema from a memento
		/// </summary>
		/// <param name="args">Updated memento from which to create the TableSchema</param>
		/// <returns>TableSchema</returns>
		public static ITableSchema CreateTableSchema (ICreateMementoRequestEventArgs args)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new TableSchemaDump (args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}

		/// <summary>
		/// Método de fábrica para criação de um TableSchema a partir de um memento
		/// </summary>
		/// <param name="toDump">TableSchema</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento com as informações de configuração do TableSchema</returns>
		public static IMemento CreateTableSchema (ITableSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new TableSchemaDump (toDump, metaInformationLookUpTable);
		}

		#endregion

		#region ColumnSchemaCollection

		/// <summary>
		/// Factory method for creating a ColumnSchemaCollection from a memento
		/// </summary>
		/// <param name="args">Updated memento from which to create the ColumnSchemaCollection</param>
		/// <returns>ColumnSchemaCollection</returns>
		public static IColumnSchemaCollection CreateColumnSchemaCollection (ICreateMementoRequestEventArgs args)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaCollectionDump (args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}

		/// <summary>
		/// Método de fábrica para criação de um ColumnSchemaCollection a partir de um memento
		/// </summary>
		/// <param name="toDump">ColumnSchemaCollection</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento com as informações de configuração do ColumnSchemaCollection</returns>
		public static IMemento CreateColumnSchemaCollection (IColumnSchemaCollection toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaCollectionDump (toDump, metaInformationLookUpTable);
		}

		#endregion

		#region ColumnSchemaCollectionView

		/// <summary>
		/// Factory method for creating a ColumnSchemaCollectionView from a memento
		/// </summary>
		/// <param name="args">Updated memento from which to create the ColumnSchemaCollectionView</param>
		/// <returns>ColumnSchemaCollectionView</returns>
		public static IColumnSchemaCollectionView CreateColumnSchemaCollectionView (ICreateMementoRequestEventArgs args)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaCollectionViewDump (args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}

		/// <summary>
		/// Método de fábrica para criação de um ColumnSchemaCollectionView a partir de um memento
		/// </summary>
		/// <param name="toDump">ColumnSchemaCollectionView</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento com as informações de configuração do ColumnSchemaCollectionView</returns>
		public static IMemento CreateColumnSchemaCollectionView (IColumnSchemaCollectionView toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			if ( !_authorizationManager.Initialized )
			{
				return null;
			}

			return new ColumnSchemaCollectionViewDump (toDump, metaInformationLookUpTable);
		}

		#endregion

		/// <summary>
		/// This is read once, during static initialization, so
		/// Global.Core.AuthorizationManagerDefault must be set before this class is first used.
		/// </summary>
		private static IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault;
	}
}
