/*
 * Pairs a watched object of type T with a flag that reports whether that object has expired.
 */
namespace GARDETOR.Common.Core.Data {
	public interface IObjectLifeTimeWatcher<T> {
		bool ObjectExpired { get; }
		T WatchedObject { get; }
	}
}
