/*
 * Column domain whose stored value is a combination of allowed string values joined by a
 * separator. The constructor requires every entry's Value to be a string and builds a
 * ValidationRuleValueCombination, which Validate uses. GetDomainValueList splits a stored
 * combination and picks the matching entries, and GetStringRepresentation joins their names for
 * display. Both fields and Separator are fixed at construction. The memento carries DomainValues
 * and Separator, and restoring builds a new instance instead of going through SetMemento.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Repräsentiert die Wertedomäne einer Datenbank-Spalte, die beliebige Konkatenation (seperiert durch einen beliebigen
	/// Seperator) der in dieser Datenbank-Spalte erlaubten Werte zulässt.
	/// </summary>
    public class ColumnDomainValueCombination
        : AColumnDomain,
        IColumnDomainValueCombination
    {
        #region Felder

        private IList<IColumnDomainValue> _columnDomainValues;
        private IValidationRule _validationRule;

        #endregion //Felder

        #region Konstruktoren

        /// <summary>
        /// columnDomainValues must really be an IList&lt;IColumnDomainValue&gt;. Any other IList
        /// makes the as-cast yield null, and the loop below then throws.
        /// </summary>
        public ColumnDomainValueCombination(IList columnDomainValues, string separator)
        {
            Separator = separator;

            _columnDomainValues = columnDomainValues as IList<IColumnDomainValue>;

            List<string> validValues = new List<string>();

            foreach (IColumnDomainValue columnDomainValue in _columnDomainValues)
            {
                string stringValue = columnDomainValue.Value as string;

                // Every Value must be a string. A non-string Value aborts construction with an
                // ArgumentException that names its type.
                if (stringValue == null)
                    throw new ArgumentException("Mindestens ein ColumnDomainValue.Value ist nicht vom Typ string, sondern vom Typ " + columnDomainValue.Value.GetType());

                validValues.Add(stringValue);
            }

            _validationRule = new ValidationRuleValueCombination(validValues, separator, false);
        }

        #endregion //Konstruktoren

        #region Eigenschaften

        [IncludeInMemento()]
        public IList DomainValues
        {
            get
            {
                // Returns a fresh copy each time, so callers cannot add or remove entries of the
                // domain.
                return new List<IColumnDomainValue>(_columnDomainValues);
            }
        }

        /// <summary>
        /// Get-only, so the separator is set once in the constructor.
        /// </summary>
        [IncludeInMemento()]
        public string Separator { get; }

        #endregion //Eigenschaften

        #region Methoden

        /// <summary>
        /// Splits on the trimmed separator and trims each part. It returns the entries whose
        /// trimmed Value is among the parts, in the domain's order rather than the input's.
        /// Example: with separator ", " and entries A, B, C valued "a", "b", "c", the input "c,a"
        /// returns A then C. Unknown parts are ignored, and each entry appears at most once. Null
        /// or empty input gives an empty list.
        /// </summary>
        public IList GetDomainValueList(string valueCombination)
        {
            List<IColumnDomainValue> resultDomainValues = new List<IColumnDomainValue>();

            if (!string.IsNullOrEmpty(valueCombination))
            {
                List<string> values = new List<string>();
                // Trimming the separator lets "a,b" and "a , b" split the same way, because the
                // parts are trimmed afterwards.
                string[] valueSplitArray = valueCombination.Split(new string[] { this.Separator.Trim() }, StringSplitOptions.None);

                foreach (string value in valueSplitArray)
                    values.Add(value.Trim());

                foreach (IColumnDomainValue columnDomainValue in this.DomainValues)
                {
                    // Values are strings, because the constructor requires it. They are trimmed so
                    // they match the trimmed parts.
                    if (values.Contains((columnDomainValue.Value as string).Trim()))
                        resultDomainValues.Add(columnDomainValue);
                }
            }

            return resultDomainValues;
        }

        #region IColumnDomain

        public override string GetStringRepresentation(object valueObject, IPrintFormatInformation formatInfo)
        {
            // Input that is not a string, or is empty, gives "". Names are joined with the
            // untrimmed Separator in domain order. Continuing the example above, "c,a" renders as
            // "A, C".
            string resultString = "";

            string valueCombination = valueObject as string;

            if (!string.IsNullOrEmpty(valueCombination))
            {
                IList domainValueList = GetDomainValueList(valueCombination);

                foreach (IColumnDomainValue columnDomainValue in domainValueList)
                {
                    // If an entry's Name is empty, resultString stays empty, and the next name is
                    // then added without a leading separator.
                    if (string.IsNullOrEmpty(resultString))
                        resultString += columnDomainValue.Name;
                    else
                        resultString = resultString + Separator + columnDomainValue.Name;
                }
            }

            return resultString;
        }

        #endregion //IColumnDomain

        #region IColumnDomainValueCollection

        public override IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            return _validationRule.Validate(value, validationData, cultureInfo);
        }

        #endregion //IColumnDomainValueCollection

        #region IMemento


        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
	        return new ColumnDomainValueCombinationDump(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Restoring goes through the memento factory, which builds a new instance.
        /// </summary>
        public override void SetMemento(IMemento memento)
        {
            throw new NotSupportedException();
        }

        #endregion //IMemento

        #endregion //Methoden
    }
}
