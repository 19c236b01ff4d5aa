/*
 * Keeps a bounded, ordered list of items with one current position that can move back and forward,
 * and reports every change through two events. All index changes go through the CurrentItemIndex
 * setter, which clamps to the last item and raises CurrentChanged. FireChanged sets the index
 * first and then raises Changed, so handlers see CurrentChanged before Changed. Mutating methods
 * lock on _items and raise their events while holding that lock. An index of -1 means nothing is
 * selected, and Current then returns a default value.
 */
using System;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    public class TimelineNavigator<T> : ITimelineNavigator<T>
    {
        public event TimelineNavigatorCurrentChanged<T> CurrentChanged;
        public event TimelineNavigatorChanged<T> Changed;

        protected void FireChanged(T element, TimelineNavigatorChangeReason reason, int newIndex)
        {
            this.CurrentItemIndex = newIndex;
            this.Changed?.Invoke(this, element, reason);
        }

        public bool AlwaysSetAddedItemAsCurrent { get; set; }

        protected int CurrentItemIndex
        {
            get
            {
                return this._currentItemIndex;
            }
            set
            {
                // Only the upper end is clamped: with 3 items, 5 becomes 2, while -1 is kept to
                // mean no selection.
                this._currentItemIndex = value < this.TimelineItemCount ? value : this.TimelineItemCount - 1;

                this.CurrentChanged?.Invoke(this, this.Current);
            }
        }

        private int _currentItemIndex = -1;

        public virtual T Current
        {
            get
            {
                lock (this._items)
                {
                    if (this.CurrentItemIndex >= 0)
                        return this._items[this.CurrentItemIndex];

                    return Global.Core.Reflection.ReflectionManager.GetDefaultValue<T>();
                }
            }
        }

        public int CurrentIndex
        {
            get
            {
                return this.CurrentItemIndex;
            }
            // Unlike the mutating methods, this setter takes no lock, and assigning the index it
            // already has raises nothing.
            set
            {
                if (this._currentItemIndex == value)
                    return;

                this.CurrentItemIndex = value;
            }
        }

        public int TimelineItemCount
        {
            get
            {
                return this._items.Count;
            }
        }

        protected List<T> _items = new List<T>();
        protected int _maxTimelineItems = 20;

        public virtual int MaxTimelineItems
        {
            get
            {
                return this._maxTimelineItems;
            }
            // The new limit does not trim existing items; trimming happens on the next Add.
            set
            {
                if (value < 2)
                    throw new NotSupportedException("Die Timeline muss mindestens 2 Elemente umfassen.");

                this._maxTimelineItems = value;
            }
        }

        public virtual void Add(T item)
        {
            lock (this._items)
            {
                int selectedElementIndex = this.CurrentItemIndex;

                // Example with limit 3, items a,b,c and c current: a is dropped and the selection
                // moves from 2 to 1. Then d is appended, and because 1 is the new second-to-last
                // index the selection follows to d at 2. An empty timeline at -1 also follows,
                // since -1 equals 1 - 2, so the first item added becomes current.
                while (this._items.Count >= this.MaxTimelineItems)
                {
                    this._items.RemoveAt(0);
                    selectedElementIndex = Math.Max(0, selectedElementIndex = selectedElementIndex - 1);
                }
                
                this._items.Add(item);

                if (this.AlwaysSetAddedItemAsCurrent || selectedElementIndex == this._items.Count - 2)
                    selectedElementIndex = this._items.Count - 1;

                this.FireChanged(item, TimelineNavigatorChangeReason.Added, selectedElementIndex);
            }
        }

        public virtual T Back()
        {
            lock (this._items)
            { 
                if (this.CurrentItemIndex > 0)
                {
                    int temp = this.CurrentItemIndex - 1;
                    this.CurrentItemIndex = temp;
                }
            }

            return this.Current;
        }

        public virtual T Forward()
        {
            lock (this._items)
            {
                if (this.CurrentItemIndex < this._items.Count - 1)
                {
                    int temp = this.CurrentItemIndex + 1;
                    this.CurrentItemIndex = temp;
                }
            }

            return this.Current;
        }

        public T Get(int index)
        {
            return this._items[index];
        }

        public void RemoveCurrent()
        {
            lock (this._items)
            {
                T current = this.Current;
                // Requires a selection, because at -1 RemoveAt throws ArgumentOutOfRangeException.
                // The index is then kept, so the next item becomes current, or it moves to the new
                // last item if the removed one was last. Removing the only item leaves -1.
                this._items.RemoveAt(this.CurrentItemIndex);

                int index = this.CurrentItemIndex;

                if (this.CurrentItemIndex >= this._items.Count)
                    index = this._items.Count - 1;

                this.FireChanged(current, TimelineNavigatorChangeReason.Removed, index);
            }
        }

        protected void Remove(int itemIndex)
        {
            lock (this._items)
            { 
                T current = this._items[itemIndex];
                this._items.RemoveAt(itemIndex);

                int index = this.CurrentItemIndex;

                // Only a selection after the removed slot shifts down. A selection on the removed
                // slot stays put, and if that was the last slot the setter's clamp moves it to the
                // new last item. When the selection does shift, CurrentChanged is raised twice.
                if (this.CurrentItemIndex > itemIndex)
                {
                    int temp = this.CurrentItemIndex - 1;
                    this.CurrentItemIndex = temp;
                    index = temp;
                }

                this.FireChanged(current, TimelineNavigatorChangeReason.Removed, index);
            }
        }

        public void Clear()
        {
            lock (this._items)
            { 
                if (this._items.Count > 0)
                {
                    this._items.Clear();
                    this.FireChanged(Global.Core.Reflection.ReflectionManager.GetDefaultValue<T>(), TimelineNavigatorChangeReason.Cleared, -1);    // Kein Element gewählt, daher -1
                }
            }
        }

        public void Reset()
        {
            lock (this._items)
            { 
                if (this._items.Count > 1)
                {
                    T element = this._items[this._items.Count - 1];

                    this._items.Clear();
                    this._items.Add(element);

                    // Changed carries the default value, not the kept item; with one item or none,
                    // nothing happens.
                    this.FireChanged(Global.Core.Reflection.ReflectionManager.GetDefaultValue<T>(), TimelineNavigatorChangeReason.Reset, 0);    // Einziges Element gewählt
                }
            }
        }
    }
}
