/*
 * Registers handlers that turn property-related objects into mementos and back, and offers static
 * factory methods for property, property set, collection, dataset and workspace snapshots. The
 * constructor subscribes three handlers on the global Memento service: a type-name update lookup,
 * a memento-creation handler and an originator-creation handler, the last two added with
 * DelegateOrder.LatestExtension. Each creation handler picks a branch by testing which interface
 * the requested type implements and writes args.Result only when it built something. Each static
 * factory returns null while the shared authorization manager is not initialized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.Data
{
	public class MementoFactoryData
	{
		/// <summary>
		/// Static, so all instances and all static factories share the authorization manager read
		/// once from the global default.
		/// </summary>
		private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;
		private Dictionary<string, string> _updateTypeRepresentationDicitionary;

		/// <summary>
		/// Gets the type update dictionary. It can be used to update classes to others.
		/// </summary>
		public Dictionary<string, string> UpdateTypeRepresentationDicitionary
		{
			get
			{
				if(_updateTypeRepresentationDicitionary == null)
				{
					_updateTypeRepresentationDicitionary = new Dictionary<string, string>();
					// The key is a type name as it may appear in stored data; the value is an
					// assembly-qualified replacement name.
					_updateTypeRepresentationDicitionary.Add( "GARDETOR.GI_Mobil_Runtime.Data.IProjectConfiguration", "GARDETOR.Common.Core.Data.Project.IProjectConfiguration, Common_.NET_API, Version=4.5.1543.628, Culture=neutral, PublicKeyToken=99bf4a6607574e6d" );
				}
				return _updateTypeRepresentationDicitionary;
			}
		}

		/// <summary>
		/// Initializes a new instance of the MementoFactoryData class.
		/// </summary>
		public MementoFactoryData()
		{
			// The += subscription is made per instance, so each further instance adds another
			// handler to OnGetUpdatedTypeNameRequest.
			GARDETOR.Global.Core.Memento.OnGetUpdatedTypeNameRequest += Memento_OnGetUpdatedTypeNameRequest;
			GARDETOR.Global.Core.Memento.AddCreateMementoRequestHandler( Memento_OnCreateMementoRequest, GARDETOR.Common.Core.DelegateOrder.LatestExtension );
			GARDETOR.Global.Core.Memento.AddCreateOriginatorRequestHandler( Memento_OnCreateOriginatorRequest, GARDETOR.Common.Core.DelegateOrder.LatestExtension );
		}

		/// <summary>
		/// A name without an entry leaves UpdatedTypeRepresentationFull unchanged.
		/// </summary>
		private void Memento_OnGetUpdatedTypeNameRequest( IGetUpdatedTypeNameRequestEventArgs args )
		{
			if(UpdateTypeRepresentationDicitionary.ContainsKey( args.TypeRepresentation ))
				args.UpdatedTypeRepresentationFull = UpdateTypeRepresentationDicitionary[args.TypeRepresentation];
		}

		/// <summary>
		/// Rebuilds a live IProperty or IPropertySet from a memento by creating an empty originator
		/// through PropertySetFactory and handing it the memento via SetMemento. A memento that
		/// does not match the originator's interface raises ArgumentException; IProperty is tested
		/// first, and originator types implementing neither interface leave args.Result untouched.
		/// </summary>
		private void Memento_OnCreateOriginatorRequest( ICreateOriginatorRequestEventArgs args )
		{
			IMementoOriginator resultCurrently = null;

			if(GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface( args.OriginatorType, typeof( IProperty ) ))
			{
				if(!(args.Memento is IProperty))
					throw new ArgumentException( "Memento Originator Type implements IProperty, but Memento is no such type, is of type '" + args.Memento.GetType() + "'." );

				IMementoOriginator originator = null;

				// Generic property types are created from the full originator type so their type
				// arguments carry over; non-generic ones start with an empty name before
				// SetMemento.
				if(GARDETOR.Global.Core.Reflection.ReflectionManager.IsTypeGeneric( args.OriginatorType ))
				{
					originator = (IMementoOriginator)GARDETOR.Global.Core.Data.PropertySetFactory.CreatePropertyGeneric( args.OriginatorType );
				}
				else
				{
					originator = (IMementoOriginator)GARDETOR.Global.Core.Data.PropertySetFactory.CreateProperty( "" );
				}

				originator.SetMemento( args.Memento );

				resultCurrently = originator;
			}
			else if(GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface( args.OriginatorType, typeof( IPropertySet ) ))
			{
				var propertySetFromMemento = args.Memento as IPropertySet;
				if(propertySetFromMemento == null)
					throw new ArgumentException( "Memento Originator Type implements IPropertySet, but Memento is no such type, is of type '" + args.Memento.GetType() + "'." );

				// The new set takes its name from the memento before the rest of its state is
				// applied.
				var originator = (IMementoOriginator)GARDETOR.Global.Core.Data.PropertySetFactory.CreatePropertySet( propertySetFromMemento.Name );
				originator.SetMemento( args.Memento );

				resultCurrently = originator;
			}

			if(resultCurrently != null)
			{
				args.Result = resultCurrently;
			}
		}

		/// <summary>
		/// Restores a memento object from its property-set representation, choosing the factory by
		/// the memento type's interface. IProperty is tested before IPropertySet and
		/// IPropertySetCollection, so a type implementing several goes to the first match; datasets
		/// and workspaces are not handled here, and a null factory result leaves args.Result
		/// unchanged.
		/// </summary>
		private void Memento_OnCreateMementoRequest( ICreateMementoRequestEventArgs args )
		{
			object resultCurrently = null;
			if(GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface( args.MementoType, typeof( IProperty ) ))
			{
				if(GARDETOR.Global.Core.Reflection.ReflectionManager.IsTypeGeneric( args.MementoType ))
				{
					resultCurrently = CreatePropertyGeneric( args );
				}
				else
				{
					resultCurrently = CreateProperty( args );
				}
			}
			else if(GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface( args.MementoType, typeof( IPropertySet ) ))
			{
				resultCurrently = CreatePropertySet( args );
			}
			else if(GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface( args.MementoType, typeof( IPropertySetCollection ) ))
			{
				resultCurrently = CreatePropertySetCollection( args );
			}

			if(resultCurrently != null)
			{
				args.Result = resultCurrently;
			}
		}

		/// <summary>
		/// Each factory pair below follows one pattern: the overload taking a live object builds a
		/// dump that copies from it, while the overload taking args rebuilds from
		/// args.PropertySetRepresentation and its lookup table.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static IMemento CreatePropertySetCollection( IPropertySetCollection toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			if(!_authorizationManager.Initialized)
				return null;

			return new PropertySetCollectionDump( toDump, metaInformationLookUpTable );
		}

		public static IPropertySetCollection CreatePropertySetCollection( ICreateMementoRequestEventArgs args )
		{
			if(!_authorizationManager.Initialized)
				return null;

			return new PropertySetCollectionDump( args.PropertySetRepresentation, args.MetaInformationLookUpTable );
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static IMemento CreatePropertySet( IPropertySet toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			if(!_authorizationManager.Initialized)
				return null;

			// true selects dump mode, so toDump is copied as a live originator.
			return new PropertySetDump( toDump, metaInformationLookUpTable, true );
		}

		public static IMemento CreatePropertySet( ICreateMementoRequestEventArgs args )
		{
			if(!_authorizationManager.Initialized)
				return null;

			// false makes PropertySetDump read the representation as stored data instead of
			// copying it.
			return new PropertySetDump( args.PropertySetRepresentation, args.MetaInformationLookUpTable, false );
		}

		public static IMemento CreateProperty( IProperty toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			if(!_authorizationManager.Initialized)
				return null;

			return new PropertyDump( toDump, metaInformationLookUpTable );
		}

		public static IProperty CreateProperty( ICreateMementoRequestEventArgs args )
		{
			if(!_authorizationManager.Initialized)
				return null;

			return new PropertyDump( args.PropertySetRepresentation, args.MetaInformationLookUpTable );
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static IMemento CreatePropertyGeneric<T>( IProperty<T> toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			if(!_authorizationManager.Initialized)
				return null;

			return new PropertyDump<T>( toDump, metaInformationLookUpTable );
		}

		/// <summary>
		/// Reads the stored memento type for the representation, instantiates it by reflection with
		/// the generic arguments taken from that type, then fills it through
		/// FillClassFromPropertySetRepresentation; the memento type must derive from AMemento for
		/// that fill call to work.
		/// </summary>
		public static IProperty CreatePropertyGeneric( ICreateMementoRequestEventArgs args )
		{
			if(!_authorizationManager.Initialized)
				return null;

			var metaInformation = args.MetaInformationLookUpTable[args.PropertySetRepresentation];
			var types = GARDETOR.Global.Core.Reflection.ReflectionManager.GetGenericArguments( metaInformation.Memento );
			var result = GARDETOR.Global.Core.Reflection.ReflectionManager.CreateGenericObject( metaInformation.Memento, types );
			( result as AMemento ).FillClassFromPropertySetRepresentation( args.PropertySetRepresentation, args.MetaInformationLookUpTable );

			return result as IProperty;
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static IMemento CreateDataset( IDataset toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			// Only IDatasetNestedWorkspace datasets are supported; any other type throws
			// NotImplementedException naming the type.
			if(!_authorizationManager.Initialized)
				return null;

			if(toDump is IDatasetNestedWorkspace cast)
				return new DatasetNestedWorkspaceDump( cast, metaInformationLookUpTable );
			else
				throw new NotImplementedException( "Es konnte kein DatasetDump vom Typ " + toDump.GetType() + " gebaut werden." );
		}

		public static IDataset CreateDataset( ICreateMementoRequestEventArgs args )
		{
			if(!_authorizationManager.Initialized)
				return null;

			// With no live object, the choice is made on the originator type stored in the lookup
			// table.
			var typeWorkspace = args.MetaInformationLookUpTable[args.PropertySetRepresentation].Originator;

			if(typeof( IDatasetNestedWorkspace ).IsAssignableFrom( typeWorkspace ))
				return new DatasetNestedWorkspaceDump( args.PropertySetRepresentation, args.MetaInformationLookUpTable );
			else
				throw new NotImplementedException( "Es konnte kein DatasetDump vom Typ " + typeWorkspace + " gebaut werden." );
		}

		public static IMemento CreateWorkspace( IWorkspace toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			if(!_authorizationManager.Initialized)
				return null;

			// The nested-workspace check runs first, so a workspace implementing both interfaces
			// becomes a DatasetNestedWorkspaceDump; any other type throws NotImplementedException.
			if(toDump is IDatasetNestedWorkspace cast)
				return new DatasetNestedWorkspaceDump( cast, metaInformationLookUpTable );
			if(toDump is IWorkspaceFileSystem cast2)
				return new WorkspaceFileSystemDump( cast2, metaInformationLookUpTable );

			throw new NotImplementedException( "Es konnte kein WorkspaceDump vom Typ " + toDump.GetType() + " gebaut werden." );
		}

		public static IWorkspace CreateWorkspace( ICreateMementoRequestEventArgs args )
		{
			if(!_authorizationManager.Initialized)
				return null;

			// As in the dump overload, the nested-workspace test precedes the file-system test,
			// here applied to the stored originator type.
			var typeWorkspace = args.MetaInformationLookUpTable[args.PropertySetRepresentation].Originator;

			if(typeof( IDatasetNestedWorkspace ).IsAssignableFrom( typeWorkspace ))
				return new DatasetNestedWorkspaceDump( args.PropertySetRepresentation, args.MetaInformationLookUpTable );
			if(typeof( IWorkspaceFileSystem ).IsAssignableFrom( typeWorkspace ))
				return new WorkspaceFileSystemDump( args.PropertySetRepresentation, args.MetaInformationLookUpTable );

			throw new NotImplementedException( "Es konnte kein WorkspaceDump vom Typ " + typeWorkspace + " gebaut werden." );
		}
	}
}
