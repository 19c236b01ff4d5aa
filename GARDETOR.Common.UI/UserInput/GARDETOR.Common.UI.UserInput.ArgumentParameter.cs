/*
 * Positional argument: ArgumentsManager assigns the n-th plain command-line value, counting from
 * 0, to the parameter whose Index is n.
 */
using System;

namespace GARDETOR.Common.UI.UserInput
{
    internal class ArgumentParameter<T> : AArgument<T>, IArgumentParameter<T>
    {
        #region Properties and fields
        public int Index { get; }
        #endregion

        #region Constructors

        public ArgumentParameter(string name, T value, int index)
            : base(name, value)
        {
            Index = index;
        }

        #endregion
    }
}
