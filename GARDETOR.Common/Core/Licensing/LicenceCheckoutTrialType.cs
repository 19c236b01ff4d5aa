/*
 * Tells whether a trial licence ends on a fixed date or after a limited time.
 */
namespace GARDETOR.Common.Core.Licensing
{
    public enum LicenceCheckoutTrialType
    {
        FixedDate,
        TimeLimited
    }
}
