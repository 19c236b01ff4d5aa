namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The ternary relational operators.
    /// </summary>
    public enum RelationalOperatorTernary
    {
        /// <summary>
        /// NONE is -1. BETWEEN is translated into several text parts, as
        /// GetRelationalOperatorTernary returns an array.
        /// </summary>
        NONE = -1,
        BETWEEN = 1,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        between = BETWEEN
    }
    }
}
