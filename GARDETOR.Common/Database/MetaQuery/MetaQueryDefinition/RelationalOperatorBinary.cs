namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The binary relational operators.
    /// </summary>
    public enum RelationalOperatorBinary
    {
        /// <summary>
        /// The values are not in order: LIKE is 8, IN is 9 and NOT_LIKE is 12, and 7 is not used.
        /// Check the number before adding a member.
        /// </summary>
        NONE = -1,
        EQUAL = 1,
        NOT_EQUAL = 2,
        GREATER_THAN = 3,
        LESS_THAN = 4,
        GREATER_THAN_OR_EQUAL = 5,
        LESS_THAN_OR_EQUAL = 6,
        LIKE = 8,
        NOT_LIKE = 12,
        IN = 9,
        /// <summary>
        /// AND and OR join two conditions and are listed here as binary operators.
        /// </summary>
        AND = 10,
        OR = 11,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        eq = EQUAL,
        notEq = NOT_EQUAL,
        GREATER = GREATER_THAN,
        gt = GREATER_THAN,
        LESS = LESS_THAN,
        lt = LESS_THAN,
        GEQUAL = GREATER_THAN_OR_EQUAL,
        gte = GREATER_THAN_OR_EQUAL,
        LEQUAL = LESS_THAN_OR_EQUAL,
        lte = LESS_THAN_OR_EQUAL,
        like = LIKE,
        NLIKE = NOT_LIKE,
        notLike = NOT_LIKE,
        inn = IN,
        and = AND,
        or = OR
    }
    }
}
