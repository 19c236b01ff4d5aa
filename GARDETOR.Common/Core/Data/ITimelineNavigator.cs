namespace GARDETOR.Common.Core.Data {
	/// <summary>
	/// Provides methods to navigate through timelines containing elements of type T.
	/// </summary>
	/// <typeparam name="T"> The type of the elements in the timeline. </typeparam>
	public interface ITimelineNavigator<T> {
		/// <summary>
		/// Returns or sets a value indicating if the element which was last added to the timeline should always become the current element.
		/// </summary>
		/// <value>true if the most recently added element should always become the current element; otherwise false.</value>
		bool AlwaysSetAddedItemAsCurrent { get; set; }

		/// <summary>
		/// The element at CurrentIndex.
		/// </summary>
		T Current { get; }

		/// <summary>
		/// Gets or sets the index of the current element.
		/// </summary>
		/// <value>The index of the current element.</value>
		int CurrentIndex { get; set; }

		/// <summary>
		/// Gets or sets the maximum number of items in timeline.
		/// </summary>
		/// <value>The maximum number of items in timeline.</value>
		int MaxTimelineItems { get; set; }

		/// <summary>
		/// Gets the number of items in timeline.
		/// </summary>
		/// <value>The number of items in timeline.</value>
		int TimelineItemCount { get; }

		/// <summary>
		/// Adds an element to the end of the timeline.
		/// </summary>
		/// <param name="item">The element to add to the timeline. The value can be null.</param>
		void Add(T item);

		/// <summary>
		/// Returns the previous element from the timeline and sets it as the current element.
		/// </summary>
		/// <returns>The previous element from the timeline is returned.</returns>
		T Back();

		/// <summary>
		/// Returns the next element from the timeline and sets it as the current element.
		/// </summary>
		/// <returns>The next element from the timeline is returned.</returns>
		T Forward();

		/// <summary>
		/// Returns the element at the specified index from the timeline.
		/// </summary>
		/// <param name="index">The zero-based index of the element to get.</param>
		/// <returns>The item currently at <paramref name="index"/>.</returns>
		T Get(int index);

		/// <summary>
		/// Removes the current element.
		/// </summary>
		void RemoveCurrent();

		/// <summary>
		/// Raises Changed with the reason Clear.
		/// </summary>
		void Clear();

		/// <summary>
		/// Raises Changed with the reason Reset, which is a separate reason from Clear.
		/// </summary>
		void Reset();

		/// <summary>
		/// Raised with the new current element whenever the current element changes.
		/// </summary>
		event TimelineNavigatorCurrentChanged<T> CurrentChanged;

		/// <summary>
		/// Raised with the element concerned and the reason for each change.
		/// </summary>
		event TimelineNavigatorChanged<T> Changed;
	}

	public enum TimelineNavigatorChangeReason {
		Added,
		/// <summary>
		/// Used when an added item pushes the count past MaxTimelineItems and older items are cut
		/// off.
		/// </summary>
		AddedAndTruncated,
		Removed,
		Cleared,
		Reset,
		Modified
	}

	public delegate void TimelineNavigatorChanged<T>(ITimelineNavigator<T> sender, T element, TimelineNavigatorChangeReason reason);
	public delegate void TimelineNavigatorCurrentChanged<T>(ITimelineNavigator<T> sender, T current);
}
