/*
 * Lists why a licence checkout can fail, from no free licence through connection and server
 * problems to expiry and licence data that is corrupted or unreadable.
 */
namespace GARDETOR.Common.Core.Licensing
{
   public enum LicenceCheckOutExceptionReason
   {
      /// <summary>
      /// First member, so it has the value 0 and is what an unset field holds.
      /// </summary>
      undefined,
      NoLicenceAvailable,
      NoConcurrentLicenceAvailableOnServer,
      AllConcurrentLicencesInUse,
      NoConnectionToLicenceServer,
      LicenceServerVendorDaemonIsDown,
      NoLicenceAvailableAsOnlyOneRemoteCheckOutAllowed,
      LicenceExpired,
      LicenceCheckOutBecauseOfExpiredHrtbt,
      CorruptedLicenceInfoCheck,
      CouldNotReadLicenceInformationCorrectly
   }
}
