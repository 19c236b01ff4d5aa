/*
 * Holds the dump form of a property set collection: a plain dictionary from set name to set dump,
 * marked for mementos as the indexer representation. Building from a live collection turns each
 * set into its memento through CreateMemento with the shared lookup table. Reading, counting,
 * enumeration and Add work, while Clear, CopyTo, both Removes and Update throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GARDETOR.Common.Core.Data
{
    class PropertySetCollectionDump : AMemento, IPropertySetCollection
    {
        internal PropertySetCollectionDump()
        {
            // Starts with an empty dictionary so that Add and the readers work on a freshly
            // created dump.
            PropertySets = new Dictionary<string, IPropertySet>();
        }

        public PropertySetCollectionDump(IPropertySetCollection toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
            // Keys are the set names exactly as given. Unlike PropertySetCollection, lookups here
            // are case-sensitive, and names that differ only in case get separate entries.
            PropertySets = new Dictionary<string, IPropertySet>();

            foreach (IPropertySet ps in toDump)
            {
                PropertySets.Add(ps.Name, (ps as IMementoOriginator).CreateMemento(this.MetaInformationLookUpTable) as IPropertySet);
            }
        }

        /// <summary>
        /// This overload doesn't assign PropertySets itself, so the dictionary must be set before
        /// any member reads it.
        /// </summary>
        public PropertySetCollectionDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }

        #region Data

        [MementoDataToInclude(MementoDataToInclude.IncludeReason.IndexerRepresentation)]
        public IDictionary<String, IPropertySet> PropertySets { get; set; }

        #endregion

        #region IPropertySetCollection Members

        public IPropertySet this[string propertySetName]
        {
            get { return PropertySets[propertySetName]; }
        }

        public int Count
        {
            get
            {
                return PropertySets.Count;
            }
            // Count is computed from the dictionary, and its setter exists only to throw.
            set
            {
                throw new NotSupportedException();
            }
        }

        public bool IsReadOnly
        {
            get;
            set;
        }

        public IList<string> PropertySetNames
        {
            get
            {
                // Rebuilt from the keys on every read, and assigned values are discarded.
                return new List<string>(PropertySets.Keys);
            }
            set
            {}
        }

        public void Add(IPropertySet item)
        {
            // Dictionary.Add throws ArgumentException when the exact name already exists, where
            // PropertySetCollection.Add would replace it.
            PropertySets.Add(item.Name, item);
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(IPropertySet item)
        {
            return Contains(item.Name);
        }

        public bool Contains(string propertySetName)
        {
            return PropertySets.ContainsKey(propertySetName);
        }

        public void CopyTo(IPropertySet[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public IEnumerator<IPropertySet> GetEnumerator()
        {
            return PropertySets.Values.GetEnumerator();
        }

        public bool Remove(IPropertySet item)
        {
            throw new NotSupportedException();
        }

        public bool Remove(string propertySetName)
        {
            throw new NotSupportedException();
        }

        public void Update(IPropertySetCollection propertySetCollection)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return PropertySets.Values.GetEnumerator();
        }

        #endregion


        // ----------------------------------
        #region Overriden Methods

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }

            PropertySetCollectionDump convertedObj = obj as PropertySetCollectionDump;
            if (convertedObj == null) { return false; }

            // Equal dumps hold the same keys, compared case-sensitively, and each set equals its
            // counterpart. The other's items are looked up here by Name, which matches the key
            // when the dump was built from a collection.
            if (this.PropertySets.Count != convertedObj.PropertySets.Count) { return false; }
            foreach (String psKey in this.PropertySets.Keys)
            {
                if (!convertedObj.PropertySets.ContainsKey(psKey)) { return false; }
            }

            foreach (IPropertySet item in convertedObj)
            {
                if (!this.PropertySets[item.Name].Equals(item)) { return false; }
            }
            return true;
        }

        public override int GetHashCode()
        {
            int HashCode = 0;
            foreach (IPropertySet propertySet in PropertySets.Values)
            {
                HashCode += propertySet.GetHashCode();
            }
            return HashCode;
        }

        public override String ToString()
        {
            // Uses the same text format as PropertySetCollection.ToString, and an empty dump gives
            // an empty string.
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

        #endregion // Overriden Methods
    }
}
