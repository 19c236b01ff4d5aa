/*
 * Wraps a sequence so it can act as a key compared by content: two keys are equal when their
 * sequences have the same length and pairwise equal elements in order, and the other side may also
 * be a bare IEnumerable. The hash code comes from the first element only.
 */
namespace GARDETOR.Common.Core.Data
{
	using System.Collections;

	public class EnumerableKey
	{
		private IEnumerable _enumerable;

		public EnumerableKey( IEnumerable enumerable )
		{
			_enumerable = enumerable;
		}

		public override bool Equals( object obj )
		{
			if(base.Equals( obj ))
				return true;

			IEnumerable enumerable = null;
			if(obj is EnumerableKey enumerableKey)
			{
				enumerable = enumerableKey._enumerable;
			}
			else
			{
				enumerable = obj as IEnumerable;
			}

			if(enumerable == null)
				return false;

			// The other sequence is re-enumerated from the start for each element, so the cost is
			// quadratic. Sequences of different length are not equal.
			int index = 0;
			foreach(var element in _enumerable)
			{
				bool elementFound = false;
				int innerIndex = 0;
				foreach(var elementOther in enumerable)
				{
					if(index.Equals( innerIndex ))
					{
						if(CompareHelper.CompareUsingEqualsConsideringNull( element, elementOther ))
						{
							elementFound = true;
							break;
						}
						else
						{
							return false;
						}
					}

					innerIndex++;
				}

				if(!elementFound)
					return false;
				index++;
			}

			// Counting the other side catches the case where it is longer; a shorter one has
			// already failed inside the loop because no element matched the index.
			int otherCount = 0;
			foreach(var elementOther in enumerable)
				otherCount++;

			return otherCount == index;
		}

		/// <summary>
		/// Only the first element counts, so an empty sequence and one starting with null both hash
		/// to 0, and sequences that compare equal still share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			foreach(var element in _enumerable)
			{
				if(null == element)
					return 0;
				else
					return element.GetHashCode();
			}
			return 0;
		}
	}
}
