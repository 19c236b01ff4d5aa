/*
 * Numeric kinds with InvalidValue as 0, the default; values 1 to 4 are signed integers, 5 to 8
 * unsigned integers, and 9 to 11 are Single, Decimal and Double.
 */
namespace GARDETOR.Common.Core.Reflection
{
    public enum NumericType
    {
        InvalidValue  = 0,
        SByte         = 1,
        Int16         = 2,
        Int32         = 3,
        Int64         = 4,
        Byte          = 5,
        UInt16        = 6,
        UInt32        = 7,
        UInt64        = 8,
        Single        = 9,
        Decimal       = 10,
        Double        = 11
    }
}
