/*
 * Base for memento objects that capture another object's state and convert it to and from an
 * IPropertySet representation. Each dump constructor records the originator and memento types,
 * registers that pair in a meta-information lookup table, and copies state from a live object
 * through MementoManager. The restore paths instead read the types from the table and rebuild
 * members from a stored property set. The property-set form is built lazily on first read and
 * dropped whenever MementoSerializationLevel changes, so the next read regenerates it at the new
 * depth. Equality compares these representations, while the hash code uses only the memento type.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Core.Data
{
	public abstract class AMemento : IMemento
	{
		private System.Type _originatorType;
		private System.Type _mementoType;
		private MementoSerializationLevel _mementoSerializationLevel = MementoSerializationLevel.Standard;

		/// <summary>
		/// Without a source object, both the originator and the memento type are this object's own
		/// runtime type, and no lookup table is assigned, so MetaInformationLookUpTable stays null
		/// here.
		/// </summary>
		protected AMemento()
		{
			_originatorType = this.GetType();
			_mementoType = this.GetType();
		}

		/// <summary>
		/// dumpMode true treats propertySet as a live originator to copy from; false treats it as a
		/// stored representation to restore from, whose types then come from the lookup table.
		/// </summary>
		protected AMemento( IPropertySet propertySet, IMementoMetaInformationLookUpTable metaInformationLookUpTable, bool dumpMode )
		{
			if(dumpMode)
			{
				_originatorType = propertySet.GetType();
				_mementoType = this.GetType();
				// Registration runs before the copy, so the table already holds this type pair
				// when MementoManager runs.
				SetMetaInformationLookUpTable( metaInformationLookUpTable );
				GARDETOR.Global.Core.Memento.MementoManager.CopyClassContentToMemento( propertySet, this );
			}
			else
			{
				FillClassFromPropertySetRepresentation( propertySet, metaInformationLookUpTable );
			}
		}

		protected AMemento( object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			_originatorType = toDump.GetType();
			_mementoType = this.GetType();
			SetMetaInformationLookUpTable( metaInformationLookUpTable );

			GARDETOR.Global.Core.Memento.MementoManager.CopyClassContentToMemento( toDump, this );
		}

		protected AMemento( IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			FillClassFromPropertySetRepresentation( mementoPropertySetRepresentation, metaInformationLookUpTable );
		}

		/// <summary>
		/// Looks up the stored originator and memento types for the given representation, registers
		/// them in the table, then lets MementoManager populate this object's members from the
		/// representation. MementoFactoryData.CreatePropertyGeneric creates an instance by
		/// reflection and then calls this to fill it.
		/// </summary>
		public virtual void FillClassFromPropertySetRepresentation( IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			var metaInformation = metaInformationLookUpTable[mementoPropertySetRepresentation];

			_originatorType = metaInformation.Originator;
			_mementoType = metaInformation.Memento;
			SetMetaInformationLookUpTable( metaInformationLookUpTable );

			GARDETOR.Global.Core.Memento.MementoManager.CreateMementoFromPropertySetRepresentation( this, mementoPropertySetRepresentation );
		}

		private IMementoMetaInformationLookUpTable _metaInformationLookUpTable;

		public IMementoMetaInformationLookUpTable MetaInformationLookUpTable
		{
			get
			{
				return _metaInformationLookUpTable;
			}
		}

		/// <summary>
		/// A null table is replaced by a new empty MementoMetaInformationLookupTable.
		/// _originatorType and _mementoType must be assigned before this call, because they are the
		/// pair added to whichever table is used; callers passing one table share its
		/// registrations.
		/// </summary>
		private void SetMetaInformationLookUpTable( IMementoMetaInformationLookUpTable metaInformationLookUpTable )
		{
			if(metaInformationLookUpTable == null)
				metaInformationLookUpTable = new MementoMetaInformationLookupTable();

			_metaInformationLookUpTable = metaInformationLookUpTable;

			_metaInformationLookUpTable.Add( _originatorType, _mementoType );
		}

		/// <summary>
		/// Resolved by type pair on each read rather than cached, so it reflects the table's
		/// current entry.
		/// </summary>
		public IMementoMetaInformation MetaInformation
		{
			get { return MetaInformationLookUpTable[_originatorType, _mementoType]; }
		}

		private IDictionary<string, MementoSerializationLevel> _propertySerializationDictionary;

		/// <summary>
		/// Gets a dictionary ( PropertyName, PropertySerializationDeepness ) where the individual PropertySerializationDeepness
		/// can be set for each Property by its name
		/// </summary>
		public IDictionary<string, MementoSerializationLevel> PropertySerializationDictionary
		{
			get
			{
				if(_propertySerializationDictionary == null)
					_propertySerializationDictionary = new Dictionary<string, MementoSerializationLevel>();

				return _propertySerializationDictionary;
			}
		}

		/// <summary>
		/// Null means the representation must be rebuilt on the next read of
		/// PropertySetRepresentation.
		/// </summary>
		protected IPropertySet _propertySetRepresentation;

		/// <summary>
		/// Gets or sets a value which marks how deep Properties should be dumped.
		/// </summary>
		public MementoSerializationLevel MementoSerializationLevel
		{
			get { return _mementoSerializationLevel; }
			set
			{
				// Setting the same level leaves the cached representation intact; a different
				// level clears it so it is rebuilt at the new depth.
				if(_mementoSerializationLevel.Equals( value ))
					return;

				_mementoSerializationLevel = value;
				_propertySetRepresentation = null;
			}
		}

		/// <summary>
		/// Gets the property set representation of the memento.
		/// </summary>
		public IPropertySet PropertySetRepresentation
		{
			get
			{
				// Built from the memento's current members on first access; later member changes
				// are not reflected until _propertySetRepresentation is reset, as the
				// MementoSerializationLevel setter does.
				if(_propertySetRepresentation == null)
				{
					_propertySetRepresentation = GARDETOR.Global.Core.Memento.MementoManager.CreatePropertySetRepresentationFromMemento( this );
				}
				return _propertySetRepresentation;
			}
		}

		/// <summary>
		/// The default has no resolution and throws NotImplementedException naming the property and
		/// class; subclasses override it to supply an IPropertyInfo.
		/// </summary>
		public virtual IPropertyInfo ResolvePropertyNameConflict( string propertyName )
		{
			throw new System.NotImplementedException( "Namenskonflikt mit Property '" + propertyName + "' an Klasse '" + GetType() + "' konnte nicht resolved werden" );
		}

		/// <summary>
		/// Calls the protected overload repeatedly, each call possibly rewriting value through ref,
		/// until two consecutive calls report the same type. Example: if calls return A, B, B, the
		/// loop stops after the third call and returns value as that call left it. The first two
		/// calls always run, so the default overload's NotImplementedException surfaces unless a
		/// subclass overrides it.
		/// </summary>
		public object ResolvePropertyTypeConflict( IPropertyInfo propertyInfo, object value )
		{
			var typeProperty = ResolvePropertyTypeConflict( propertyInfo, ref value );
			var typePropertyLast = ResolvePropertyTypeConflict( propertyInfo, ref value );
			while(!typeProperty.Equals( typePropertyLast ))
			{
				typeProperty = typePropertyLast;
				typePropertyLast = ResolvePropertyTypeConflict( propertyInfo, ref value );
			}

			return value;
		}

		protected virtual System.Type ResolvePropertyTypeConflict( IPropertyInfo propertyInfo, ref object value )
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Reference equality short-circuits to true; otherwise a null other is unequal, and two
		/// mementos are equal when their property-set representations are equal, which builds both
		/// representations if they are not yet cached.
		/// </summary>
		public bool EqualsMemento( IMemento other )
		{
			bool result = base.Equals( other );
			if(result)
			{
				return result;
			}

			IMemento memento = other;
			if(memento == null)
				return false;

			return this.PropertySetRepresentation.Equals( memento.PropertySetRepresentation );
		}

		/// <summary>
		/// Any object that is not an IMemento, including null, is unequal.
		/// </summary>
		public override bool Equals( object obj )
		{
			IMemento memento = obj as IMemento;
			if(memento == null)
				return false;

			return EqualsMemento( memento );
		}

		/// <summary>
		/// Only the memento type is hashed, so all instances of one memento class share a hash code
		/// whatever their contents.
		/// </summary>
		public override int GetHashCode()
		{
			return _mementoType.GetHashCode();
		}
	}
}
