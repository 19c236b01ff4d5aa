namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Values 0 to 3 sit in the low range, and 1000 and up are user defined.
    /// </summary>
    public enum LicensingExceptionErrorCode
    {
        undefined = 0,
        JobHandleNull = 2,
        PointerNull = 3,
        // User defined error codes have this integer value range
        LicenceRevoked = 1000,
        LicenceCheckOutErrorUnspecified = 1001,
    }
}
