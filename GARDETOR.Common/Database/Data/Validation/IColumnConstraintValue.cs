namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// A value that a column constraint allows.
    /// </summary>
    public interface IColumnConstraintValue
    {
        string Name { get; }
        object Value { get; }
    }
}
