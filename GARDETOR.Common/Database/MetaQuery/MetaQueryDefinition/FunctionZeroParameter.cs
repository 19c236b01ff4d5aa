namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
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
        LEN = 10,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        None = NONE,
        avg = AVG,
        count = COUNT,
        first = FIRST,
        last = LAST,
        max = MAX,
        min = MIN,
        sum = SUM,
        UPPER = UPPER_CASE,
        upper = UPPER_CASE,
        TO_UPPER = UPPER_CASE,
        LOWER = LOWER_CASE,
        lower = LOWER_CASE,
        LENGTH = LEN,
        len = LEN
    }
    }
}
