/*
 * Describes a change to an observable collection: the action plus lists of new and old items,
 * which both constructors guarantee are never null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    public class ObservableCollectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Wraps each non-null item in its own new list, so (Add, item, null) yields one new item
        /// and an empty OldItems.
        /// </summary>
        public ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction action, object newItem, object oldItem)
        {
            Action = action;

            NewItems = new List<object>();
            if (newItem != null)
            {
                NewItems.Add(newItem);
            }

            OldItems = new List<object>();
            if (oldItem != null)
            {
                OldItems.Add(oldItem);
            }
        }

        /// <summary>
        /// Keeps the caller's lists by reference, substituting a fresh empty list only for a null
        /// argument.
        /// </summary>
        public ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction action, IList newItems, IList oldItems)
        {
            Action = action;
            NewItems = newItems ?? new List<object>();
            OldItems = oldItems ?? new List<object>();
        }

        public ObservableCollectionChangeAction Action { get; }
        public IList NewItems { get; }
        public IList OldItems { get; }
    }
}
