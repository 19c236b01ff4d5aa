namespace GARDETOR.Common.Core.Print {
    /// <summary>Holds all needed information to format values.</summary>
    public class PrintFormatInformation : IPrintFormatInformation {
        /// <summary>Holds all needed information to format values.</summary>
        public PrintFormatInformation(System.Globalization.CultureInfo cultureInfo, int decimalPlaces, bool useNumberGroupSeparator)
            : this(cultureInfo, decimalPlaces, useNumberGroupSeparator, "+Infinity", "-Infinity", "NaN") { }

        /// <summary>Holds all needed information to format values.</summary>
        public PrintFormatInformation(System.Globalization.CultureInfo cultureInfo, int decimalPlaces, bool useNumberGroupSeparator, string positiveInfinityRepresentation, string negativeInfinityRepresentation, string nanRepresentation)
            : this(cultureInfo, decimalPlaces, useNumberGroupSeparator, positiveInfinityRepresentation, negativeInfinityRepresentation, nanRepresentation, "", null, DateTimeRepresentation.DateTimeGeneralLongTime, BoolRepresentation.TrueFalse) {
            // These assignments repeat what the chained constructor already set, with the same
            // values.
            CultureInfo = cultureInfo;
            DecimalPlaces = decimalPlaces;
            UseNumberGroupSeparator = useNumberGroupSeparator;
            PositiveInfinityRepresentation = positiveInfinityRepresentation;
            NegativeInfinityRepresentation = negativeInfinityRepresentation;
            NanRepresentation = nanRepresentation;
        }

        /// <summary>Holds all needed information to format values.</summary>
        public PrintFormatInformation(System.Globalization.CultureInfo cultureInfo, int decimalPlaces, bool useNumberGroupSeparator, string positiveInfinityRepresentation, string negativeInfinityRepresentation, string nanRepresentation, string nullRepresentation, string defaultRepresentation, DateTimeRepresentation dateTimeRepresentation, BoolRepresentation boolRepresentation) {
            CultureInfo = cultureInfo;
            DecimalPlaces = decimalPlaces;
            UseNumberGroupSeparator = useNumberGroupSeparator;
            PositiveInfinityRepresentation = positiveInfinityRepresentation;
            NegativeInfinityRepresentation = negativeInfinityRepresentation;
            NanRepresentation = nanRepresentation;
            NullRepresentation = nullRepresentation;
            DefaultRepresentation = defaultRepresentation;
            DateTimeRepresentation = dateTimeRepresentation;
            BoolRepresentation = boolRepresentation;
        }

        /// <summary>Holds all needed information to format values.</summary>
        public System.Globalization.CultureInfo CultureInfo { get; }
        /// <summary>Holds all needed information to format values.</summary> 
        public BoolRepresentation BoolRepresentation { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public DateTimeRepresentation DateTimeRepresentation { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public string DefaultRepresentation { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public int DecimalPlaces { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public string NanRepresentation { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public string NullRepresentation { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public string NegativeInfinityRepresentation { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public string PositiveInfinityRepresentation { get; }
        /// <summary>Holds all needed information to format values.</summary>
        public bool UseNumberGroupSeparator { get; }
    }
}
