namespace GARDETOR.Common.UI.UserInput
{
    /// <summary>
    /// An argument given by its name and a value of a known type.
    /// </summary>
    public interface IArgumentOption<T> : IArgumentOption, IArgument<T>
    {
    }
}
