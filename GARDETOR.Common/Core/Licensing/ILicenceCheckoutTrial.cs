/*
 * Gives the trial type of a checked-out trial licence.
 */
namespace GARDETOR.Common.Core.Licensing {
    public interface ILicenceCheckoutTrial {        
        LicenceCheckoutTrialType TrialType { get; }
    }
}
