/*
 * Exposes validity and raises IsValidChanged, passing the sender and its new validity.
 */
namespace GARDETOR.Common.Core.Data.Validation {
    public interface IValidityObservable {
		bool IsValid { get; }

		event ValidityObservableIsValidChanged IsValidChanged;
	}

	public delegate void ValidityObservableIsValidChanged(IValidityObservable sender, bool isValid);
}
