namespace GARDETOR.Common.Core.Reflection
{
    /// <summary>
    /// Numbering starts at 1, so 0 marks a type that is not numeric.
    /// </summary>
    public enum NumericType
    {
        NoNumericType = 0,
        dtSByte       = 1,
        dtInt16       = 2,
        dtInt32       = 3,
        dtInt64       = 4,
        dtByte        = 5,
        dtUInt16      = 6,
        dtUInt32      = 7,
        dtUInt64      = 8,
        /// <summary>
        /// Single, Decimal and Double come after the integers; see NumericTypeUnified.
        /// </summary>
        dtSingle      = 9,
        dtDecimal     = 10,
        dtDouble      = 11
    }
}
