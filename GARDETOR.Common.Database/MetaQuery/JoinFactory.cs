/*
 * Builds Join instances for IJoinFactory; both overloads pass their arguments straight to the Join
 * constructor, and the three-argument form supplies a null condition.
 */
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class JoinFactory : IJoinFactory
	{
		#region IJoinFactory Members

		public IJoin Create(MetaQueryDefinition.JoinKeyWord joinType, IElementJoin leftJoinTable, IElementJoin rightJoinTable)
		{
			var join = new Join(joinType,
							leftJoinTable,
							rightJoinTable,
							null);

			return join;
		}

		public IJoin Create(MetaQueryDefinition.JoinKeyWord joinType, IElementJoin leftJoinTable, IElementJoin rightJoinTable, ICondition condition)
		{
			var join = new Join(joinType,
							leftJoinTable,
							rightJoinTable,
							condition);

			return join;
		}

		#endregion
	}
}
