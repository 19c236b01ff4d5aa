/*
 * Turns values into display strings according to an IPrintFormatInformation, which supplies null
 * and default texts, culture, decimal places, group separator use and the boolean and date styles.
 * ObjectToString is the entry point. It checks for numeric types first, then switches on the
 * TypeCodeGI of the runtime type and hands off to NumericToString, BoolToString, DateTimeToString
 * or ListHelper. NumericToString sends floating-point values to the private DoubleToString, which
 * PointToString also uses. Further helpers format small integers as words, time spans, timestamps
 * for file names, and paths. The class holds no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Core.Resources;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.Core
{
    public static class PrintHelper
    {
        /// <summary>
        /// A null object yields NullRepresentation. When DefaultRepresentation is set, a type's
        /// empty value prints as that text instead: numeric zero, an empty string,
        /// DateTime.MinValue or an empty path. Numeric detection runs before the type code switch,
        /// so numeric types never reach the switch.
        /// </summary>
        public static string ObjectToString(object obj, IPrintFormatInformation formatInformation)
        {
            if (obj == null)
            {
                return formatInformation.NullRepresentation;
            }

            Type type = obj.GetType();
            TypeCodeGI typeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(type);

            if (NumericConversionHelper.IsNumericType(type) == true)
            {
                // A non-null DefaultRepresentation replaces zero. For example, with
                // DefaultRepresentation "-" both 0 and 0.0 print "-", while 5 goes on to
                // NumericToString.
                if (formatInformation.DefaultRepresentation != null)
                {
                    double dValue = -1;
                    NumericConversionHelper.ConvertToDouble(obj, out dValue, true);

                    if (dValue.Equals(0) == true)
                    {
                        return formatInformation.DefaultRepresentation;
                    }
                }

                return PrintHelper.NumericToString(obj, formatInformation);
            }
            else
            {
                switch (typeCode)
                {
                    case TypeCodeGI.Boolean:
                    {
                        return PrintHelper.BoolToString((bool)obj, formatInformation);
                    }
                    case TypeCodeGI.Char:
                    case TypeCodeGI.String:
                    {
                        string stringRepresentation;

                        if (typeCode == TypeCodeGI.Char)
                        {
                            stringRepresentation = ((char)obj).ToString();
                        }
                        else
                        {
                            stringRepresentation = (string)obj;
                        }
                        
                        // Only an empty or null string can take this branch, because a char
                        // converted to a string always has length 1.
                        if ((formatInformation.DefaultRepresentation != null) &&
                            (string.IsNullOrEmpty(stringRepresentation) == true))
                        {
                            return formatInformation.DefaultRepresentation;
                        }

                        return stringRepresentation;
                    }
                    case TypeCodeGI.DateTime:
                    {
                        DateTime dtValue = (DateTime)obj;

                        // DateTime.MinValue is the one date treated as empty. Any other date is
                        // formatted with the DateTimeRepresentation of formatInformation.
                        if ((formatInformation.DefaultRepresentation != null) &&
                            (dtValue.Equals(DateTime.MinValue) == true))
                        {
                            return formatInformation.DefaultRepresentation;
                        }

                        return PrintHelper.DateTimeToString(dtValue, formatInformation);
                    }
                    case TypeCodeGI.FilePath:
                    case TypeCodeGI.DirectoryPath:
                    case TypeCodeGI.Path:
                    {
                        // The three path type codes share one branch. The cast requires that
                        // objects reporting these codes implement IPath, or it throws
                        // InvalidCastException.
                        IPath pathValue = (IPath)obj;

                        if ((formatInformation.DefaultRepresentation != null) &&
                            (pathValue.IsEmpty == true))
                        {
                            return formatInformation.DefaultRepresentation;
                        }

                        return pathValue.ToString();
                    }
                    default:
                    {
                        //falls's ein Datentyp eine eigene ToString-Methode hat werden diese verwendent ...
                        IMethodInfo toStringMethod = Global.Core.Reflection.ReflectionManager.GetMethodInfo(type, "ToString", (Type[])null);

                        // An overriding ToString takes precedence over enumeration, so a
                        // collection type with its own ToString is printed by that method and not
                        // as a list. Other enumerables are joined between "[ " and " ]" with ", ",
                        // and formatInformation is passed along.
                        if ((toStringMethod != null) &&
                            (toStringMethod.IsOverwritting == true))
                        {
                            return obj.ToString();
                        }
                        else if (ListHelper.IsEnumerable(obj) == true)
                        {
                            return ListHelper.ListToString((IEnumerable)obj, ", ", "[ ", " ]", null, false, true, formatInformation);
                        }
                        else
                        {
                            return obj.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// NumericConversionHelper reduces a numeric value to one of three unified kinds. Floating
        /// point goes to DoubleToString, signed integers print as long and unsigned integers as
        /// ulong, so the integer cases keep their full range without passing through double. The
        /// format "0" prints plain digits and "#,0" adds the culture's group separator; for
        /// example, 1234567 prints "1,234,567" under the invariant culture. Any other unified kind
        /// throws NotImplementedException.
        /// </summary>
        public static string NumericToString(object value, IPrintFormatInformation formatInformation)
        {
            NumericTypeUnified unifiedTypeCode = NumericTypeUnified.InvalidValue;
            object convertedValue = NumericConversionHelper.ConvertToUnifiedType(value, true, out unifiedTypeCode);

            if (unifiedTypeCode == NumericTypeUnified.FloatingPoint)
            {
                return PrintHelper.DoubleToString((double)convertedValue, formatInformation);
            }
            else if (unifiedTypeCode == NumericTypeUnified.Signed)
            {
                string numberFormat = "0";

                if (formatInformation.UseNumberGroupSeparator == true)
                {
                    numberFormat = "#,0";
                }

                return ((long)convertedValue).ToString(numberFormat, formatInformation.CultureInfo);
            }
            else if (unifiedTypeCode == NumericTypeUnified.Unsigned)
            {
                string numberFormat = "0";

                if (formatInformation.UseNumberGroupSeparator == true)
                {
                    numberFormat = "#,0";
                }

                return ((ulong)convertedValue).ToString(numberFormat, formatInformation.CultureInfo);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The Yes/No and True/False words come from the localized resource texts. Any other
        /// BoolRepresentation value throws NotImplementedException.
        /// </summary>
        public static string BoolToString(bool value, IPrintFormatInformation formatInformation)
        {
            switch (formatInformation.BoolRepresentation)
            {
                case BoolRepresentation.YesNo:
                {
                    return (value == true ? Texts.PrintHelper_Yes : Texts.PrintHelper_No);
                }
                case BoolRepresentation.TrueFalse:
                {
                    return (value == true ? Texts.PrintHelper_True : Texts.PrintHelper_False);
                }
                default:
                {
                    throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Only 1 through 12 map to resource words. Every other value, including 0 and negatives,
        /// falls back to digits formatted with destCulture, so 13 gives "13". destCulture is used
        /// only in that fallback.
        /// </summary>
        public static string Int32ToHumanReadableString(Int32 value, CultureInfo destCulture)
        {
            switch (value)
            {
                case 1:
                {
                    return Texts.Int_1;
                }
                case 2:
                {
                    return Texts.Int_2;
                }
                case 3:
                {
                    return Texts.Int_3;
                }
                case 4:
                {
                    return Texts.Int_4;
                }
                case 5:
                {
                    return Texts.Int_5;
                }
                case 6:
                {
                    return Texts.Int_6;
                }
                case 7:
                {
                    return Texts.Int_7;
                }
                case 8:
                {
                    return Texts.Int_8;
                }
                case 9:
                {
                    return Texts.Int_9;
                }
                case 10:
                {
                    return Texts.Int_10;
                }
                case 11:
                {
                    return Texts.Int_11;
                }
                case 12:
                {
                    return Texts.Int_12;
                }
                default:
                {
                    return value.ToString(destCulture);
                }
            }
        }

        /// <summary>
        /// The custom format shows only the hours component (0 to 23) with minutes and seconds, so
        /// days are dropped: a span of 1 day 2 hours prints "02:00:00".
        /// </summary>
        public static string TimeSpanToString(TimeSpan ts)
        {
            return (ts.ToString(@"hh\:mm\:ss"));
        }

        /// <summary>
        /// Only the DateTimeRepresentation of formatInformation is read; its CultureInfo is not
        /// applied to dates.
        /// </summary>
        public static string DateTimeToString(DateTime dt, IPrintFormatInformation formatInformation)
        {
            return (DateTimeToString(dt, formatInformation.DateTimeRepresentation));
        }

        /// <summary>
        /// Each DateTimeRepresentation maps to a .NET standard date format specifier ("f", "F",
        /// "g", "G", "d", "D"). No format provider is passed, so the current thread culture decides
        /// the layout. Unlisted values throw NotImplementedException.
        /// </summary>
        public static string DateTimeToString(DateTime dt, DateTimeRepresentation dateTimeRepresentation)
        {
            switch (dateTimeRepresentation)
            {
                case DateTimeRepresentation.DateTimeFullShortTime:
                {
                    return dt.ToString("f");
                }
                case DateTimeRepresentation.DateTimeFullLongTime:
                {
                    return dt.ToString("F");
                }
                case DateTimeRepresentation.DateTimeGeneralShortTime:
                {
                    return dt.ToString("g");
                }
                case DateTimeRepresentation.DateTimeGeneralLongTime:
                {
                    return dt.ToString("G");
                }
                case DateTimeRepresentation.DateShort:
                {
                    return dt.ToString("d");
                }
                case DateTimeRepresentation.DateLong:
                {
                    return dt.ToString("D");
                }
                default:
                {
                    throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Produces year, month, day, an underscore and the 24-hour time, all in fixed zero-padded
        /// widths with no colons or slashes. The result can therefore be used in file names, and
        /// such strings sort chronologically as text.
        /// </summary>
        public static string DateTimeToStringFilePathCompatible(DateTime dt)
        {
            return dt.ToString("yyyyMMdd_HHmmss");
        }

        public static string PathToString(IPath path)
        {
            return (PathToString(path, ""));
        }

        /// <summary>
        /// A null path yields nullRepresentation, which the one-argument overload sets to an empty
        /// string.
        /// </summary>
        public static string PathToString(IPath path, string nullRepresentation)
        {
            if (path == null)
            {
                return (nullRepresentation);
            }

            return (path.ToString());
        }

        public static string PathListToString(IEnumerable<IPath> pathList)
        {
            return (PathListToString(pathList, ""));
        }

        /// <summary>
        /// A null list returns string.Empty regardless of nullRepresentation. Otherwise ListHelper
        /// joins the paths with the default file system path separator, and double quotes,
        /// nullRepresentation and the general print format are passed along. No format settings
        /// from the caller take part.
        /// </summary>
        public static string PathListToString(IEnumerable<IPath> pathList, string nullRepresentation)
        {
            if (pathList == null)
            {
                return (string.Empty);
            }

            return (ListHelper.ListToString(pathList, Global.Core.FileSystem.PathSeparatorDefault, "", "", "\"", "\"", nullRepresentation, false, false, Global.Core.Print.Format.General));
        }

        /// <summary>
        /// X and Y are labelled and separated by two spaces, and Z is appended only when HasZ is
        /// true. Grouping is always off for coordinates whatever formatInfo says, while decimal
        /// places, culture and the infinity and NaN texts still apply. With 2 decimal places under
        /// the invariant culture, the point (1.5, 2) prints "X 1.50  Y 2.00".
        /// </summary>
        public static string PointToString(IPoint point, IPrintFormatInformation formatInfo)
        {
            string str = string.Format("X {0}  Y {1}", PrintHelper.DoubleToString(point.X, formatInfo.DecimalPlaces, false, formatInfo.PositiveInfinityRepresentation, formatInfo.NegativeInfinityRepresentation, formatInfo.NanRepresentation, formatInfo.CultureInfo),
                                                       PrintHelper.DoubleToString(point.Y, formatInfo.DecimalPlaces, false, formatInfo.PositiveInfinityRepresentation, formatInfo.NegativeInfinityRepresentation, formatInfo.NanRepresentation, formatInfo.CultureInfo));

            if (point.HasZ == true)
            {
                str += string.Format("  Z {0}", PrintHelper.DoubleToString(point.Z, formatInfo.DecimalPlaces, false, formatInfo.PositiveInfinityRepresentation, formatInfo.NegativeInfinityRepresentation, formatInfo.NanRepresentation, formatInfo.CultureInfo));
            }

            return (str);
        }

        /// <summary>
        /// Unpacks formatInfo for the private overload, including its group separator setting.
        /// </summary>
        public static string DoubleToString(double d, IPrintFormatInformation formatInfo)
        {
            return (PrintHelper.DoubleToString(d, formatInfo.DecimalPlaces, formatInfo.UseNumberGroupSeparator, formatInfo.PositiveInfinityRepresentation, formatInfo.NegativeInfinityRepresentation, formatInfo.NanRepresentation, formatInfo.CultureInfo));
        }

        /// <summary>
        /// Infinity and NaN are handled before formatting so that the configured texts replace the
        /// culture's own symbols. A null replacement text falls back to "+Infinity", "-Infinity" or
        /// "NaN".
        /// </summary>
        private static string DoubleToString(double d, int decimalPlaces, bool useNumberGroupSeparator, string positiveInfinityRepresentation, string negativeInfinityRepresentation, string nanRepresentation, CultureInfo cultureInfo)
        {
            if (double.IsPositiveInfinity(d) == true)
            {
                if (positiveInfinityRepresentation != null)
                {
                    return positiveInfinityRepresentation;
                }

                return ("+Infinity");
            }
            if (double.IsNegativeInfinity(d) == true)
            {
                if (negativeInfinityRepresentation != null)
                {
                    return negativeInfinityRepresentation;
                }

                return ("-Infinity");
            }
            if (double.IsNaN(d) == true)
            {
                if (nanRepresentation != null)
                {
                    return nanRepresentation;
                }

                return ("NaN");
            }

            // The format string is "#", an optional ",", then "0", then "." followed by
            // decimalPlaces zeros. With 3 places and grouping this gives "#,0.000", so 1234.5
            // prints "1,234.500" under the invariant culture or "1.234,500" under German. With 0
            // or fewer places no digit placeholder follows the point, and the value is rounded to
            // a whole number.
            string formatString = "";
            string decimalString = ".";

            if (decimalPlaces > 0)
            {
                decimalString += new string('0', decimalPlaces);
            }

            formatString = string.Format("#{0}0{1}",
                                         (useNumberGroupSeparator) ? "," : "",
                                         decimalString);

            return d.ToString(formatString, cultureInfo);
        }
    }
}
