/*
 * One ordering item: a column and its direction, reported through two separate flags.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IOrderBy : IMetaQuery
    {
        #region Properties

        IParticleColumn Column { get; }

        bool Ascending { get; }
        bool Descending { get; }

        #endregion Properties
    }
}
