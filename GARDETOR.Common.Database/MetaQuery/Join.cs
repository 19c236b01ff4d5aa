/*
 * Holds one immutable join between two joinable elements: a join keyword, left and right sides,
 * and an optional condition, all fixed in the constructor and exposed read-only. Equality is by
 * value across all four parts against any IJoin, so two separately built joins with matching parts
 * compare equal.
 */
using System;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class Join : IJoin
	{
		private IElementJoin leftJoinObject;
		private IElementJoin rightJoinObject;
		private ICondition condition;
		/// <summary>
		/// The only constructor overwrites this -1 default, so it is never read from a constructed
		/// instance.
		/// </summary>
		private MetaQueryDefinition.JoinKeyWord joinType = (MetaQueryDefinition.JoinKeyWord)(-1);

		public Join(MetaQueryDefinition.JoinKeyWord joinType, IElementJoin leftJoinObject, IElementJoin rightJoinObject, ICondition condition)
		{
			this.joinType = joinType;
			this.leftJoinObject = leftJoinObject;
			this.rightJoinObject = rightJoinObject;
			this.condition = condition;
		}

		public MetaQueryDefinition.JoinKeyWord JoinType
		{
			get
			{
				return this.joinType;
			}
		}

		public IElementJoin LeftJoinObject
		{
			get
			{
				return this.leftJoinObject;
			}
		}

		public IElementJoin RightJoinObject
		{
			get
			{
				return this.rightJoinObject;
			}
		}

		public ICondition Condition
		{
			get
			{
				return this.condition;
			}
		}

		public override bool Equals(object obj)
		{
			// A reference-equal argument returns true at once, before any per-part comparison.
			if (base.Equals(obj))
				return true;

			var castObj = obj as IJoin;

			if (castObj == null)
				return false;

			// All four parts must match through CompareHelper, and && stops at the first mismatch.
			return (CompareHelper.CompareUsingEqualsConsideringNull(this.JoinType, castObj.JoinType) &&
					CompareHelper.CompareUsingEqualsConsideringNull(this.LeftJoinObject, castObj.LeftJoinObject) &&
					CompareHelper.CompareUsingEqualsConsideringNull(this.RightJoinObject, castObj.RightJoinObject) &&
					CompareHelper.CompareUsingEqualsConsideringNull(this.Condition, castObj.Condition));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
