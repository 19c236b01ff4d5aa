/*
 * Propagates change notifications up a tree of observable objects. A parent subscribes to each
 * registered child and re-raises the child's Changed as its own, naming the child that changed.
 * Between BulkModeStart and BulkModeStop, notifications are recorded instead of raised. They are
 * replayed once when bulk mode ends.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
  public abstract class AObservableClass : IObservableClass {
    private List<IObservableClass> _bulkModeFireChangedForChilds = new List<IObservableClass>();
    private List<IObservableClass> _childs = new List<IObservableClass>();

    private bool _bulkModeActive;
    private bool _bulkModeFireChanged;

    #region IObservableClass Members

    public IList<IObservableClass> Childs {
      get {
        return _childs;
      }
    }

    protected void RegisterChild(IObservableClass child) {
      lock (_childs) {
        child.Changed += Child_Changed;
        _childs.Add(child);
      }
    }

    protected void UnregisterChild(IObservableClass child) {
      lock (_childs) {
        child.Changed -= Child_Changed;
        _childs.Remove(child);
      }
    }

    /// <summary>
    /// When childHasChanged is true, the sender is itself forwarding a descendant's change, so that
    /// descendant is passed on. Otherwise the sender is reported, so the originally changed object
    /// travels up the whole tree.
    /// </summary>
    private void Child_Changed(IObservableClass sender, bool childHasChanged, IObservableClass changedChild) {
      FireChildChanged(childHasChanged ? changedChild : sender);
    }

    public bool BulkModeActive {
      get {
        return _bulkModeActive;
      }
    }

    public void BulkModeStart() {
      _bulkModeActive = true;
    }

    /// <summary>
    /// Raises the deferred self change first, then one event per distinct changed child in the
    /// order each first changed.
    /// </summary>
    public void BulkModeStop() {
      _bulkModeActive = false;

      // Fire for sender itself
      if (_bulkModeFireChanged) {
        _bulkModeFireChanged = false;
        Changed?.Invoke(this, false, null);
      }

      // Fire changed for every registered child which has changed during the bulk mode
      foreach (var changedChild in _bulkModeFireChangedForChilds) {
        Changed?.Invoke(this, true, changedChild);
      }

      _bulkModeFireChangedForChilds.Clear();
    }

    public event IObservableClassChanged Changed;

    #endregion

    #region PROTECTED METHODS

    protected void FireChildChanged(IObservableClass changedChild) {
      if (_bulkModeActive) {
        // A child that changes several times during bulk mode is queued once and reported once.
        if (!_bulkModeFireChangedForChilds.Contains(changedChild)) {
          _bulkModeFireChangedForChilds.Add(changedChild);
        }
      }
      else {
        Changed?.Invoke(this, true, changedChild);
      }
    }

    protected void FireChanged() {
      if (_bulkModeActive) {
        _bulkModeFireChanged = true;
      }
      else {
        Changed?.Invoke(this, false, null);
      }
    }

    #endregion
  }
}
