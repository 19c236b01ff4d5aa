namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
{
    /// <summary>
    /// The functions taking no parameter.
    /// </summary>
    public enum FunctionZeroParameter
    {
        /// <summary>
        /// NONE is -1. The functions themselves are numbered from 1 up to LEN at 10.
        /// </summary>
        NONE = -1,
        AVG = 1,
        COUNT = 2,
        FIRST = 3,
        LAST = 4,
        MAX = 5,
        MIN = 6,
        SUM = 7,
        UPPER_CASE = 8,
        LOWER_CASE = 9,
        LEN = 10
    }
}
