namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
{
    /// <summary>
    /// The modifiers of a projection.
    /// </summary>
    public enum ProjectionModifier
    {
        /// <summary>
        /// NONE is -1, so the default value 0 is no modifier at all.
        /// </summary>
        NONE = -1,
        TOP = 1,
        DISTINCT = 2
    }
}
