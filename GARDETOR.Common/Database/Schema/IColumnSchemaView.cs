namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interace representing a column schema view. This interface contain a reference to a base column schema.
    /// </summary>
    public interface IColumnSchemaView : IColumnSchema
    {
        #region Properties

        /// <summary>
        /// Gets the base column schema.
        /// </summary>
        /// <value>
        /// The base column schema.
        /// </value>
        IColumnSchema BaseColumnSchema { get; }

        #endregion Properties
    }
}
