namespace GARDETOR.Common.UI.UserInput
{
    /// <summary>
    /// A positional argument of a known type.
    /// </summary>
    public interface IArgumentParameter<T> : IArgumentParameter, IArgument<T>
    {
    }
}
