/*
 * An abstract row collection that leaves counting, key lookup, indexed access and enumeration to
 * subclasses, with Count marked for inclusion in mementos.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database
{
    public abstract class ADataRowCollection : IDataRowCollection
    {
        protected ADataRowCollection()
        {
        }

        [IncludeInMemento]
        public abstract long Count { get; }

        public abstract IDataRow Find(object[] keys);
        public abstract IDataRow Find(object key);

        public abstract IDataRow this[long rowIndex] { get; }

        #region IEnumerable methods
        public abstract IEnumerator GetEnumerator();
        #endregion
    }
}
