/*
 * Base for argument kinds: a named, typed value held through Property<T>.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.UserInput
{
    internal abstract class AArgument<T> : Property<T>, IArgument<T>
    {
        #region Constructors

        public AArgument(string name, T value)
            : base(name, value)
        {
        }

        #endregion
    }
}
