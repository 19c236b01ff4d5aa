namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// A licensing error reported by the FlexNet licence server.
    /// </summary>
    public interface ILicensingExceptionFN : ILicensingException
    {
    }
}
