namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
{
    /// <summary>
    /// The unary relational operators.
    /// </summary>
    public enum RelationalOperatorUnary
    {
        /// <summary>
        /// NONE is -1, so the default value 0 is not a valid operator.
        /// </summary>
        NONE = -1,
        IS_NULL = 1,
        IS_NOT_NULL = 2,
        NOT = 3,
        ALL = 4
    }
}
