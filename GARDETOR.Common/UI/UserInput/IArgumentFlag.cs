namespace GARDETOR.Common.UI.UserInput
{
    /// <summary>
    /// An argument that is set by its name alone.
    /// </summary>
    public interface IArgumentFlag : IArgument<bool>
    {
    }
}
