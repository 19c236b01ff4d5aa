/*
 * Culture-aware parsing of strings into primitive values, gated by an authorization manager read
 * once when the class loads. Each XxxParse method checks that manager first and returns a default
 * (false, 0 or DateTime.MinValue) while it is not initialized. Otherwise it parses with shared
 * number styles, and the floating types first recognize fixed names for their limits, NaN and the
 * infinities. Each XxxTryParse wraps its Parse in a catch-all and reports the outcome as a bool.
 * TryParseToSpecificType picks one of these by TypeCodeGI, or builds paths, types, cultures and
 * GUIDs directly.
 */
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Core.Reflection;
using System;
using System.Globalization;
using System.Linq;
using static System.String;

namespace GARDETOR.Common.Core.Conversion
{
    /// <summary> 
    /// Provides helper methods for parsing string representations of types. 
    /// </summary> 
    public static class ParseHelper
    {
        #region Fields

        /// <summary>
        /// The static initializer evaluates this once, so replacing the global default manager
        /// later has no effect here; only the Initialized state of this captured instance is read
        /// on each call.
        /// </summary>
        private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        /// <summary> 
        /// String representation of the parse type MinValue.
        /// </summary> 
        public static string StringRepresentationMinValue = "MinValue";

        /// <summary>
        /// String representation of the parse type MaxValue.
        /// </summary>
        public static string StringRepresentationMaxValue = "MaxValue";

        /// <summary>
        /// String representation of the parse type NaN.
        /// </summary>
        public static string StringRepresentationNanValue = "NaN";

        /// <summary>
        /// String representation of the parse type -Infinity/NegativeInifinity.
        /// </summary>
        public static string StringRepresentationNegativeInfinityValue = "-Infinity";

        /// <summary>
        /// String representation of the parse type Infinity/PositiveInfinity.
        /// </summary>
        public static string StringRepresentationPositiveInfinityValue = "Infinity";

        /// <summary>
        /// Integer style plus decimal point and exponent, used by SingleParse, DoubleParse and
        /// DecimalParse; under en-US, "1,234.5e2" parses to 123450.
        /// </summary>
        private static NumberStyles _floatNumberStyle;

        /// <summary>
        /// Allows group separators, a leading sign and surrounding white space, but no decimal
        /// point, exponent or hex; under en-US, " -1,234 " parses to -1234 while "1.0" throws
        /// FormatException.
        /// </summary>
        private static NumberStyles _integerNumberStyle;
        #endregion

        #region Construction and Initialization

        /// <summary> 
        /// Initializes static members of the <see cref="ParseHelper" /> class. 
        /// </summary> 
        static ParseHelper()
        {
            // The signs and group separators come from srcCulture at parse time, so "1.234" is
            // 1234 under de-DE, where the point is the group separator.
            _integerNumberStyle = NumberStyles.AllowThousands
                          |
                          NumberStyles.AllowLeadingSign
                          |
                          NumberStyles.AllowLeadingWhite
                          |
                          NumberStyles.AllowTrailingWhite;

            // Because group separators are allowed together with the decimal point, the culture
            // decides which character means what: "1,5" is 1.5 under de-DE but 15 under en-US.
            _floatNumberStyle = NumberStyles.AllowThousands
                         |
                         NumberStyles.AllowLeadingSign
                         |
                         NumberStyles.AllowLeadingWhite
                         |
                         NumberStyles.AllowTrailingWhite
                         |
                         NumberStyles.AllowDecimalPoint
                         |
                         NumberStyles.AllowExponent;
        }

        #endregion

        #region Core Methods

        /// <summary> 
        /// Converts the specified string representation of a logical value to its Boolean equivalent. 
        /// </summary>
        /// <param name="value">The string representation of the value to convert.</param> 
        /// <exception cref="T:System.FormatException">The <paramref name="value" /> parameter is not equivalent to true or false. </exception> 
        /// <returns>A Boolean that is equivalent to <paramref name="value" />.</returns> 
        public static bool BoolParse(string value)
        {
            // While the manager is not initialized the result is false, which a caller cannot tell
            // apart from a parsed "False".
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            // bool.Parse accepts "true" or "false" in any letter case with surrounding white
            // space; other text throws FormatException and null throws ArgumentNullException.
            return bool.Parse(value);
        }

        /// <summary>
        /// Any exception from BoolParse becomes a false return with outValue false. An
        /// uninitialized manager makes BoolParse return without throwing, so in that case this
        /// method reports true with outValue false.
        /// </summary>
        public static bool BoolTryParse(string value, out bool outValue)
        {
            // An out parameter must be assigned on every path, including the catch, so it is set
            // before the try.
            outValue = false;
            try
            {
                outValue = BoolParse(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 
        /// Converts the specified string representation of a number to its 16-bit signed integer equivalent. 
        /// </summary>
        /// <param name="value">The string representation of the number to convert.</param> 
        /// <exception cref="T:System.FormatException">The <paramref name="value" /> parameter does not consist of an optional sign followed by a sequence of digits (0 through 9). </exception> 
        /// <returns>A 16-bit signed integer that is equivalent to <paramref name="value" />.</returns> 
        public static short Int16Parse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // short.Parse throws OverflowException outside -32768 to 32767, for example "40,000"
            // under en-US, and FormatException for text the integer style rejects.
            return short.Parse(value, _integerNumberStyle, srcCulture);
        }


        /// <summary>
        /// The catch takes every exception, so overflow, bad format and null input all give false
        /// with outValue 0.
        /// </summary>
        public static bool Int16TryParse(string value, CultureInfo srcCulture, out short outValue)
        {
            outValue = 0;
            try
            {
                outValue = Int16Parse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 
        /// Converts the specified string representation of a number to its 32-bit signed integer equivalent. 
        /// </summary> 
        /// <param name="value">The string representation of the number to convert.</param>
        /// <exception cref="FormatException">The <paramref name="value" /> parameter does not consist of an optional sign followed by a sequence of digits (0 through 9). </exception> 
        /// <returns>A 32-bit signed integer that is equivalent to <paramref name="value" />.</returns>
        public static int Int32Parse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // The range is that of int. A null srcCulture makes int.Parse use the current
            // culture's symbols.
            return int.Parse(value, _integerNumberStyle, srcCulture);
        }

        /// <summary>
        /// Same wrapper pattern as Int16TryParse; outValue stays 0 on any exception.
        /// </summary>
        public static bool Int32TryParse(string value, CultureInfo srcCulture, out int outValue)
        {
            outValue = 0;
            try
            {
                outValue = Int32Parse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 
        /// Converts the specified string representation of a number to its 64-bit signed integer equivalent. 
        /// </summary> 
        /// <param name="value">The string representation of the number to convert.</param> 
        /// <exception cref="FormatException">The <paramref name="value" /> parameter does not consist of an optional sign followed by a sequence of digits (0 through 9). </exception> 
        /// <returns>A 64-bit signed integer that is equivalent to <paramref name="value" />.</returns> 
        public static long Int64Parse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // The range is that of long; "9,223,372,036,854,775,808" overflows by exactly one.
            return long.Parse(value, _integerNumberStyle, srcCulture);
        }

        public static bool Int64TryParse(string value, CultureInfo srcCulture, out long outValue)
        {
            outValue = 0;
            try
            {
                outValue = Int64Parse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the specified string representation of a number to its 16-bit unsigned integer equivalent.
        /// </summary> 
        /// <param name="value">The string representation of the number to convert.</param>
        /// <exception cref="FormatException">The <paramref name="value" /> parameter does not consist of an optional sign followed by a sequence of digits (0 through 9). </exception> 
        /// <returns>A 16-bit unsigned integer that is equivalent to <paramref name="value" />.</returns>
        public static ushort UInt16Parse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // Although a leading sign is allowed by the style, a negative value such as "-5"
            // throws OverflowException for an unsigned target.
            return ushort.Parse(value, _integerNumberStyle, srcCulture);
        }

        public static bool UInt16TryParse(string value, CultureInfo srcCulture, out ushort outValue)
        {
            outValue = 0;
            // The check is repeated here as well as in UInt16Parse, so an uninitialized manager
            // gives false instead of true with 0.
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            try
            {
                outValue = UInt16Parse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static uint UInt32Parse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // uint range 0 to 4,294,967,295; larger or negative text throws OverflowException.
            return uint.Parse(value, _integerNumberStyle, srcCulture);
        }

        public static bool UInt32TryParse(string value, CultureInfo srcCulture, out uint outValue)
        {
            outValue = 0;
            // As in UInt16TryParse, an uninitialized manager reports failure here rather than
            // success.
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            try
            {
                outValue = UInt32Parse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static ulong UInt64Parse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // ulong accepts values up to 18,446,744,073,709,551,615.
            return ulong.Parse(value, _integerNumberStyle, srcCulture);
        }

        /// <summary>
        /// Unlike the UInt16 and UInt32 variants, this method has no separate initialization check,
        /// so an uninitialized manager yields true with outValue 0.
        /// </summary>
        public static bool UInt64TryParse(string value, CultureInfo srcCulture, out ulong outValue)
        {
            outValue = 0;
            try
            {
                outValue = UInt64Parse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static float SingleParse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // These are ordinal, case-sensitive comparisons, so only the exact field texts match;
            // "maxvalue" falls through to float.Parse and throws FormatException there.
            if (value == StringRepresentationMinValue)
            {
                // float.MinValue is the most negative finite float, not the smallest positive one.
                return float.MinValue;
            }
            if (value == StringRepresentationMaxValue)
            {
                return float.MaxValue;
            }
            if (value == StringRepresentationNanValue)
            {
                return float.NaN;
            }
            if (value == StringRepresentationPositiveInfinityValue)
            {
                return float.PositiveInfinity;
            }
            if (value == StringRepresentationNegativeInfinityValue)
            {
                return float.NegativeInfinity;
            }
            // Ordinary numbers only reach this line; under en-US, "2.5E-3" yields 0.0025.
            return float.Parse(value, _floatNumberStyle, srcCulture);
        }

        /// <summary>
        /// On failure outValue stays 0.
        /// </summary>
        public static bool SingleTryParse(string value, CultureInfo srcCulture, out float outValue)
        {
            outValue = 0;
            try
            {
                outValue = SingleParse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static double DoubleParse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // The names are checked before the culture is consulted.
            // TypeConversionHelper.DoubleToStringExact writes exactly these strings for the same
            // five values, so its output parses back to the same double here.
            if (value == StringRepresentationMinValue)
            {
                return double.MinValue;
            }
            if (value == StringRepresentationMaxValue)
            {
                return double.MaxValue;
            }
            if (value == StringRepresentationNanValue)
            {
                return double.NaN;
            }
            if (value == StringRepresentationPositiveInfinityValue)
            {
                return double.PositiveInfinity;
            }
            if (value == StringRepresentationNegativeInfinityValue)
            {
                return double.NegativeInfinity;
            }
            // Uses the float style, so under en-US "1e3" is 1000 and "1,000.5" is 1000.5.
            return double.Parse(value, _floatNumberStyle, srcCulture);
        }

        /// <summary>
        /// Catches the FormatException and OverflowException from double.Parse as well as a null
        /// argument, and returns false with 0.
        /// </summary>
        public static bool DoubleTryParse(string value, CultureInfo srcCulture, out double outValue)
        {
            outValue = 0;
            try
            {
                outValue = DoubleParse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static decimal DecimalParse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                return 0;
            }
            // TypeConversionHelper.ObjectToString writes decimal.MinValue and decimal.MaxValue as
            // these same names, so those two values round-trip through here.
            if (value == StringRepresentationMinValue)
            {
                return decimal.MinValue;
            }
            if (value == StringRepresentationMaxValue)
            {
                return decimal.MaxValue;
            }
            // decimal has no NaN or infinities, so these three names throw NotSupportedException;
            // DecimalTryParse turns that into false.
            if (value == StringRepresentationNanValue)
            {
                throw new NotSupportedException("NaN can't be parsed to decimal");
            }
            if (value == StringRepresentationPositiveInfinityValue)
            {
                throw new NotSupportedException("PositiveInfinity can't be parsed to decimal");
            }
            if (value == StringRepresentationNegativeInfinityValue)
            {
                throw new NotSupportedException("NegativeInfinity can't be parsed to decimal");
            }
            // decimal.Parse honours the exponent flag, so "1.5e2" under en-US gives 150.
            return decimal.Parse(value, _floatNumberStyle, srcCulture);
        }

        /// <summary>
        /// Returns false for the NaN and infinity names as well as for bad format or overflow.
        /// </summary>
        public static bool DecimalTryParse(string value, CultureInfo srcCulture, out decimal outValue)
        {
            outValue = 0;
            try
            {
                outValue = DecimalParse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static DateTime DateTimeParse(string value, CultureInfo srcCulture)
        {
            if (!_authorizationManager.Initialized)
            {
                // MinValue stands in for the uninitialized case; DateTimeTryParse leaves the same
                // value on failure.
                return DateTime.MinValue;
            }
            // Reads the text with the culture's date and time patterns and default styles; text
            // that matches none of them throws FormatException.
            return DateTime.Parse(value, srcCulture);
        }

        public static bool DateTimeTryParse(string value, CultureInfo srcCulture, out DateTime outValue)
        {
            outValue = DateTime.MinValue;
            try
            {
                outValue = DateTimeParse(value, srcCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Konvertiert eine String-Representation des Wertes in einen Wert des angegebenen Typs.
        /// </summary> 
        /// <returns>True, wenn die Konvertierung erfolgreich war; sonst false und value ist null.</returns>
        public static bool TryParseToSpecificType(string valueRepresentation, TypeCodeGI typeCode, CultureInfo srcCulture, out object value)
        {
            value = null;
            var succeded = false;
            bool temp0;
            short temp1;
            int temp2;
            long temp3;
            ushort temp4;
            uint temp5;
            ulong temp6;
            float temp7;
            double temp8;
            decimal temp9;
            DateTime temp10;
            // A false return comes only from the Boolean, numeric and DateTime helpers. The SByte,
            // Byte and Enum cases, and any code not listed, throw instead, and the cases that
            // build objects directly let their constructor exceptions escape.
            switch (typeCode)
            {
                case TypeCodeGI.Boolean:
                    succeded = BoolTryParse(valueRepresentation, out temp0);
                    // The out value is boxed even when parsing failed; the check after the switch
                    // replaces it with null.
                    value = temp0;
                    break;

                case TypeCodeGI.Char:
                    // Only the first character is kept, so "abc" gives 'a'. An empty string throws
                    // IndexOutOfRangeException and null throws NullReferenceException, and neither
                    // is caught here.
                    value = valueRepresentation[0];
                    succeded = true;
                    break;

                case TypeCodeGI.SByte:
                    // These codes throw instead of returning false, so callers looping over type
                    // codes must catch.
                    throw new NotImplementedException("TryParseToSpecificType: SByte konvertierung nicht implementiert.");

                case TypeCodeGI.Byte:
                    throw new NotImplementedException("TryParseToSpecificType: Byte konvertierung nicht implementiert.");

                case TypeCodeGI.Int16:
                    succeded = Int16TryParse(valueRepresentation, srcCulture, out temp1);
                    value = temp1;
                    break;

                case TypeCodeGI.Int32:
                    succeded = Int32TryParse(valueRepresentation, srcCulture, out temp2);
                    value = temp2;
                    break;

                case TypeCodeGI.Int64:
                    succeded = Int64TryParse(valueRepresentation, srcCulture, out temp3);
                    value = temp3;
                    break;

                case TypeCodeGI.UInt16:
                    // UInt16TryParse checks the manager itself, so while it is uninitialized this
                    // case yields false with a null value rather than true with 0.
                    succeded = UInt16TryParse(valueRepresentation, srcCulture, out temp4);
                    value = temp4;
                    break;

                case TypeCodeGI.UInt32:
                    succeded = UInt32TryParse(valueRepresentation, srcCulture, out temp5);
                    value = temp5;
                    break;

                case TypeCodeGI.UInt64:
                    succeded = UInt64TryParse(valueRepresentation, srcCulture, out temp6);
                    value = temp6;
                    break;

                case TypeCodeGI.SingleFloat:
                    succeded = SingleTryParse(valueRepresentation, srcCulture, out temp7);
                    value = temp7;
                    break;

                case TypeCodeGI.Double:
                    succeded = DoubleTryParse(valueRepresentation, srcCulture, out temp8);
                    value = temp8;
                    break;

                case TypeCodeGI.Decimal:
                    succeded = DecimalTryParse(valueRepresentation, srcCulture, out temp9);
                    value = temp9;
                    break;

                case TypeCodeGI.DateTime:
                    succeded = DateTimeTryParse(valueRepresentation, srcCulture, out temp10);
                    value = temp10;
                    break;

                case TypeCodeGI.String:
                    succeded = true;
                    // The text is returned as it is, null included, and always counts as success.
                    value = valueRepresentation;
                    break;

                case TypeCodeGI.DBNull:
                    // The text is ignored; the result comes entirely from the reflection manager.
                    value = Global.Core.Reflection.ReflectionManager.GetDBNullValue();
                    succeded = true;
                    break;

                case TypeCodeGI.FilePath:
                    // The text is passed to the path factory without checks, and success is
                    // reported whatever the factory returns.
                    value = Global.Core.FileSystem.PathFactory.CreateFilePath(valueRepresentation);
                    succeded = true;
                    break;

                case TypeCodeGI.DirectoryPath:
                    value = Global.Core.FileSystem.PathFactory.CreateDirectoryPath(valueRepresentation);
                    succeded = true;
                    break;

                case TypeCodeGI.Path:
                    value = Global.Core.FileSystem.PathFactory.CreatePath(valueRepresentation);
                    succeded = true;
                    break;

                case TypeCodeGI.Type:
                    // Success is reported without looking at what GetType returned.
                    value = Global.Core.Reflection.ReflectionManager.GetType(valueRepresentation);
                    succeded = true;
                    break;

                case TypeCodeGI.CultureInfo:
                    // An unknown culture name throws CultureNotFoundException out of this method
                    // instead of producing false.
                    value = new CultureInfo(valueRepresentation);
                    succeded = true;
                    break;

                case TypeCodeGI.Guid:
                    // Malformed GUID text throws FormatException from the constructor, which is
                    // not caught here.
                    value = new Guid(valueRepresentation);
                    succeded = true;
                    break;

                case TypeCodeGI.Null:
                    // Success with a null value, so on the value alone a caller cannot tell this
                    // case from a failure.
                    value = null;
                    succeded = true;
                    break;

                case TypeCodeGI.Enum:
                    // TypeConversionHelper's ObjectToType never reaches this case for enum
                    // targets, because it parses enum strings as Int32 itself.
                    throw new NotSupportedException("TryParseToSpecificType: es soll von string in enum Typen konvertiert werden, dass kann diese Methode nicht. Umweg über int Wert wählen!");

                default:
                    throw new NotSupportedException("TryParseToSpecificType: es soll in komplexen Typen konvertiert werden, dass kann diese Methode nicht.");
            }
            // Without this reset a failed numeric parse would leave a boxed 0 in value.
            // ObjectToType relies on null meaning failure when it decides whether to substitute
            // its default value.
            if (!succeded)
                value = null;
            return succeded;
        }

        /// <summary>
        /// Entfernt doppelte Dezimaltrennzeichen
        /// </summary>
        public static string CorrectMultipleDecimalSeparator(string value, CultureInfo culture)
        {
            // Null, empty and white-space input is returned unchanged before the culture is
            // touched.
            if (IsNullOrWhiteSpace(value))
            {
                return value;
            }

            // The separator comes from the given culture, so under de-DE doubled commas are
            // collapsed while doubled points are left alone.
            var decimalSeparator = culture.NumberFormat.NumberDecimalSeparator;
            var doubleformat = $"{decimalSeparator}{decimalSeparator}";
            // Replace makes one non-overlapping pass, so longer runs need repeats: with ",",
            // "1,,,5" becomes "1,,5" and then "1,5". Separators that are not adjacent, as in
            // "1,2,3", are not touched.
            while (value.Contains(doubleformat))
            {
                value = value.Replace(doubleformat, decimalSeparator);
            }
            return value;
        }

        #endregion
    }
}
