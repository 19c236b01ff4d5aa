/*
 * Wraps an ICollection<T> and raises Changing before and Changed after each Add, Remove and Clear.
 * A Changing handler can set Cancel to veto the change. Changing runs inside the lock on
 * _lockObject, while Changed is raised after the lock is released. In bulk mode, Changing is still
 * raised per operation, but added and removed items are queued by BulkHandling. BulkModeStop then
 * raises at most one Add event and one Remove event carrying the queued items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
  public abstract class AObservableCollection<T> : IObservableCollection<T> {
    protected ICollection<T> _internalCollection;

    private bool _bulkModeActive;
    /// <summary>
    /// Used for <see cref="BulkModeStart" /> and <see cref="BulkModeStop" />.
    /// We need to save all added items to get fired later on by <see cref="Changed" />.
    /// </summary>
    private List<T> _bulkAdded = new List<T>();
    /// <summary>
    /// Shared by Add, Remove, Clear and BulkModeStart, and exposed as SyncRoot so subclasses and
    /// callers can take the same lock.
    /// </summary>
    protected object _lockObject = new object();

    /// <summary>
    /// Used for <see cref="BulkModeStart" /> and <see cref="BulkModeStop" />.
    /// We need to save all removed items to get fired later on by <see cref="Changed" />.
    /// </summary>
    private List<T> _bulkRemoved = new List<T>();

    #region Constructor

    public AObservableCollection(ICollection<T> collection) {
      _internalCollection = collection;
    }

    #endregion

    protected void FireChanging(ObservableCollectionChangingEventArgs args) {
      Changing?.Invoke(args);
    }

    protected void FireChanged(ObservableCollectionChangedEventArgs args) {
      Changed?.Invoke(args);
    }

    #region IObservableCollection<T> Members

    public event ObservableCollectionChanged Changed;

    public event ObservableCollectionChanging Changing;

    public bool BulkModeActive {
      get {
        return _bulkModeActive;
      }
    }

    /// <summary>
    /// Calling this again while bulk mode is already active discards items queued so far, so their
    /// changes are never reported.
    /// </summary>
    public void BulkModeStart() {
      lock (_lockObject) {
        _bulkModeActive = true;
        _bulkAdded.Clear();
        _bulkRemoved.Clear();
      }
    }

    /// <summary>
    /// The flag is cleared before the events, so handlers that modify the collection get ordinary
    /// per-item notifications. The Add event is always raised before the Remove event.
    /// </summary>
    public void BulkModeStop() {
      _bulkModeActive = false;

      if (_bulkAdded.Count > 0) {
        Changed?.Invoke(new ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction.Add, _bulkAdded, null));
      }

      if (_bulkRemoved.Count > 0) {
        Changed?.Invoke(new ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction.Remove, null, _bulkRemoved));
      }

      _bulkAdded.Clear();
      _bulkRemoved.Clear();
    }

    /// <summary>
    /// Collects the item for the notification at the end of the bulk mode.
    /// </summary>
    /// <returns> <c>true</c> if handled in bulk otherwhise <c>false</c> </returns>
    protected bool BulkHandling(ObservableCollectionChangeAction action, T item) {
      // Example in bulk mode: Add(a) then Remove(a) puts a in the added list and then takes it out
      // again, so nothing is reported for a. Remove(b) for an item that existed before bulk mode
      // queues b as removed. A later Add(b) moves it from the removed list to the added list, so b
      // is reported as added.
      if (_bulkModeActive) {
        switch (action) {
          case ObservableCollectionChangeAction.Add:
            _bulkAdded.Add(item);
            _bulkRemoved.Remove(item);
            break;
          case ObservableCollectionChangeAction.Remove:
            if (!_bulkAdded.Remove(item)) {
              _bulkRemoved.Add(item);
            }
            break;
          default:
            throw new NotImplementedException();
        }

        return true;
      }

      return false;
    }

    #endregion

    #region IEnumerable<T> Members

    public int Count {
      get {
        return _internalCollection.Count;
      }
    }

    public bool IsReadOnly {
      get {
        return _internalCollection.IsReadOnly;
      }
    }

    public bool IsSynchronized {
      get {
        return true;
      }
    }

    public object SyncRoot {
      get {
        return _lockObject;
      }
    }

    public void Add(T item) {
      lock (_lockObject) {
        var e = new ObservableCollectionChangingEventArgs(ObservableCollectionChangeAction.Add, item, null);
        FireChanging(e);
        if (e.Cancel) {
          return;
        }

        // The item enters the inner collection before BulkHandling, so the collection is current
        // even when the Changed notification is deferred.
        _internalCollection.Add(item);

        if (BulkHandling(ObservableCollectionChangeAction.Add, item)) {
          return;
        }
      }

      FireChanged(new ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction.Add, item, null));
    }

    public bool Remove(T item) {
      lock (_lockObject) {
        var e = new ObservableCollectionChangingEventArgs(ObservableCollectionChangeAction.Remove, null, item);
        FireChanging(e);
        if (e.Cancel) {
          return false;
        }

        // Removing an item that is not present returns false, and neither raises Changed nor
        // queues anything, although Changing was already raised for it.
        if (!_internalCollection.Remove(item)) {
          return false;
        }

        if (BulkHandling(ObservableCollectionChangeAction.Remove, item)) {
          return true;
        }
      }

      FireChanged(new ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction.Remove, null, item));
      return true;
    }

    public void Clear() {
      List<T> removedItems;
      lock (_lockObject) {
        // Changing receives the inner collection itself as the removed items, before it is
        // emptied.
        var e = new ObservableCollectionChangingEventArgs(ObservableCollectionChangeAction.Remove, null, _internalCollection);
        FireChanging(e);
        if (e.Cancel) {
          return;
        }

        // The snapshot lets the Changed arguments list the removed items after the inner
        // collection has been cleared.
        removedItems = new List<T>(_internalCollection);
        _internalCollection.Clear();
        if (_bulkModeActive) {
          // Each cleared item is queued as a remove, so earlier removes stay queued and adds made
          // during bulk mode cancel out.
          foreach (T item in removedItems) {
            BulkHandling(ObservableCollectionChangeAction.Remove, item);
          }
          return;
        }
      }

      FireChanged(new ObservableCollectionChangedEventArgs(ObservableCollectionChangeAction.Remove, null, removedItems));
    }

    public bool Contains(T item) {
      lock (_internalCollection) {
        return _internalCollection.Contains(item);
      }
    }

    public void CopyTo(T[] array, int arrayIndex) {
      _internalCollection.CopyTo(array, arrayIndex);
    }

    public void CopyTo(Array array, int index) {
      // The cast throws InvalidCastException if the array is not a T[].
      CopyTo((T[]) array, index);
    }

    /// <summary>
    /// Enumerates the inner collection directly, without taking the lock.
    /// </summary>
    public IEnumerator<T> GetEnumerator() {
      return _internalCollection.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return _internalCollection.GetEnumerator();
    }

    #endregion
  }
}
