namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
{
    /// <summary>
    /// The join key words.
    /// </summary>
    public enum JoinKeyWord
    {
        /// <summary>
        /// The join values start at 18 and do not overlap the numbers the statement key words use.
        /// </summary>
        NONE = -1,
        JOIN = 18,
        LEFT_OUTER_JOIN = 19,
        RIGHT_OUTER_JOIN = 20,
        FULL_JOIN = 21,
        INNER_JOIN = 22
    }
}
