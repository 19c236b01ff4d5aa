namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Describes the types of known column schema errors.
    /// </summary>
    public enum ColumnSchemaErrorType
    {
        /// <summary>
        /// The column is a reserved keyword, using it in its default format will cause issues in queries.
        /// </summary>
        ReservedSQLWord,
        /// <summary>
        /// A given column name is already found in the schema and should be a unique name.
        /// </summary>
        DuplicatedFieldName,
        /// <summary>
        /// The name of the column contains a character that is not accepted by the database (such as a space).
        /// </summary>
        InvalidCharacter,
        /// <summary>
        /// The name of the column exceeds the maximum length accepted by the database.
        /// </summary>
        InvalidFieldNameLength,
        /// <summary>
        /// An uknown error type.
        /// </summary>
        Unknown
    }
}
