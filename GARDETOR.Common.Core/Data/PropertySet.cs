/*
 * Keeps a named, observable collection of properties in a dictionary keyed by lowercased name,
 * plus a nested collection of property sets that is created on first use. Every read and change of
 * the property map locks on that dictionary. Add, Remove and the name and description setters
 * raise FireChanged, while Clear and SetMemento wrap their changes in bulk mode. Update merges
 * another set in by name, and CreateMemento and SetMemento convert to and from the dump form
 * through MementoFactoryData and MementoManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core.Data
{
    public class PropertySet : AObservableClass, IPropertySet
    {
        #region Constructor

        public PropertySet(String name)
        {
            _name = name;
        }

        public PropertySet(IPropertySet propertySetToCopy)
        {
            // The name and description go straight to the fields, so no change is raised. Update
            // then merges into an empty set, so every property and child set becomes a copy rather
            // than the source object.
            _description = propertySetToCopy.Description;
            _name = propertySetToCopy.Name;
            Update(propertySetToCopy);
        }

        #endregion // Constructor

        #region IPropertySet Implementation

        #region Public Properties

        [IncludeInMemento]
        public virtual string Description
        {
            get
            {
                // A null name or description reads as an empty string, and the field is set to
                // that on first read.
                if (_description == null)
                {
                    _description = "";
                }
                return _description;
            }
            set
            {
                // Setting an equal value, with null equal to null, does nothing, so FireChanged is
                // raised only on a real change.
                if (CompareHelper.CompareUsingEqualsConsideringNull(_description, value))
                {
                    return;
                }
                _description = value;
                this.FireChanged();
            }
        }
        private string _description;

        [IncludeInMemento]
        public virtual String Name
        {
            get
            {
                if (_name == null)
                {
                    _name = "";
                }
                return _name;
            }
            set
            {
                if (CompareHelper.CompareUsingEqualsConsideringNull(_name, value))
                {
                    return;
                }
                _name = value;
                this.FireChanged();
            }
        } 
        private string _name;

        #endregion // Public Properties

        #region Public Indexer

        public IProperty this[String propertyName]
        {
            get
            {
                lock (_properties)
                {
                    if (!Contains(propertyName))
                    {
                        // Lookups ignore case because keys are stored lowercased. A missing name
                        // throws KeyNotFoundException rather than returning null.
                        throw new KeyNotFoundException("Property '" + propertyName + "' ist in PropertySet '" + this.Name + "' nicht enthalten.");
                    }
                    return _properties[propertyName.ToLower()];
                }
            }
            set
            {
                // The key must match the assigned property's name, ignoring case. Assigning a
                // property named "speed" to set["Speed"] passes, while one named "Rate" throws.
                if (!value.Name.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new Exception("Implementierungs Fehler: angegebener Property Name (" + propertyName + ") bei PropertySet Indexer stimmt nicht mit IProperty.Name (" + value.Name + ") überein.");
                }
                lock (_properties)
                {
                    // When the name exists, SetAccess is called with the new and the existing
                    // property before Remove, because afterwards the old entry can't be looked up.
                    // Add then registers the new property. Monitor locks are reentrant, so these
                    // nested calls don't block the thread that already holds the lock.
                    if (Contains(propertyName))
                    {
                        Global.Core.Security.SecurityAccessManagerClassMember.SetAccess(value, this[propertyName]);
                        Remove(propertyName);
                    }
                    Add(value);
                }
            }
        } 

        #endregion // Public Indexer

        #region Public Methods

        public bool Contains(String propertyName)
        {
            lock (_properties)
            {
                return _properties.ContainsKey(propertyName.ToLower());
            }
        }

        public IList<String> PropertyNames
        {
            get
            {
                lock (_properties)
                {
                    // Builds a new list, so callers such as Clear can remove properties while
                    // walking it. Names keep their original casing.
                    List<string> propertyNames = new List<string>();
                    foreach (IProperty property in this)
                    {
                        propertyNames.Add(property.Name);
                    }
                    return propertyNames;
                }
            }
        }

        [IncludeInMemento]
        public IPropertySetCollection PropertySets
        {
            get
            {
                if (_propertySets == null)
                {
                    // Goes through the overridable factory method so a subclass can supply its own
                    // collection type.
                    _propertySets = CreateNewPropertySetCollection();
                }
                return _propertySets;
            }
        }
        protected IPropertySetCollection _propertySets; // so kann davon abgleiten werden

        protected virtual IPropertySetCollection CreateNewPropertySetCollection()
        {
            return new PropertySetCollection();
        }

        public bool Remove(String propertyName)
        {
            lock (_properties)
            {
                if (!Contains(propertyName)) { return false; }
                // The property is fetched before the entry is removed so it can still be handed to
                // UnregisterChild. An unknown name returns false with no change raised.
                IProperty property = this[propertyName];
                _properties.Remove(propertyName.ToLower());
                UnregisterChild(property);
                FireChanged();
                return true;
            }
        }

        /// <summary>
        /// Updates values in this instance with the values of the given instance.
        /// </summary>
        /// <param name="propertySet"></param>
        public virtual void Update(IPropertySet propertySet)
        {
            // Merges by name. A property already present, ignoring case, takes the incoming value
            // through its own Update, which keeps the instance and its subscribers. An unknown one
            // is added as a new Property copied from the incoming one. Properties missing from the
            // incoming set are kept.
            foreach (IProperty property in propertySet)
            {
                if (this.Contains(property))
                {
                    this[property.Name].Update(property);
                }
                else
                {
                    this.Add(new Property(property));
                }
            }
            PropertySets.Update(propertySet.PropertySets);
        }


        #endregion // Public Methods

        #region Private Properties
        protected Dictionary<String, IProperty> _properties = new Dictionary<string, IProperty>(); 
        #endregion
        #endregion // IPropertySet Implementation

        #region ICollection<IProperty> Implementation

        #region Public Methods

        public virtual void Add(IProperty item)
        {
            lock (_properties)
            {
                // An existing name, ignoring case, is replaced. The old property goes through
                // Remove, with UnregisterChild and its own FireChanged, before the new one is
                // stored, so a replacement raises two changes.
                if (Contains(item.Name))
                {
                    IProperty property = this[item.Name];
                    Remove(property);
                }
                _properties.Add(item.Name.ToLower(), item);
                RegisterChild(item);
                FireChanged();
            }
        }   

        public void Clear()
        {            
            lock (_properties)
            {
                // Bulk mode is started here only when no caller has already started it, and
                // stopped only in that case. As a result, a Clear nested inside SetMemento leaves
                // the outer bulk mode running.
                bool used = !BulkModeActive;
                if (used)
                {
                    BulkModeStart();
                }

                foreach (String propertyName in PropertyNames)
                {
                    Remove(propertyName);
                }

                // The field is read instead of the property so that clearing doesn't create an
                // empty nested collection.
                if (_propertySets != null)
                {
                    _propertySets.Clear();
                }

                 FireChanged();
                if (used)
                {
                    BulkModeStop();
                }
            }
        }

        public bool Contains(IProperty item)
        {
            return Contains(item.Name);
        }

        public void CopyTo(IProperty[] array, int arrayIndex)
        {
            throw new NotImplementedException("Programmatischer Fehler: Update() Methode nutzen.");
        } 

        #endregion // Public Methods

        #region Public Properties

        public int Count
        {
            get
            {
                lock (_properties)
                {
                    return _properties.Count;
                }
            }
        }        

        public bool IsReadOnly
        {
            get { return false; }
        }         

        public bool Remove(IProperty item)
        {
            return Remove(item.Name);
        }  


        #endregion

        #endregion // ICollection<IProperty> Implementation

        #region IEnumerable<IProperty> Implementation

        public IEnumerator<IProperty> GetEnumerator()
        {
            return _properties.Values.GetEnumerator();
        } 
        #endregion

        #region IEnumerable Implementation

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _properties.Values.GetEnumerator();
        } 

        #endregion


        // ---------------------------------------------------------

        #region Overriden Methods

        public override bool Equals(object obj)
        {
            // Two sets are equal when they are the same object or their names match ignoring case,
            // whatever they hold. GetHashCode hashes the lowercased name to match, so "Main" and
            // "MAIN" with different properties compare equal.
            if (obj == null) { return false; }

            if (base.Equals(obj)) { return true; }

            IPropertySet convertedObj = obj as IPropertySet;
            if (convertedObj == null) { return false; }

            if (Name.Equals(convertedObj.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return Name.ToLower().GetHashCode();
        }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("[PropertySet '{0}'", Name);
            foreach (IProperty prop in this)
            {
                sb.AppendFormat(", {0}", prop);
            }
            // The output is [PropertySet 'S', p1, p2, nested]. The nested part appears only when
            // at least one child set exists.
            if (this.PropertySets.Count > 0)
            {
                sb.AppendFormat(", {0}", PropertySets.ToString());
            }
            sb.Append("]");

            return sb.ToString();
        }

        #endregion // Overriden Methods


        // Implements cloning from a dumped object representation
        #region IMementoOriginator Implementation

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactoryData.CreatePropertySet(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            IPropertySet propertySetMemento = memento as IPropertySet;
            if (propertySetMemento == null) { throw new ArgumentException("Memento has to be of type IPropertySet."); }

            // Bulk mode spans the whole restore, and Clear sees it active and leaves it running.
            // The name and description are written to the fields, so they raise no change of their
            // own.
            BulkModeStart();

            _name = propertySetMemento.Name;
            _description = propertySetMemento.Description;

            Clear();
            foreach (IMemento childMemento in propertySetMemento)
            {
                // Each child memento is turned back into a live property and added. If a name
                // appears twice, the last one is kept.
                this.Add((IProperty)Global.Core.Memento.MementoManager.ConvertToOriginator(childMemento));
            }

            ((IMementoOriginator)PropertySets).SetMemento((IMemento)propertySetMemento.PropertySets);

            BulkModeStop();
        }

        #endregion
    }
}
