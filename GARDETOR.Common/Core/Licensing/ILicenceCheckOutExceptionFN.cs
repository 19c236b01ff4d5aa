namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// A failed licence check-out reported by the FlexNet licence server.
    /// </summary>
    public interface ILicenceCheckOutExceptionFN : ILicenceCheckOutException
    {
    }
}
