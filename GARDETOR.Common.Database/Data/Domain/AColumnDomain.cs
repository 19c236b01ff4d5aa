/*
 * Abstract column domain: a validation rule, through AValidationRule, that subclasses must also
 * teach to turn a column value into display text.
 */
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Abstrakte Basisklasse für alle <see cref="IColumnDomain"/>-implementierenden Klassen.
	/// </summary>
    public abstract class AColumnDomain
        : AValidationRule,
        IColumnDomain
    {
        public abstract string GetStringRepresentation(object valueObject, IPrintFormatInformation formatInfo);

        public AColumnDomain() { }
    }
}
