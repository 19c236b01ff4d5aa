namespace GARDETOR.Common.Core.Reflection
{
    /// <summary>
    /// The widest type of each family, used to group NumericType values.
    /// </summary>
    public enum NumericTypeUnified
    {
        InvalidValue     = 0,

        /// <summary>
        /// Covers SByte, Int16, Int32, Int64
        /// </summary>
        Signed           = 1,

        /// <summary>
        /// Covers Byte, UInt16, UInt32, UInt64
        /// </summary>
        Unsigned         = 2,

        /// <summary>
        /// Covers Decimal, Double, Single
        /// </summary>
        FloatingPoint    = 3
    }
}
