namespace GARDETOR.Common.Core.Reflection
{
    /// <summary>
    /// The widest type of each family, used to group NumericType values.
    /// </summary>
    public enum NumericTypeUnified
    {
        NoNumericType    = 0,

        /// <summary>
        /// Covers dtSByte, dtInt16, dtInt32, dtInt64
        /// </summary>
        dtInt64          = 1,

        /// <summary>
        /// Covers dtByte, dtUInt16, dtUInt32, dtUInt64
        /// </summary>
        dtUInt64         = 2,

        /// <summary>
        /// Covers dtDecimal, dtDouble, dtSingle
        /// </summary>
        dtDouble         = 3
    }
}
