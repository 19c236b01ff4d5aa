namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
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
        ALL = 4,
        /// <summary>
        /// Values only the query factory uses; they continue after the highest number above.
        /// </summary>
        Nullify = 5,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        NULL = IS_NULL,
        isNull = IS_NULL,
        NOT_NULL = IS_NOT_NULL,
        notNull = IS_NOT_NULL,
        Not = NOT,
        not = NOT
    }
    }
}
