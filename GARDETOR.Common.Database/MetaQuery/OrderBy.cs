/*
 * Represents one sort entry for a column with two independent direction flags. Both false means no
 * explicit direction, and both true is rejected at construction. Equality compares both flags and
 * the column against any IOrderBy.
 */
using System;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class OrderBy : IOrderBy
	{
		private IParticleColumn _column;
		private bool _ascending;
		private bool _descending;

		public OrderBy(IParticleColumn column, bool ascending, bool descending)
		{
			_column = column;

			// The column is assigned before this check, but the exception aborts construction, so
			// no instance with both flags set is ever produced.
			if (ascending & descending)
				throw new Exception("ascending und descending sind true, das geht nicht!");

			_ascending = ascending;
			_descending = descending;
		}

		public IParticleColumn Column
		{
			get { return _column; }
		}

		public bool Ascending
		{
			get { return _ascending; }
		}

		public bool Descending
		{
			get { return _descending; }
		}

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IOrderBy;

			if (castObj == null)
				return false;

			return (CompareHelper.CompareUsingEqualsConsideringNull(this.Ascending, castObj.Ascending) &&
					CompareHelper.CompareUsingEqualsConsideringNull(this.Descending, castObj.Descending) &&
					CompareHelper.CompareUsingEqualsConsideringNull(this.Column, castObj.Column));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
