namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
{
    /// <summary>
    /// The functions taking two parameters.
    /// </summary>
    public enum FunctionTwoParameter
    {
        /// <summary>
        /// NONE is -1, so the default value 0 is not a valid function.
        /// </summary>
        NONE = -1,
        SUBSTRING = 1,
        MID = 2
    }
}
