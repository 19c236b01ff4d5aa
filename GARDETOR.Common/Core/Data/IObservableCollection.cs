/*
 * Collection of T that raises Changing and Changed events, each with its own argument type, and
 * has a bulk mode that can be started and stopped.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
	public interface IObservableCollection<T> : ICollection<T> {
		bool BulkModeActive { get; }
		void BulkModeStart();
		void BulkModeStop();
		event ObservableCollectionChanged Changed;
		event ObservableCollectionChanging Changing;
	}

	/// <summary>
	/// Only two change kinds exist, Add and Remove; there is no member for clearing or replacing.
	/// </summary>
	public enum ObservableCollectionChangeAction {
		Add,
		Remove
	}

	public delegate void ObservableCollectionChanged(ObservableCollectionChangedEventArgs args);
	public delegate void ObservableCollectionChanging(ObservableCollectionChangingEventArgs args);
}
