/*
 * Boolean argument that ArgumentsManager sets to true when its name is given.
 */
namespace GARDETOR.Common.UI.UserInput
{
    internal class ArgumentFlag : AArgument<bool>, IArgumentFlag
    {
        #region Constructors

        public ArgumentFlag(string name, bool value)
            : base(name, value)
        {
        }

        #endregion
    }
}
