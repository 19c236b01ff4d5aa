namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The key words combining two statements.
    /// </summary>
    public enum CombinationalKeyWord
    {
        /// <summary>
        /// NONE is -1 rather than 0, so the default value 0 of this enumeration matches no member.
        /// </summary>
        NONE = -1,
        UNION = 1,
        UNION_ALL = 2,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        union = UNION,
        unionAll = UNION_ALL
    }
    }
}
