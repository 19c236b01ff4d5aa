/*
 * Type codes whose values 0 to 18 follow System.TypeCode numbering, including the unused 17, with
 * further codes for enums and other types set far above that range.
 */
namespace GARDETOR.Common.Core.Reflection
{
    public enum TypeCodeGI
    {
        Null     = 0,
        Object   = 1,
        DBNull   = 2,
        Boolean  = 3,
        Char     = 4,
        SByte    = 5,
        Byte     = 6,
        Int16    = 7,
        UInt16   = 8,
        Int32    = 9,
        UInt32   = 10,
        Int64    = 11,
        UInt64   = 12,
        SingleFloat = 13,
        Double   = 14,
        Decimal  = 15,
        DateTime = 16,
        String   = 18,

        /// <summary>
        /// The hexadecimal values start well above 18, so they cannot clash with the members that
        /// follow System.TypeCode.
        /// </summary>
        Enum     = 0x316,
        FilePath = 0x317,///GARDETOR type
        DirectoryPath = 0x318,///GARDETOR type
        Path     = 0x319,///GARDETOR type
        Type     = 0x31A,///GARDETOR type
        CultureInfo = 0x31B,///GARDETOR type
        Guid     = 0x31C///GARDETOR type
    }
}
