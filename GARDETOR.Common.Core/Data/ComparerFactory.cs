/*
 * Hands out comparers built from private nested classes: a plain equality comparer, ascending and
 * descending orders for IComparable types, a culture-aware case-insensitive string order, and a
 * string order that ranks integers numerically ahead of non-integers. Each Create call returns a
 * new instance.
 */
namespace GARDETOR.Common.Core.Data
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using GARDETOR.Common.Core.Conversion;

	public class ComparerFactory : IComparerFactory
	{
		private class EqualityComparerSimple<T> : EqualityComparer<T>
		{
			public override bool Equals( T x, T y )
			{
				// Calls Equals on x directly, so a null reference-type x throws rather than
				// comparing equal to null.
				return x.Equals( y );
			}

			public override int GetHashCode( T obj )
			{
				return obj.GetHashCode();
			}
		}

		private class Ascending<T> : IComparer<T> where T : IComparable<T>
		{
			public int Compare( T x, T y )
			{
				return x.CompareTo( y );
			}
		}

		private class Descending<T> : IComparer<T> where T : IComparable<T>
		{
			public int Compare( T x, T y )
			{
				// Swapping the operands reverses the ascending order.
				return y.CompareTo( x );
			}
		}

		private class AscendingCaseInvariant : IComparer<string>
		{
			public int Compare( string x, string y )
			{
				return string.Compare( x, y, StringComparison.CurrentCultureIgnoreCase );
			}
		}

		private class AscendingStringAsInt<T> : IComparer<T> where T : IComparable<T>
		{
			public int Compare( T x, T y )
			{
				// Delegates to the non-generic comparer below, creating one per comparison.
				var comparer = new AscendingStringAsInt();

				return comparer.Compare( x, y );
			}
		}

		private class AscendingStringAsInt : IComparer
		{
			/// <summary>
			/// Values that ParseHelper.Int32TryParse accepts under the current culture sort
			/// numerically and before every non-integer; non-integers sort among themselves
			/// case-insensitively. Example: "10", "9", "b", "A" order as 9, 10, A, b.
			/// </summary>
			public int Compare( object x, object y )
			{
				var xAsString = x.ToString();
				var yAsString = y.ToString();

				int xAsInt = 0;
				int yAsInt = 0;
				bool xIsInt = false;
				bool yIsInt = false;

				xIsInt = ParseHelper.Int32TryParse( xAsString, CultureInfo.CurrentCulture, out xAsInt );
				yIsInt = ParseHelper.Int32TryParse( yAsString, CultureInfo.CurrentCulture, out yAsInt );

				if(!xIsInt && !yIsInt)
				{
					return string.Compare( xAsString, yAsString, StringComparison.CurrentCultureIgnoreCase );
				}

				if(xIsInt && !yIsInt)
					return -1;

				if(!xIsInt && yIsInt)
					return 1;

				return xAsInt.CompareTo( yAsInt );
			}
		}

		public IEqualityComparer<T> CreateEqualityComparerSimple<T>()
		{
			return new EqualityComparerSimple<T>();
		}

		public IComparer<T> CreateAscending<T>() where T : IComparable<T>
		{
			return new Ascending<T>();
		}

		public IComparer<T> CreateDescending<T>() where T : IComparable<T>
		{
			return new Descending<T>();
		}

		public IComparer<string> CreateStringAscendingCaseInsensitive()
		{
			return new AscendingCaseInvariant();
		}

		public IComparer<string> CreateIntAsStringAscending()
		{
			return new AscendingStringAsInt<string>();
		}
	}
}
