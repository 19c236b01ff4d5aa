/*
 * Named argument whose text after the option separator ArgumentsManager converts to T.
 */
namespace GARDETOR.Common.UI.UserInput
{
    internal class ArgumentOption<T> : AArgument<T>, IArgumentOption<T>
    {
        #region Constructors

        public ArgumentOption(string name, T value)
            : base(name, value)
        {
        }

        #endregion
    }
}
