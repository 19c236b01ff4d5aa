/*
 * Changes Add so that adding while an earlier item is current discards every item after it before
 * appending, and with no selection discards the whole timeline. The new item is always made
 * current and reported as Modified, regardless of AlwaysSetAddedItemAsCurrent.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    public class TimelineNavigatorAlterable<T> : TimelineNavigator<T>
    {
        public override void Add(T item)
        {
            lock (this._items)
            {
                if (this.CurrentItemIndex != this._items.Count - 1)
                {
                    if (this.CurrentItemIndex >= 0)
                    {
                        // Example: items a,b,c,d with index 1 give start 2 and count 2, leaving
                        // a,b before the new item.
                        int start = this.CurrentItemIndex + 1;
                        int count = this._items.Count - start;
                        this._items.RemoveRange(start, count);
                    }
                    else
                        this._items.Clear();             // CurrentItemIndex == -1 -> Keine Elemente sind selektiert -> Den gesamten Zeitstrahl löschen
                }

                while (this._items.Count >= this.MaxTimelineItems)
                    this._items.RemoveAt(0);
                
                this._items.Add(item);

                this.FireChanged(item, TimelineNavigatorChangeReason.Modified, this._items.Count - 1);
            }
        }
    }
}
