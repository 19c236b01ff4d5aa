namespace GARDETOR.Common.Core
{
    using System;

    public static class CompareHelper
    {
        /// <summary>
        /// Only compare DateTime objects based on years, month, day, hours, minutes and seconds
        /// </summary>
        /// <param name="dateTime1">First DateTime element to compare.</param>
        /// <param name="dateTime2">Second DateTime element to compare.</param>
        /// <returns>Returns true if the DateTime elements are equal based on (years, month, day, hours, minutes and seconds)</returns>
        public static bool CompareDateTimeToSeconds(DateTime dateTime1, DateTime dateTime2)
        {
            if (dateTime1.Year != dateTime2.Year)
            {
                return false;
            }
            if (dateTime1.Month != dateTime2.Month)
            {
                return false;
            }
            if (dateTime1.Day != dateTime2.Day)
            {
                return false;
            }
            if (dateTime1.Hour != dateTime2.Hour)
            {
                return false;
            }
            if (dateTime1.Minute != dateTime2.Minute)
            {
                return false;
            }
            if (dateTime1.Second != dateTime2.Second)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the raw path values but considers null.
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="object2"></param>
        /// <returns></returns>
        public static bool ComparePathUsingRawPathValueConsideringNull(object object1, object object2)
        {
            GARDETOR.Common.Core.FileSystem.IPath path1 = object1 as GARDETOR.Common.Core.FileSystem.IPath;
            GARDETOR.Common.Core.FileSystem.IPath path2 = object2 as GARDETOR.Common.Core.FileSystem.IPath;

            if (path1 == null && path2 == null)
            {
                return true;
            }
            else if (path1 == null || path2 == null)
            {
                return false;
            }
            else
            {
                return path1.RawPath.Equals(path2.RawPath);
            }
        }

        /// <summary>
        /// Two nulls are equal; null and non-null are not. Case is ignored using the current
        /// culture's rules.
        /// </summary>
        public static bool CompareStringUsingCurrentCultureIgnoreCase(string string1, string string2)
        {
            if (string1 != null)
            {
                return string1.Equals(string2, StringComparison.CurrentCultureIgnoreCase);
            }
            else if (string2 == null)
            {
                return true;
            }
            return false;
        }

        public static bool CompareUsingEqualsConsideringNull(object object1, object object2)
        {
            if (object1 != null)
            {
                return object1.Equals(object2);
            }
            else if (object2 == null)
            {
                return true;
            }
            return false;
        }
    }
}
