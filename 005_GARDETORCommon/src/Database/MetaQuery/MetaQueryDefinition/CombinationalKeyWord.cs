namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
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
        UNION_ALL = 2
    }
}
