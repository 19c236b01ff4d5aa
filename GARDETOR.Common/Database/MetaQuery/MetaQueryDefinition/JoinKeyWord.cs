namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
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
        INNER_JOIN = 22,
        /// <summary>
        /// Values only the query factory uses; they continue after the highest number above.
        /// </summary>
        InnerJoinOnSpatial = 38,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        LEFT_JOIN = LEFT_OUTER_JOIN,
        LeftOuterJoin = LEFT_OUTER_JOIN,
        RIGHT_JOIN = RIGHT_OUTER_JOIN,
        RightOuterJoin = RIGHT_OUTER_JOIN,
        FullJoin = FULL_JOIN,
        InnerJoin = INNER_JOIN
    }
    }
}
