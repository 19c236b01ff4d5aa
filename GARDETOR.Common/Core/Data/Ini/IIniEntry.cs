namespace GARDETOR.Common.Core.Data.Ini
{
    /// <summary>
    /// A key and its value in a section of an ini file.
    /// </summary>
    public interface IIniEntry : IProperty<string>, ICultureSpecific
    {
    }
}
