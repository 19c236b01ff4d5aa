using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Reflection;
using static System.Array;

namespace GARDETOR.Common.Core.Conversion
{
    public static class TypeConversionHelper
    {
        #region Core Methods

        /// <summary>
        /// Wandelt ein IEnumerable&lt;T&gt; in eine IList&lt;T&gt; um. Wenn der Enumerable schon eine Liste ist, wird dieser wieder
        /// zurück gegeben sonst wird eine generische Liste erstellt in die die Elemente kopiert werden.
        /// </summary>
        public static IList<T> EnumerableToList<T>(IEnumerable<T> enumerable)
        {
            // Returns the same instance when the input already is a list, so changes through the
            // result affect the caller's collection.
            var list = enumerable as IList<T>;
            if (list != null)
                return list;
            // Copies into a new list; a null enumerable throws here.
            list = new List<T>(enumerable);
            return list;
        }

        /// <summary>
        /// Wandelt ein IEnumerable unbekannten Typs in eine IList um.
        /// </summary>
        public static IList EnumerableToList(IEnumerable enumerable)
        {
            // Non-generic counterpart: an existing IList is returned as is, otherwise items are
            // copied into a List<object>.
            var list = enumerable as IList;
            if (list != null)
                return list;
            list = new List<object>();
            foreach (object obj in enumerable)
                list.Add(obj);
            return list;
        }

        /// <summary>
        /// Returns null while the authorization manager is not initialized.
        /// </summary>
        public static Dictionary<string, T> EnumToDictionary<T>(bool namesToUpper)
        {
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return null;
            }
            Type enumType = typeof(T);
            // GetNames and GetValues are both sorted by underlying value, so index i pairs a name
            // with its own value.
            string[] enumAux = Enum.GetNames(enumType);
            Array enumValues = Enum.GetValues(enumType);
            Dictionary<string, T> enumDict = new Dictionary<string, T>();
            for (int i = 0; i < enumAux.Length; i++)
            {
                string key = enumAux[i];
                if (namesToUpper)
                    key = key.ToUpper();
                T value = (T)enumValues.GetValue(i);
                enumDict.Add(key, value);
            }
            return enumDict;
        }

        /// <summary>
        /// Wandelt ein Objekt in ein anderes Objekt (Value-Type oder String) um. Vorsicht bei Klassentypen:
        /// ist der Wert bereits in den Zieltyp umwandelbar, wird er unverändert zurück gegeben.
        /// Im Normalfall geworfene Exceptions: (Auch der Paramter Typ in die Konvertiert werden soll muss wandelbar sein.)
        ///  ArgumentException, FormatException, InvalidCastException, NullReferenceException, OverflowException!
        /// </summary>
        /// <typeparam name="T">
        /// Typ des Werts um in den  umzuwandeln. Primitive Datatypen, String werden unterstützt
        /// </typeparam>
        /// <param name="value">Wert der Umgewandelt werden soll</param>
        public static T ObjectToType<T>(object value, CultureInfo valueCulture)
        {
            // Without a default value, a failed conversion throws rather than returning anything.
            return (T)ObjectToType(value, typeof(T), /*returnDefaultValueIfNotConvertable*/ false, null, valueCulture);
        }

        /// <summary>
        /// Gleich wie ObjectToType. Wenn die Umwandlung fehl schlägt wird die im Paramater "DefaultValue" übergebene Value zurück geliefert.
        /// </summary>
        /// <param name="value">Wert der Umgewandelt werden soll</param>
        /// <param name="defaultValue">Default-Wert zurück liefern falls die Umwandlung fehl schlägt.</param>
        public static T ObjectToType<T>(object value, T defaultValue, CultureInfo valueCulture)
        {
            return (T)ObjectToType(value, typeof(T), /*returnDefaultValueIfNotConvertable*/ true, defaultValue, valueCulture);
        }

        /// <summary>
        /// Gleich wie ObjectToType.
        /// </summary>
        /// <param name="value">Wert der Umgewandelt werden soll</param>
        /// <param name="type">Typ in den  umgewandelt werden soll</param>
        public static object ObjectToType(object value, Type type, CultureInfo valueCulture)
        {
            return ObjectToType(value, type, /*returnDefaultValueIfNotConvertable*/ false, null, valueCulture);
        }

        /// <summary>
        /// Gleich wie ObjectToType.
        /// </summary>
        /// <param name="value">Wert der Umgewandelt werden soll</param>
        /// <param name="type">Typ in den  umgewandelt werden soll</param>
        /// <param name="defaultValue">Default-Wert zurück liefern falls die Umwandlung fehl schlägt.</param>
        public static object ObjectToType(object value, Type type, object defaultValue, CultureInfo valueCulture)
        {
            return ObjectToType(value, type, /*returnDefaultValueIfNotConvertable*/ true, defaultValue, valueCulture);
        }

        /// <summary>
        /// Gemeinsame Umsetzung der ObjectToType-Überladungen.
        /// </summary>
        /// <param name="returnDefaultValueIfNotConvertable">Gibt durch True an, ob bei fehlgeschlagener Umwandlung defaultValue zurück geliefert wird</param>
        private static object ObjectToType(object value, Type type, bool returnDefaultValueIfNotConvertable, object defaultValue, CultureInfo valueCulture)
        {
            try
            {
                // A null value never reaches the type checks: it either yields the default or
                // throws ArgumentNullException.
                if (value == null)
                {
                    if (returnDefaultValueIfNotConvertable)
                        return defaultValue;
                    throw new ArgumentNullException();
                }

                var runtimeType = value.GetType();
                // A value already castable to the target is returned unchanged, with no copy and
                // no culture applied.
                if (Global.Core.Reflection.ReflectionManager.IsCastable(runtimeType, type))
                    return value;

                TypeCodeGI targetTypeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(type);

                if (Global.Core.Reflection.ReflectionManager.IsTypeNumeric(targetTypeCode))
                {
                    // Numeric targets go through ObjectToTypeNumeric so string input honors
                    // valueCulture's separators.
                    return ObjectToTypeNumeric(value, targetTypeCode, valueCulture);
                }
                if (targetTypeCode == TypeCodeGI.Enum)
                {
                    // Enum<->Int
                    object result;
                    if (value is string valueString)
                    {
                        ParseHelper.TryParseToSpecificType(valueString, TypeCodeGI.Int32, valueCulture, out result);
                    }
                    else
                    {
                        result = Convert.ToInt32(value);
                    }
                    return result;
                }

                // Any string headed for a non-string target is parsed by type code; on failure the
                // result is null (or the default value when one is requested), not an exception.
                if (targetTypeCode != TypeCodeGI.String && value is string)
                {
                    object result;
                    ParseHelper.TryParseToSpecificType((string)value,
                                                       targetTypeCode, valueCulture, out result);
                    if (result == null && returnDefaultValueIfNotConvertable)
                        return defaultValue;
                    return result;
                }

                // Numbers become booleans by Convert: zero is false, anything else true.
                if (targetTypeCode == TypeCodeGI.Boolean && Global.Core.Reflection.ReflectionManager.IsTypeNumeric(runtimeType))
                {
                    return Convert.ToBoolean(value);
                }

                if (targetTypeCode == TypeCodeGI.String)
                {
                    return ObjectToString(value, valueCulture);
                }

                // Targets not covered above get the original value back unconverted.
                return value;
            }
            catch (Exception ex)
            {
                if (returnDefaultValueIfNotConvertable)
                    return defaultValue;
                throw ex;
            }
        }

        public static object ObjectToTypeNumeric(object numericValue, TypeCodeGI typeCode, CultureInfo numericValueCulture)
        {
            // Only integer, Double and Decimal targets take the culture-aware ParseHelper path for
            // strings; Single, Byte and SByte strings fall to Convert.
            string numericValueString = null;

            // necessary for conversion when culture as . (point) instead ,   (comma) as NumberDecimalSeparator  or NumberGroupSeparator
            if ((typeCode >= TypeCodeGI.Int16 && typeCode <= TypeCodeGI.UInt64) || typeCode == TypeCodeGI.Double || typeCode == TypeCodeGI.Decimal)
            {
                numericValueString = numericValue as string;
            }

            // With a string input, ParseHelper's styles apply: group separators and surrounding
            // whitespace are accepted, and the licence check applies.
            if (numericValueString != null)
            {
                switch (typeCode)
                {
                    case TypeCodeGI.Int16:
                        return ParseHelper.Int16Parse(numericValueString, numericValueCulture);
                    case TypeCodeGI.Int32:
                        return ParseHelper.Int32Parse(numericValueString, numericValueCulture);
                    case TypeCodeGI.Int64:
                        return ParseHelper.Int64Parse(numericValueString, numericValueCulture);
                    case TypeCodeGI.UInt16:
                        return ParseHelper.UInt16Parse(numericValueString, numericValueCulture);
                    case TypeCodeGI.UInt32:
                        return ParseHelper.UInt32Parse(numericValueString, numericValueCulture);
                    case TypeCodeGI.UInt64:
                        return ParseHelper.UInt64Parse(numericValueString, numericValueCulture);
                    case TypeCodeGI.Decimal:
                        return ParseHelper.DecimalParse(numericValueString, numericValueCulture);
                    case TypeCodeGI.Double:
                        return ParseHelper.DoubleParse(numericValueString, numericValueCulture);
                    default:
                        throw new NotImplementedException();
                }
            }

            // Non-string input, or a string for Single, Byte or SByte, goes through Convert with
            // the culture as format provider; out-of-range values throw OverflowException.
            switch (typeCode)
            {
                case TypeCodeGI.Byte:
                    return Convert.ToByte(numericValue, numericValueCulture);
                case TypeCodeGI.Decimal:
                    return Convert.ToDecimal(numericValue, numericValueCulture);
                case TypeCodeGI.Double:
                    return Convert.ToDouble(numericValue, numericValueCulture);
                case TypeCodeGI.Int16:
                    return Convert.ToInt16(numericValue, numericValueCulture);
                case TypeCodeGI.Int32:
                    return Convert.ToInt32(numericValue, numericValueCulture);
                case TypeCodeGI.Int64:
                    return Convert.ToInt64(numericValue, numericValueCulture);
                case TypeCodeGI.SByte:
                    return Convert.ToSByte(numericValue, numericValueCulture);
                case TypeCodeGI.SingleFloat:
                    return Convert.ToSingle(numericValue, numericValueCulture);
                case TypeCodeGI.UInt16:
                    return Convert.ToUInt16(numericValue, numericValueCulture);
                case TypeCodeGI.UInt32:
                    return Convert.ToUInt32(numericValue, numericValueCulture);
                case TypeCodeGI.UInt64:
                    return Convert.ToUInt64(numericValue, numericValueCulture);
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Konvertiert ein Objekt in einen String.
        /// </summary>
        public static string ObjectToString(object value, CultureInfo destCulture)
        {
            // Returns "" while uninitialized, and also for null, so the two cases cannot be told
            // apart from the result.
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return "";
            }
            if (value == null)
            {
                return "";
            }
            if (value is string valueAsString)
            {
                return valueAsString;
            }
            if (value is int valueAsInt)
            {
                return valueAsInt.ToString(destCulture);
            }
            if (value is double valueAsDouble)
            {
                // Doubles are written as their full exact decimal expansion rather than a rounded
                // form, so ParseHelper.DoubleParse can read them back.
                return DoubleToStringExact(valueAsDouble, destCulture);
            }
            if (value is decimal valueAsDecimal)
            {
                // Decimal extremes are written by name, matching the names DecimalParse accepts.
                if (valueAsDecimal == decimal.MinValue)
                {
                    return ParseHelper.StringRepresentationMinValue;
                }
                if (valueAsDecimal == decimal.MaxValue)
                {
                    return ParseHelper.StringRepresentationMaxValue;
                }
                return valueAsDecimal.ToString(destCulture);
            }
            if (value is bool valueAsBool)
            {
                // Booleans ignore the culture and always give "True" or "False", which bool.Parse
                // accepts.
                return valueAsBool.ToString();
            }
            if (value is IPath valueAsPath)
            {
                return valueAsPath.RawPath.ToString();
            }
            if (value is DateTime valueAsDateTime)
            {
                return valueAsDateTime.ToString(destCulture);
            }
            // Dictionaries are checked before general enumerables because a dictionary is also
            // enumerable.
            if (ListHelper.IsDictionary(value))
            {
                return ListHelper.DictionaryToString((IDictionary)value);
            }
            if (ListHelper.IsEnumerable(value))
            {
                // Only enumerables that implement IList can be turned into text; any other
                // enumerable throws.
                if (!(value is IList))
                {
                    throw new NotImplementedException("ListHelper kann Enumberable vom Typ " + value.GetType() +
                                                      " noch nicht konvertieren. Bitte Anlegen!");
                }
                return ListHelper.ListToString((IList)value);
            }
            // Everything else falls back to its own ToString, which ignores destCulture.
            return value.ToString();
        }

        /// <summary>
        /// Konvertiert ein Erray mit Objekten in einen String-Array.
        /// </summary>
        public static string[] ObjectToString(object[] values, CultureInfo destCulture)
        {
            // Returns null both when uninitialized and when values is null; null elements become
            // "".
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return null;
            }
            if (values == null)
            {
                return null;
            }
            var arrayString = new String[values.Length];
            for (var i = 0; i < values.Length; i++)
            {
                arrayString[i] = ObjectToString(values[i], destCulture);
            }
            return arrayString;
        }

        /// <summary>
        /// Converts doubles to strings without any loss of precision, using the decimal separator of the given culture. 
        /// </summary>
        public static string DoubleToStringExact(double d, CultureInfo cultureInfo)
        {
            // Special cases
            if (double.IsNaN(d))
                return ParseHelper.StringRepresentationNanValue;
            // The special values are written by name before bit decoding, since their bit patterns
            // have no finite decimal form.
            if (double.IsPositiveInfinity(d))
                return ParseHelper.StringRepresentationPositiveInfinityValue;
            if (double.IsNegativeInfinity(d))
                return ParseHelper.StringRepresentationNegativeInfinityValue;
            // MinValue and MaxValue also use names, which keeps their very long exact expansions
            // out of the output.
            if (d == double.MinValue)
            {
                return ParseHelper.StringRepresentationMinValue;
            }
            if (d == double.MaxValue)
            {
                return ParseHelper.StringRepresentationMaxValue;
            }

            // IEEE 754 layout: sign in bit 63, 11 exponent bits, 52 fraction bits.
            long bits = BitConverter.DoubleToInt64Bits(d);
            bool negative = bits < 0;
            // The mask drops sign bits that the arithmetic shift brings in for negative values.
            int exponent = ((int)(bits >> 52)) & 0x7ff;
            long mantissa = bits & 0xfffffffffffffL;

            // Subnormal numbers; exponent is effectively one higher,
            // but there's no extra normalisation bit in the mantissa
            if (exponent == 0)
            {
                // Subnormals use exponent 1 without the hidden bit, giving value = mantissa * 2^(1
                // - 1075).
                exponent++;
            }
                // Normal numbers; leave exponent as it is but add extra
                // bit to the front of the mantissa
            else
            {
                // Restores the implicit leading 1 so the mantissa holds the full 53-bit integer
                // significand.
                mantissa = mantissa | (1L << 52);
            }

            // Bias the exponent. It's actually biased by 1023, but we're
            // treating the mantissa as m.0 rather than 0.m, so we need
            // to subtract another 52 from it.
            exponent -= 1075;

            // Covers +0.0 and -0.0 alike; both return "0" without a sign.
            if (mantissa == 0)
            {
                return "0";
            }

            /* Normalize */
            while ((mantissa & 1) == 0)
            {
                /*i.e., Mantissa is even */
                mantissa >>= 1;
                // Stripping trailing zero bits keeps the value, since halving the mantissa doubles
                // the power of two. For 0.5 the 2^52 mantissa with exponent -53 shrinks to 1 with
                // exponent -1.
                exponent++;
            }

            /* Construct a new decimal expansion with the mantissa */
            var arbitraryDecimal = new ArbitraryDecimal(mantissa, cultureInfo);

            // If the exponent is less than 0, we need to repeatedly
            // divide by 2 - which is the equivalent of multiplying
            // by 5 and dividing by 10.
            if (exponent < 0)
            {
                // x / 2^n equals x * 5^n / 10^n; for 0.5 the digit 1 times 5 is "5", shifted one
                // place gives "0.5".
                for (var i = 0; i < -exponent; i++)
                    arbitraryDecimal.MultiplyBy(5);
                arbitraryDecimal.Shift(-exponent);
            }
                // Otherwise, we need to repeatedly multiply by 2
            else
            {
                // Positive exponents are pure doubling, so the result is a whole number with no
                // separator.
                for (var i = 0; i < exponent; i++)
                    arbitraryDecimal.MultiplyBy(2);
            }

            // Finally, return it as a string, negating it if necessary.
            return (negative ? "-" + arbitraryDecimal : "" + arbitraryDecimal);
        }

        /// <summary>
        /// Base-10 digit array with a movable decimal point, used only to print a double's exact
        /// value.
        /// </summary>
        private class ArbitraryDecimal
        {
            // digits in normal big-endian order, origin equivalent to 0
            private byte[] digits;

            // 0 means "the equivalent of 000000.000000".
            // +ve means "move the decimal point left"
            // -ve means "move the decimal point right"
            // (so derived from the origin)
            private int decimalPoint;
            private readonly CultureInfo _cultureInfo;

            // Create a decimal equivalent of the binary input
            internal ArbitraryDecimal(long x, CultureInfo cultureInfo)
            {
                _cultureInfo = cultureInfo;
                // x is positive here, so the digits are culture-independent and each character
                // maps straight to 0–9.
                string tmp = x.ToString(_cultureInfo);
                digits = new byte[tmp.Length];
                for (int i = 0; i < tmp.Length; i++)
                {
                    digits[i] = (byte)(tmp[i] - '0');
                }
                Normalize();
            }

            // Multiply the current value by the given amount
            internal void MultiplyBy(int amount)
            {
                // One extra leading slot absorbs the carry; amount is only ever 2 or 5, so a
                // single digit is enough.
                byte[] newDigits = new byte[digits.Length + 1];
                for (int i = digits.Length - 1; i >= 0; i--)
                {
                    // newDigits[i + 1] already holds the carry from the less significant position.
                    int result = (digits[i] * amount) + newDigits[i + 1];
                    newDigits[i] = (byte)(result / 10);
                    newDigits[i + 1] = (byte)(result % 10);
                }
                // With no carry, the lower digits are copied back into the existing array, which
                // keeps its length.
                if (newDigits[0] == 0)
                {
                    // Omit leading zero
                    Copy(newDigits, 1, digits, 0, digits.Length);
                }
                else
                {
                    digits = newDigits;
                }
                Normalize();
            }

            // Shift the decimal point by the given amount
            internal void Shift(int amount)
            {
                // Positive amounts move the point left; applied once after all multiplications by
                // 5.
                decimalPoint += amount;
            }

            // Remove leading/trailing zeroes from "digits".
            // If trailing zeroes are removed, update "decimalPoint"
            // accordingly
            internal void Normalize()
            {
                // Find the first non-zero digit
                int first;
                for (first = 0; first < digits.Length; first++)
                {
                    if (digits[first] != 0)
                    {
                        break;
                    }
                }

                // Find the last significant digit
                int last;
                // An all-zero array leaves first at Length and last at -1; inputs here are never
                // zero, as zero returns early.
                for (last = digits.Length - 1; last >= 0; last--)
                {
                    if (digits[last] != 0)
                    {
                        break;
                    }
                }

                // Skips reallocation when no leading or trailing zeros exist.
                if (first == 0 && last == digits.Length - 1)
                {
                    // Nothing to do
                    return;
                }

                var tmp = new byte[last - first + 1];
                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp[i] = digits[i + first];
                }

                // The zeroes trimmed off the least significant end move
                // the decimal point; leading zeroes have no effect on it.
                decimalPoint -= (digits.Length - (last + 1));
                // For digits 1,2,0,0 at point 0 this keeps 1,2 and sets the point to -2; ToString
                // then restores "1200".
                digits = tmp;
            }

            public override string ToString()
            {
                var tmp = new char[digits.Length];
                for (int i = 0; i < digits.Length; i++)
                {
                    tmp[i] = (char)(digits[i] + '0');
                }

                // Simple situation: no shift, the digits form the whole number
                if (decimalPoint == 0)
                {
                    return new String(tmp);
                }

                // The decimal point is to the right of our digits (i.e. the number is a whole)
                if (decimalPoint < 0)
                {
                    // A negative point means trailing zeros were trimmed; they are appended again
                    // here.
                    return new String(tmp) + new String('0', -decimalPoint);
                }

                // The decimal point is to the left of all our digits
                if (decimalPoint >= tmp.Length)
                {
                    // When the point is at or beyond the first digit, zeros are padded after the
                    // separator: digits 5 with point 3 give "0.005".
                    return $"0{_cultureInfo.NumberFormat.NumberDecimalSeparator}"
                           + new string('0', decimalPoint - tmp.Length) + new String(tmp);
                }

                // Okay, the decimal point is in the middle of the digits
                return new String(tmp, 0, tmp.Length - decimalPoint)
                       + $"{_cultureInfo.NumberFormat.NumberDecimalSeparator}{new String(tmp, tmp.Length - decimalPoint, decimalPoint)}";
            }
        }

        #endregion
    }
}
