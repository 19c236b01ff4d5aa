/*
 * Extends the observable collection with a List<T> backing store, index-based access, and the
 * non-generic IList interface. Insert and RemoveAt raise the same Changing and Changed events as
 * the base, work under the base's lock object, and can be cancelled by Changing handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GARDETOR.Common.Core.Data
{
    /// <summary>
    /// Implements an ObservableList class that allow you to be notified of changes to the list.
    /// </summary>
    public class ObservableList<T> : AObservableCollection<T>, IList<T>, IList
    {
        private List<T> _internalList;

        public ObservableList()
            : base(new List<T>())
        {
            // The cast relies on _internalCollection being the List<T> passed to the base
            // constructor above.
            this._internalList = (List<T>)_internalCollection;
        }

        new public T this[int index]
        {
            get { return this._internalList[index]; }
            // Assignment is a Remove followed by an Add, so listeners see two events. If a
            // Changing handler cancels the Insert, the old item stays removed.
            set
            {
                RemoveAt(index);
                Insert(index, value);
            }
        }

        #region IList<T> Members

        object IList.this[int index]
        {
            get { return this[index]; }
            // The cast throws InvalidCastException for a value of the wrong type, and
            // NullReferenceException for null when T is a value type.
            set { this[index] = (T)value; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public int Add(object value)
        {
            base.Add((T)value);
            // The item is taken to be appended, so Count - 1 after the Add is its index.
            return Count - 1;
        }

        public bool Contains(object value)
        {
            return base.Contains((T)value);
        }

        public int IndexOf(object value)
        {
            return IndexOf((T)value);
        }

        public int IndexOf(T item)
        {
            return this._internalList.IndexOf(item);
        }

        public void Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        public new void Insert(int index, T item)
        {
            lock (this._lockObject)
            {
                var args = new ObservableCollectionChangingEventArgs(ObservableCollectionChangeAction.Add, item, null);
                FireChanging(args);

                // A cancelled insert returns before the list changes, and no Changed event is
                // raised.
                if (args.Cancel) return;

                this._internalList.Insert(index, item);

                // When BulkHandling returns true, the per-item Changed event is not raised here.
                if (BulkHandling(ObservableCollectionChangeAction.Add, item)) return;
            }

            // Changed is raised after the lock is released, so handlers do not run while holding
            // it.
            FireChanged(new ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction.Add, item, null));
        }

        public void Remove(object value)
        {
            base.Remove((T)value);
        }

        public new void RemoveAt(int index)
        {
            T item;
            lock (this._lockObject)
            {

                // The item is read first so that Changing listeners see what will be removed. An
                // invalid index throws ArgumentOutOfRangeException from the list.
                item = this._internalList[index];
                var args = new ObservableCollectionChangingEventArgs(ObservableCollectionChangeAction.Remove, null, item);
                FireChanging(args);

                if (args.Cancel) return;

                this._internalList.RemoveAt(index);

                if (BulkHandling(ObservableCollectionChangeAction.Remove, item)) return;
            }
            FireChanged(new ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction.Remove, null, item));
        }

        #endregion // IList<T> Members
    }
}
