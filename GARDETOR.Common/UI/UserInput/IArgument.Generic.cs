namespace GARDETOR.Common.UI.UserInput
{
    /// <summary>
    /// An argument of a known type.
    /// </summary>
    public interface IArgument<T> : IArgument
    {
        new T Value { get; set; }
    }
}
