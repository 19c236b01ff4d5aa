namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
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
        BETWEEN = 1
    }
}
