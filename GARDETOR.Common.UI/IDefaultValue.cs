namespace GARDETOR.Common.V3.StaticGenerator
{
    /// <summary>
    /// An item of a list that can be the list's default choice: Tools selects the first item
    /// whose DefaultValue is true when it fills a combo box or a grid value list.
    /// </summary>
    public interface IDefaultValue
    {
        /// <summary>
        /// True when this item is the default choice of its list.
        /// </summary>
        bool DefaultValue { get; }
    }
}
