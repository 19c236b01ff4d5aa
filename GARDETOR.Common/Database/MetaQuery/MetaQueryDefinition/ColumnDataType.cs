/*
 * Lists the column data types as one run of numbers from 0 to 29, each with a single name, with no
 * alternate spellings as in the other enumerations of this class.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The data types of a column.
    /// </summary>
    public enum ColumnDataType
    {
        /// <summary>
        /// Being 0, NONE is what default(ColumnDataType) and any unassigned field of this type
        /// hold, unlike the other enumerations here, whose NONE is -1.
        /// </summary>
        NONE = 0,
        RAW = 1,
        BIT = 2,
        INT_8 = 3,
        INT_8_UNSIGNED = 4,
        INT_16 = 5,
        INT_16_UNSIGNED = 6,
        INT_24 = 7,
        INT_24_UNSIGNED = 8,
        INT_32 = 9,
        INT_32_UNSIGNED = 10,
        INT_64 = 11,
        INT_64_UNSIGNED = 12,
        FLOAT = 13,
        DOUBLE = 14,
        DECIMAL = 15,
        MONEY_SMALL = 16,
        MONEY = 17,
        TEXT_CONST = 18,
        TEXT_CONST_MAX = 19,
        TEXT_VARYING = 20,
        TEXT_VARYING_MAX = 21,
        BLOB_CONST = 22,
        BLOB_VARYING = 23,
        BLOB_VARYING_MAX = 24,
        GUID = 25,
        DATE = 26,
        TIME = 27,
        DATETIME = 28,
        TIMESTAMP = 29
    }
    }
}
