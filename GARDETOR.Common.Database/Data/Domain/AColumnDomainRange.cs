/*
 * Abstract column domain that limits values to a minimum and maximum, with the range check
 * inherited from ValidationRuleValueRange<T>; T must be IComparable. It adds display formatting
 * and uses ColumnDomainRangeDump<T> as its memento.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Abstrakte Basisklasse für alle <see cref="IColumnDomainRange{T}"/>-implementierenden Klassen.
	/// </summary>
    public abstract class AColumnDomainRange<T>
        : ValidationRuleValueRange<T>,
        IColumnDomainRange<T>
        where T : IComparable
    {
        #region Konstruktoren

        public AColumnDomainRange(bool allowNull, T minValue, T maxValue) : base(allowNull, minValue, maxValue) { }

        #endregion //Konstruktoren

        #region IColumnDomain

        public string GetStringRepresentation(object valueObject, IPrintFormatInformation formatInfo)
        {
            // A null value gives null, not an empty string. This differs from the value-list and
            // combination domains, which return "".
            if (valueObject == null)
                return null;

            // Any exception from formatting is swallowed and reported as null. Callers therefore
            // get null both for a null value and for a value that could not be printed.
            try
            {
                return PrintHelper.ObjectToString(valueObject, formatInfo);
            }
            catch
            {
                return null;
            }
        }

        #endregion //IColumnDomain

        #region IMemento

        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ColumnDomainRangeDump<T>(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Adds nothing to the restore done by the base class.
        /// </summary>
        public override void SetMemento(IMemento memento)
        {
            base.SetMemento(memento);
        }
        #endregion //IMemento
    }
}
