namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The functions taking two parameters.
    /// </summary>
    public enum FunctionTwoParameter
    {
        /// <summary>
        /// NONE is -1, so the default value 0 is not a valid function.
        /// </summary>
        NONE = -1,
        SUBSTRING = 1,
        MID = 2,
        /// <summary>
        /// Values only the query factory uses; they continue after the highest number above.
        /// </summary>
        FORMAT = 3,
        mod = 4,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        substring = SUBSTRING
    }
    }
}
