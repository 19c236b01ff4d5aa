using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.Query
{
    /// <summary>
    /// Interface representing an <see cref="IQueryFactory"/>. Factories of this type create query strings from meta queries.
    /// </summary>
    public interface IQueryFactory
    {
        #region Properties

        /// <summary>
        /// Gets the workspace type database.
        /// </summary>
        /// <value>
        /// The workspace type database.
        /// </value>
        WorkspaceTypeDatabase WorkspaceTypeDatabase { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates the query string of the specified meta query.
        /// </summary>
        /// <param name="metaQuery">
        /// The meta query.
        /// </param>
        /// <returns>
        /// The query string.
        /// </returns>
        string Create(IMetaQuery metaQuery);

        #endregion Methods
    }
}
