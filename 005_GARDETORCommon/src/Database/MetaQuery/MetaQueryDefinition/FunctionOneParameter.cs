namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
{
    /// <summary>
    /// The functions taking one parameter.
    /// </summary>
    public enum FunctionOneParameter
    {
        /// <summary>
        /// NONE is -1, so the default value 0 is not a valid function.
        /// </summary>
        NONE = -1,
        ROUND = 1
    }
}
