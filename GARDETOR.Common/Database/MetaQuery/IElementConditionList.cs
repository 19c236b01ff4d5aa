#region Using Directives

using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// An ordered group of condition elements that one operator (AND, OR) combines.
    /// </summary>
    public interface IElementConditionList : IElementCondition, IEnumerable
    {
    }
}
