/*
 * Optional trailing clauses of a query: group-by columns, a having condition and order-by items,
 * each paired with a Has flag.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IAdditional : IMetaQuery
    {
        #region Properties

        bool HasGroupBy { get; }
        IParticleColumn[] GroupBy { get; }

        bool HasHaving { get; }
        ICondition Having { get; }

        bool HasOrderBy { get; }
        IOrderBy[] OrderBy { get; }

        #endregion Properties
    }
}
