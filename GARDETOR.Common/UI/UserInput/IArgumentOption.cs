namespace GARDETOR.Common.UI.UserInput
{
    /// <summary>
    /// An argument given by its name and a value.
    /// </summary>
    public interface IArgumentOption : IArgument
    {
    }
}
