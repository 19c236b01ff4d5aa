namespace GARDETOR.Common.UI.UserInput
{
    /// <summary>
    /// A named argument given on the command line.
    /// </summary>
    public interface IArgument
    {
        string Name { get; }
        object Value { get; set; }
    }
}
