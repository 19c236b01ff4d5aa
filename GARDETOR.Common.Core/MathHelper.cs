/*
 * Angle utilities: conversion between radians, degrees and degree/arcminute/arcsecond parts,
 * rotation of a 2D point about the origin, angle recovery from triangle sides, and truncation of
 * decimal places. Both conversion factors are computed on first use, with NaN marking a factor not
 * yet computed. Every rotation method ends in RotateRadCW; the counter-clockwise variants negate
 * the angle and the degree variants convert to radians first.
 */
using System;

namespace GARDETOR.Common.Core
{
    public static class MathHelper
    {
        public static double PI
        {
            get
            {
                return Math.PI;
            }
        }

        /// <summary>
        /// NaN marks the factor as not yet computed; the getter below sets it to 180/π (about
        /// 57.2958) on first read.
        /// </summary>
        private static double _rad2degFactor = Double.NaN;
        private static double Rad2DegFactor
        {
            get
            {
                if (Double.IsNaN(_rad2degFactor))
                {
                    _rad2degFactor = 180.0 / (PI);
                }
                return _rad2degFactor;
            }
        }

        public static double Radians2Degree(double radians)
        {
            return radians * Rad2DegFactor;
        }

        /// <summary>
        /// Negates the angle and converts it, so 90 degrees here equals RotateRadCW with -π/2.
        /// </summary>
        public static Tuple<double, double> RotateDegCCW(double x, double y, double angle)
        {
            return (RotateRadCW(x, y, Degree2Radians(-angle)));
        }

        public static Tuple<double, double> RotateRadCCW(double x, double y, double radians)
        {
            return (RotateRadCW(x, y, -radians));
        }

        public static Tuple<double, double> RotateDegCW(double x, double y, double angle)
        {
            return (RotateRadCW(x, y, Degree2Radians(angle)));
        }

        /// <summary>
        /// Applies x' = x·cos − y·sin and y' = x·sin + y·cos; e.g., π/2 maps (1,0) to about (0,1),
        /// since Math.Cos(π/2) returns about 6e-17 rather than exactly 0.
        /// </summary>
        public static Tuple<double, double> RotateRadCW(double x, double y, double radians)
        {
            double cos = Math.Cos(radians);
            double sin = Math.Sin(radians);

            double xNew = x * cos - y * sin;
            double yNew = x * sin + y * cos;

            return (new Tuple<double, double>(xNew, yNew));
        }

        public static double GetDegree(double adjacent, double opposite, double hypotenuse)
        {
            return (Radians2Degree(GetRadians(adjacent, opposite, hypotenuse)));
        }

        /// <summary>
        /// Math.Acos gives an angle from 0 to π; a negative opposite mirrors it to 2π minus that,
        /// so results span 0 to 2π. Example: (0, -1, 1) gives acos(0) = π/2, then 3π/2. Only the
        /// sign of opposite is used, and adjacent/hypotenuse outside -1..1 gives NaN.
        /// </summary>
        public static double GetRadians(double adjacent, double opposite, double hypotenuse)
        {
            double radians = Math.Acos(adjacent / hypotenuse);

            if (opposite < 0)
            {
                radians = (PI + PI) - radians;
            }

            return (radians);
        }

        private static double _deg2radFactor = Double.NaN;
        private static double Deg2RadFactor
        {
            get
            {
                if (Double.IsNaN(_deg2radFactor))
                {
                    _deg2radFactor = PI / 180.0;
                }
                return _deg2radFactor;
            }
        }

        public static double Degree2Radians(double degree)
        {
            return degree * Deg2RadFactor;
        }

        /// <summary>
        /// Adds minutes and seconds on top of the degrees; e.g., (10, 30, 36) gives 36/60 = 0.6,
        /// 30.6/60 = 0.51, so 10.51. Parts are not sign-adjusted, so (-10, 30, 0) gives -9.5.
        /// </summary>
        public static double MinuteOfArc2Degree(double degree, double arcminute, double arcsecond)
        {
            double degMy = 0;

            double arcminutePart = arcminute + arcsecond / 60.0;
            degMy = degMy + (degree + arcminutePart / 60.0);

            return (degMy);
        }

        /// <summary>
        /// Folds microarcseconds into milliarcseconds and those into arcseconds before converting;
        /// e.g., 500 mas and 0 µas add 0.5 arcsecond.
        /// </summary>
        public static double MinuteOfArc2Degree(double degree, double arcminute, double arcsecond, double milliarcsecond, double microarcsecond)
        {
            double tmp1 = milliarcsecond + microarcsecond / 1000.0;
            double tmp2 = arcsecond + tmp1 / 1000.0;

            return (MinuteOfArc2Degree(degree, arcminute, tmp2));
        }

        public static double MinuteOfArc2Radiant(double degree, double arcminute, double arcsecond)
        {
            return (Degree2Radians(MinuteOfArc2Degree(degree, arcminute, arcsecond)));
        }

        public static double MinuteOfArc2Radiant(double degree, double arcminute, double arcsecond, double milliarcsecond, double microarcsecond)
        {
            return (Degree2Radians(MinuteOfArc2Degree(degree, arcminute, arcsecond, milliarcsecond, microarcsecond)));
        }

        /// <summary>
        /// Truncates toward zero after scaling in decimal: (3.14159, 2) becomes 314.159, then 314,
        /// then 3.14, and (-2.567, 1) gives -2.5. Zero is returned as is; Convert.ToDecimal throws
        /// OverflowException for NaN, infinities or magnitudes beyond the decimal range.
        /// </summary>
        public static double TruncateDecimalPlaces(double value, int numberOfDecimalPlaces)
        {
            if (value == 0)
            {
                return (value);
            }
            else
            {
                decimal valueDecimal = Convert.ToDecimal(value);
                decimal factor = Convert.ToDecimal(Math.Pow(10, numberOfDecimalPlaces));

                return Convert.ToDouble(Math.Truncate(valueDecimal * factor) / factor);
            }
        }

        /// <summary>
        /// Same decimal-based truncation for float input, converting the result back with
        /// Convert.ToSingle.
        /// </summary>
        private static float TruncateDecimalPlaces(float value, int numberOfDecimalPlaces)
        {
            if (value == 0)
            {
                return (value);
            }
            else
            {
                decimal valueDecimal = Convert.ToDecimal(value);
                decimal factor = Convert.ToDecimal(Math.Pow(10, numberOfDecimalPlaces));

                return Convert.ToSingle(Math.Truncate(valueDecimal * factor) / factor);
            }
        }
    }
}
