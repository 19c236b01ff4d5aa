namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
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
        OR = 11
    }
}
