/*
 * Query domain made of IElementDomain entries, such as table particles or joins.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IDomain : IMetaQuery
    {
        #region Properties

        IElementDomain[] Domains { get; }

        #endregion Properties
    }
}
