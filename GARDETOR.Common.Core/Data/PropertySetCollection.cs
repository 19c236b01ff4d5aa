/*
 * Keeps property sets in a dictionary keyed by lowercased name, so it holds one set per name,
 * ignoring case. Members that touch the map lock on the dictionary. Update merges another
 * collection in by name, and SetMemento rebuilds the collection from a dump through
 * MementoManager. Equals and GetHashCode look only at the names of the contained sets, not at
 * their contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GARDETOR.Common.Core.Data
{
    public class PropertySetCollection : IPropertySetCollection
    {
        #region IPropertySetCollection Members

        public bool Contains(string propertySetName)
        {
            lock (_propertySets)
            {
                // Compares every key in turn, ignoring case under the current culture, instead of
                // doing a single keyed lookup.
                foreach (String key in _propertySets.Keys)
                {
                    if (key.Equals(propertySetName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public IList<String> PropertySetNames
        {
            get
            {
                lock (_propertySets)
                {
                    List<string> propertySetNames = new List<string>();
                    foreach (IPropertySet propertySet in _propertySets.Values)
                    {
                        // The names come from the sets themselves, so they keep their original
                        // casing even though the keys are lowercased.
                        propertySetNames.Add(propertySet.Name);
                    }
                    return propertySetNames;
                }
            }
        }

        public bool Remove(string propertySetName)
        {
            lock (_propertySets)
            {
                // The name is lowercased to match the stored key. An unknown name returns false
                // and changes nothing.
                if (!_propertySets.ContainsKey(propertySetName.ToLower())) { return false; }
                _propertySets.Remove(propertySetName.ToLower());
                return true;
            }
        }

        public IPropertySet this[string propertySetName]
        {
            get
            {
                // Like the other members, this read takes the lock.
                lock (_propertySets)
                {
                    // An unknown name throws KeyNotFoundException, so check Contains first when
                    // the set may be absent.
                    if (!_propertySets.ContainsKey(propertySetName.ToLower()))
                    {
                        throw new KeyNotFoundException();
                    }
                    return _propertySets[propertySetName.ToLower()];
                }
            }
        }

        public virtual void Update(IPropertySetCollection propertySetCollection)
        {
            lock (_propertySets)
            {
                // Merges by name. An existing set takes the incoming one through its own Update,
                // which recurses into properties and nested sets. An unknown set is added as a new
                // PropertySet copy. Sets missing from the incoming collection stay in place.
                foreach (IPropertySet propertySet in propertySetCollection)
                {
                    if (Contains(propertySet.Name))
                    {
                        this[propertySet.Name].Update(propertySet);
                    }
                    else
                    {
                        this.Add(new PropertySet(propertySet));
                    }
                }
            }
        }

        #endregion

        #region ICollection<IPropertySet> Members

        public virtual void Add(IPropertySet item)
        {
            lock (_propertySets)
            {
                // An existing set with the same name, ignoring case, is replaced, so the last set
                // added wins. The stored key is the lowercased name.
                if (_propertySets.ContainsKey(item.Name.ToLower()))
                {
                    _propertySets.Remove(item.Name.ToLower());
                }
                _propertySets.Add(item.Name.ToLower(), item);
            }
        }

        public void Clear()
        {
            lock (_propertySets)
            {
                _propertySets.Clear();
            }
        }

        public bool Contains(IPropertySet item)
        {
            return Contains(item.Name);
        }

        public void CopyTo(IPropertySet[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            get { return _propertySets.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(IPropertySet item)
        {
            return Remove(item.Name);
        }

        #endregion

        #region IEnumerable<IPropertySet> Members

        public IEnumerator<IPropertySet> GetEnumerator()
        {
            return _propertySets.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _propertySets.Values.GetEnumerator();
        }

        #endregion



        // ------------------------------------
        protected IDictionary<String, IPropertySet> _propertySets = new Dictionary<string, IPropertySet>();


        #region Overriden Methods

        public override String ToString()
        {
            // An empty collection prints as an empty string. Otherwise the sets are numbered from
            // 1; for example, sets A and B give [PropertySetCollection with 2 Sets: #1
            // [PropertySet 'A'], #2 [PropertySet 'B']].
            if (this.Count == 0) { return ""; }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("[PropertySetCollection with {0} Sets: ", this.Count);
            Int32 i = 1;
            foreach (IPropertySet ps in this)
            {
                if (i == 1)
                {
                    sb.AppendFormat("#{0} {1}", i++, ps);
                }
                else
                {
                    sb.AppendFormat(", #{0} {1}", i++, ps);
                }
            }
            sb.Append("]");
            return sb.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }

            IPropertySetCollection other = obj as IPropertySetCollection; ;
            if (other == null) { return false; }

            // Beyond identity, equality only needs the same count and each of the other's names
            // present here. Contents aren't compared, so two collections that each hold one set
            // "A" with different properties are equal.
            if (base.Equals(obj)) { return true; }
            if (Count != other.Count) { return false; }

            foreach (IPropertySet propertySetOfOther in other)
            {
                if (!this._propertySets.ContainsKey(propertySetOfOther.Name.ToLower()))
                {
                    return false;
                }
            }

            return true;
        }


        public override int GetHashCode()
        {
            // Sums the sets' hash codes, so the order of the sets doesn't matter. PropertySet
            // entries hash by lowercased name, which keeps this in line with the name-only Equals.
            int HashCode = 0;
            foreach (IPropertySet propertySet in _propertySets.Values)
            {
                HashCode += propertySet.GetHashCode();
            }
            return HashCode;
        }

        #endregion // Overriden Methods


        #region IMementoOriginator Implementation

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactoryData.CreatePropertySetCollection(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            IPropertySetCollection propertySetCollectionMemento = memento as IPropertySetCollection;
            // Any memento that isn't an IPropertySetCollection raises ArgumentException before
            // anything is cleared.
            if (!(memento is IPropertySetCollection)) { throw new ArgumentException("Memento has to be of type IPropertySetCollection."); }

            // Existing sets are dropped first, so the result holds only the converted children. If
            // names repeat, the last one is kept because Add replaces.
            this.Clear();
            foreach (IMemento childMemento in propertySetCollectionMemento)
            {
                this.Add((IPropertySet)Global.Core.Memento.MementoManager.ConvertToOriginator(childMemento));
            }
        }

        #endregion
    }
}
