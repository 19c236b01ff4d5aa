namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The functions taking one parameter.
    /// </summary>
    public enum FunctionOneParameter
    {
        /// <summary>
        /// NONE is -1, so the default value 0 is not a valid function.
        /// </summary>
        NONE = -1,
        ROUND = 1,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        round = ROUND
    }
    }
}
