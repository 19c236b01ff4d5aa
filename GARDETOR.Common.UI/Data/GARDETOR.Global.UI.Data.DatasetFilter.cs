using GARDETOR.Common.Core;
using GARDETOR.Common.UI;

namespace GARDETOR.Common.UI.Data
{
    /// <summary>
    /// Default implementation of the <see cref="IDatasetFilter"/>.
    /// </summary>
    public class DatasetFilter : IDatasetFilter
    {
        #region Properties and fields

        /// <summary>
        /// Stored as given with no checks; its format is read by the browser that uses the filter.
        /// </summary>
        public string Expression { get; }

        public string Description { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates dataset filter object.
        /// </summary>
        /// <param name="expression">Filter expression.</param>
        /// <param name="description">Description of the dataset filter.</param>
        public DatasetFilter(string expression, string description)
        {
            // Both values are stored without validation and stay fixed after construction.
            Expression = expression;
            Description = description;
        }

        #endregion
    }
}
