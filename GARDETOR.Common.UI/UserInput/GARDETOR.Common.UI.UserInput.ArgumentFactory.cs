/*
 * Creates the concrete argument kinds and the manager that parses a command line against them.
 * Each call returns a new object that is exposed only through its interface.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.UserInput
{
    internal class ArgumentFactory : IArgumentFactory
    {
        #region Methods from IArgumentFactory

        public IArgumentFlag CreateArgumentFlag(string name, bool defaultValue)
        {
            return new ArgumentFlag(name, defaultValue);
        }

        public IArgumentOption<T> CreateArgumentOption<T>(string name, T defaultValue)
        {
            return new ArgumentOption<T>(name, defaultValue);
        }

        /// <summary>
        /// parameterIndex is the position among plain command-line values, counting from 0, that
        /// ArgumentsManager fills into this parameter.
        /// </summary>
        public IArgumentParameter<T> CreateArgumentParameter<T>(string name, T defaultValue, int parameterIndex)
        {
            return new ArgumentParameter<T>(name, defaultValue, parameterIndex);
        }

        public IArgumentsManager CreateArgumentsManager(IBasicFrame basicFrame, System.Collections.IEnumerable arguments)
        {
            return new ArgumentsManager(basicFrame, arguments);
        }

        #endregion
    }
}
