/*
 * Observable object that may own observable children, has a start and stop bulk mode, and raises
 * Changed with arguments telling whether a child changed and which one.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
	public interface IObservableClass {
		bool BulkModeActive { get; }
		IList<IObservableClass> Childs { get; }
		void BulkModeStart();
		void BulkModeStop();
		event IObservableClassChanged Changed;
	}

	public delegate void IObservableClassChanged(IObservableClass sender, bool childHasChanged, IObservableClass changedChild);
}
