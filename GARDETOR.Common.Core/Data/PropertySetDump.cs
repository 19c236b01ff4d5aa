/*
 * Holds the dump form of a property set: a name, a description, a dictionary of property dumps
 * keyed by exact property name, and a nested collection dump. It is built either empty with a name
 * or, in dump mode, from a live set by asking each property for its memento. Reading, enumeration
 * and Add work, while Clear, CopyTo, both Removes, Update and the indexer setter throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARDETOR.Common.Core.Data
{
    class PropertySetDump : AObservableClassDump, IPropertySet
    {
        public PropertySetDump(String name)
        {
            this.Name = name;
            Properties = new Dictionary<string,IProperty>();
            // This assignment has no effect because the PropertyNames setter discards values. The
            // names are always read back from the Properties keys.
            PropertyNames = new List<string>();
            PropertySets = new PropertySetCollectionDump();
        }

        public PropertySetDump(IPropertySet propertySet, IMementoMetaInformationLookUpTable metaInformationLookUpTable, Boolean dumpMode)
            : base(propertySet, metaInformationLookUpTable, dumpMode)
        {
            // Only dump mode captures properties. Otherwise this constructor assigns no Properties
            // of its own.
            if (dumpMode == true)
            {
                // Making a dump from a dump is rejected with ArgumentException.
                if (propertySet is PropertySetDump)
                {
                    throw new ArgumentException("Es wird versucht ein PropertySetDump Objekt aus einem PropertySetDump Objekt zu erstellen. Das ist übertrieben!");
                }

                Properties = new Dictionary<string, IProperty>();
                foreach (IProperty prop in propertySet)
                {
                    // Each property's memento is stored under the property's own name, with casing
                    // kept, so later lookups are case-sensitive.
                    Properties.Add(prop.Name, (prop as IMementoOriginator).CreateMemento(this.MetaInformationLookUpTable) as IProperty);
                }
            }
        }

        #region IPropertySet Members

        #region Public Indexer

        private Dictionary<String, IProperty> _properties;

        [MementoDataToInclude(MementoDataToInclude.IncludeReason.IndexerRepresentation)]
        public Dictionary<String, IProperty> Properties
        {
            get
            { 
                return _properties;
            }
            set
            {
                // Null becomes an empty dictionary, so Properties isn't left null by an
                // assignment.
                if (value == null)
                {
                    _properties = new Dictionary<string,IProperty>();
                    return;
                }

                _properties = value;

                // Entries whose value is null are removed from the given dictionary itself; for
                // example, {a: p, b: null} keeps only a. Keys are collected first because a
                // Dictionary can't be changed while it is being enumerated.
                List<String> propertiesToRemove = new List<string>();
                foreach (KeyValuePair<String, IProperty> prop in _properties)
                {
                    if (prop.Value == null)
                    {
                        propertiesToRemove.Add(prop.Key);
                    }
                }
                foreach (String propertyKey in propertiesToRemove)
                {
                    _properties.Remove(propertyKey);
                }
            }
        }

        public IProperty this[string propertyName]
        {
            get
            {
                // The lookup is case-sensitive, and an unknown name throws KeyNotFoundException.
                return Properties[propertyName];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        public int Count
        {
            get
            {
                return Properties.Count;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public IEnumerator<IProperty> GetEnumerator()
        {
            return Properties.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Properties.Values.GetEnumerator();
        }
        #endregion

        #region IPropertySet Members

        public string Description
        {
            get;
            set;
        }

        public bool IsReadOnly
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public IList<string> PropertyNames
        {
            get
            {
                return new List<string>(Properties.Keys);
            }
            set
            {}
        }

        public IPropertySetCollection PropertySets
        {
            get;
            set;
        }

        public void Add(IProperty item)
        {
            // A duplicate name overwrites the entry instead of throwing.
            if (Properties.ContainsKey(item.Name))
            {
                Properties[item.Name] = item;
                return;
            }
            Properties.Add(item.Name, item);
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(IProperty item)
        {
            return Contains(item.Name);
        }

        public bool Contains(string propertyName)
        {
            return Properties.ContainsKey(propertyName);
        }

        public void CopyTo(IProperty[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public bool Remove(IProperty item)
        {
            throw new NotSupportedException();
        }

        public bool Remove(string propertyName)
        {
            throw new NotSupportedException();
        }

        public void Update(IPropertySet propertySet)
        {
            throw new NotSupportedException();
        }

        #endregion

        // ----------------------------------

        #region Overriden Methods

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }

            PropertySetDump convertedObj = obj as PropertySetDump;
            if (convertedObj == null) { return false; }

            // Equality requires names equal ignoring case, the same property keys, each property
            // equal to its counterpart, and equal nested collection dumps.
            if (!Name.Equals(convertedObj.Name, StringComparison.CurrentCultureIgnoreCase)) { return false; }

            if (Properties.Count != convertedObj.Properties.Count) { return false; }
            foreach (String propKey in Properties.Keys)
            {
                if (!convertedObj.Contains(propKey)) { return false; }
            }

            foreach (PropertyDump item in convertedObj)
            {
                if (!this[item.Name].Equals(item)) { return false; }
            }

            if (!PropertySets.Equals(convertedObj.PropertySets)) { return false; }

            return true;
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Uses the same text format as PropertySet.ToString, and the nested part appears only
            // when child sets exist.
            sb.AppendFormat("[PropertySet '{0}'", Name);
            foreach (IProperty prop in this)
            {
                sb.AppendFormat(", {0}", prop);
            }
            if (PropertySets.Count > 0)
            {
                sb.AppendFormat(", {0}", PropertySets.ToString());
            }
            sb.Append("]");

            return sb.ToString();
        }

        #endregion // Overriden Methods
    }
}
