/*
 * Extends the change arguments with a Cancel flag for a pending change, forwarding both
 * constructor forms unchanged to the base.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    public class ObservableCollectionChangingEventArgs : ObservableCollectionChangedEventArgs
    {
        public ObservableCollectionChangingEventArgs(ObservableCollectionChangeAction action, object newItem, object oldItem) : base(action, newItem, oldItem)
        {

        }

        public ObservableCollectionChangingEventArgs(ObservableCollectionChangeAction action, IList newItems, IList oldItems) : base(action, newItems, oldItems)
        {

        }

        public bool Cancel { get; set; }
    }
}
