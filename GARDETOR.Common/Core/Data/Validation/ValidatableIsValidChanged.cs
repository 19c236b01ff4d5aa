namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void ValidatableIsValidChanged(IValidatable sender, bool isValid);
}
