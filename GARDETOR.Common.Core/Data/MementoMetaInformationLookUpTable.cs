/*
 * Keeps a two-way map between meta-information IDs and meta-information objects, plus a name-keyed
 * set of reusable mementos for sub-elements. The table is either built empty or loaded from a
 * property set in which each child set becomes a MementoMetaInformation, except the specially
 * named reusable-mementos set, which is loaded last. GetLookUpTableRepresentation writes the same
 * shape back out. Both meta-information dictionaries are guarded by a lock on
 * _metaInformationDictionary1.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data
{
    internal class MementoMetaInformationLookupTable : IMementoMetaInformationLookUpTable
    {
        /// <summary>
        /// Maps ID to meta information; all lookups by ID use this dictionary.
        /// </summary>
        private IDictionary<string, IMementoMetaInformation> _metaInformationDictionary1 = new Dictionary<string, IMementoMetaInformation>();
        /// <summary>
        /// The reverse map is keyed by the meta-information object itself, so Contains depends on
        /// that type's Equals and GetHashCode. The type indexer uses it to find the ID of an
        /// already stored instance.
        /// </summary>
        private IDictionary<IMementoMetaInformation, string> _metaInformationDictionary2 = new Dictionary<IMementoMetaInformation, string>();

        #region Constructors

        public MementoMetaInformationLookupTable()
        {

        }

        public MementoMetaInformationLookupTable(IPropertySet lookUpTableRepresentation)
        {
            IPropertySet reusableMementosRep = null;
            foreach (IPropertySet propertySet in lookUpTableRepresentation.PropertySets)
            {
                // The reusable set is held back and loaded after the loop, once every
                // meta-information entry exists, because each reusable memento is created against
                // this table.
                if (propertySet.Name.Equals(Global.Core.Memento.MementoHelper.PropertySetNameReusableMementosForSubElements))
                {
                    reusableMementosRep = propertySet;
                    continue;
                }

                MementoMetaInformation info = new MementoMetaInformation(propertySet);
                Add(info);
            }

            if (reusableMementosRep != null)
            {
                this.LoadReusableMementosForSubElements(reusableMementosRep);
            }
        }

        #endregion

        #region Properties

        public IDictionary<string, IMemento> ReusableMementosForSubElements { get; } = new Dictionary<string, IMemento>();

        #endregion

        private void LoadReusableMementosForSubElements(IPropertySet reusableMementosRepresentation)
        {
            foreach (IPropertySet reusableMementosPropertySetRep in reusableMementosRepresentation.PropertySets)
            {
                IMemento reusableMemento = Global.Core.Memento.CreateMemento(reusableMementosPropertySetRep, this);
                // Dictionary.Add throws ArgumentException if two reusable sets share a name.
                this.ReusableMementosForSubElements.Add(reusableMementosPropertySetRep.Name, reusableMemento);
            }
        }

        public void Add(IMementoMetaInformation mementoMetaInformation)
        {
            // Monitor locks are reentrant, so the nested lock taken by Contains on the same thread
            // does not block.
            lock (this._metaInformationDictionary1)
            {
                // An entry that compares equal to a stored one is ignored. A different entry with
                // an ID that is already used makes the dictionary Add below throw
                // ArgumentException.
                if (this.Contains(mementoMetaInformation))
                {
                    return;
                }
                this._metaInformationDictionary1.Add(mementoMetaInformation.ID, mementoMetaInformation);
                this._metaInformationDictionary2.Add(mementoMetaInformation, mementoMetaInformation.ID);
            }
        }

        public void Add(Type originatorType, Type mementoType)
        {
            this.Add(new MementoMetaInformation(originatorType, mementoType));
        }

        public bool Contains(IMementoMetaInformation mementoMetaInformation)
        {
            lock (this._metaInformationDictionary1)
            {
                return this._metaInformationDictionary2.ContainsKey(mementoMetaInformation);
            }
        }

        /// <summary>
        /// Adds to the target only the entries and reusable-memento keys it lacks; existing target
        /// entries are left as they are. A null target does nothing. Reusable mementos are added as
        /// the same IMemento references.
        /// </summary>
        public void Copy(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (metaInformationLookUpTable == null)
            {
                return;
            }

            lock (this._metaInformationDictionary1)
            {
                foreach (KeyValuePair<string, IMementoMetaInformation> item in _metaInformationDictionary1)
                {
                    if (!metaInformationLookUpTable.Contains(item.Value))
                    {
                        metaInformationLookUpTable.Add(item.Value);
                    }
                }

                foreach (KeyValuePair<string, IMemento> item in this.ReusableMementosForSubElements)
                {
                    if (!metaInformationLookUpTable.ReusableMementosForSubElements.ContainsKey(item.Key))
                    {
                        metaInformationLookUpTable.ReusableMementosForSubElements.Add(item.Key, item.Value);
                    }
                }
            }
        }

        public IMementoMetaInformation this[Type originatorType, Type mementoType]
        {
            get
            {
                // This is a probe built from the two types. If an equal entry is already stored,
                // the reverse map gives its ID and the forward map returns that stored instance
                // rather than the probe.
                MementoMetaInformation mementoMetaInformation = new MementoMetaInformation(originatorType, mementoType);
                lock (this._metaInformationDictionary1)
                {
                    if (!this.Contains(mementoMetaInformation))
                    {
                        this.Add(mementoMetaInformation);
                    }
                    return this._metaInformationDictionary1[this._metaInformationDictionary2[mementoMetaInformation]];
                }
            }
        }

        public IMementoMetaInformation this[IPropertySet mementoPropertySetRepresentation]
        {
            get
            {
                // The set must carry the meta-information ID property, and its value is cast to
                // string. The set's name is used only in the error message.
                IProperty propertyMetaInformationID = mementoPropertySetRepresentation[Global.Core.Memento.MementoHelper.PropertyNameMetaInformationID];
                return this.GetMetaInformationByID((string)propertyMetaInformationID.Value, mementoPropertySetRepresentation.Name);
            }
        }

        public IMementoMetaInformation this[string metaInformationID] { get { return this.GetMetaInformationByID(metaInformationID); } }

        private IMementoMetaInformation GetMetaInformationByID(string metaInformationID, string mementoClassName = null)
        {
            lock (this._metaInformationDictionary1)
            {
                if (_metaInformationDictionary1.ContainsKey(metaInformationID)) return _metaInformationDictionary1[metaInformationID];
            }

            // Builds the KeyNotFoundException message, which includes the memento name when known,
            // the ID, and the current entry count.
            string sMsg = "MetaInformation";

            if (mementoClassName != null)
                sMsg += " für Memento '" + mementoClassName + "'";

            sMsg += " mit id '" + metaInformationID + "' nicht in LookUpTable (count " + _metaInformationDictionary1.Count + ") enthalten.";
            throw new KeyNotFoundException(sMsg);
        }

        public IPropertySet GetLookUpTableRepresentation()
        {
            IPropertySet metaInformationSet = Global.Core.Memento.MementoHelper.CreatePropertySet(Global.Core.Memento.MementoHelper.PropertySetNameMetaInformationLookUpTable);
            foreach (KeyValuePair<string, Data.IMementoMetaInformation> item in this._metaInformationDictionary1)
            {
                IPropertySet metaInfoSet = item.Value.Representation;
                metaInformationSet.PropertySets.Add(metaInfoSet);
            }

            // The reusable-mementos set is always added, even when empty, matching the shape the
            // constructor reads.
            var reusableMementosSet = Global.Core.Memento.MementoHelper.CreatePropertySet(Global.Core.Memento.MementoHelper.PropertySetNameReusableMementosForSubElements);
            metaInformationSet.PropertySets.Add(reusableMementosSet);
            foreach (KeyValuePair<string, IMemento> item in this.ReusableMementosForSubElements)
            {
                IPropertySet mementosPropSet = item.Value.PropertySetRepresentation;
                // Renames the representation to its dictionary key so that
                // LoadReusableMementosForSubElements restores the memento under the same key.
                mementosPropSet.Name = item.Key;
                reusableMementosSet.PropertySets.Add(mementosPropSet);
            }
            return metaInformationSet;
        }
    }
}
