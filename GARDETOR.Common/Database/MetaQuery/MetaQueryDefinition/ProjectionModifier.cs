namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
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
        DISTINCT = 2,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        top = TOP,
        distinct = DISTINCT
    }
    }
}
