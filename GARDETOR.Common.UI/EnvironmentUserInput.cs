/*
 * Supplies the user input service's argument factory: the first read of ArgumentFactory creates
 * one ArgumentFactory, and every later read returns that same instance.
 */
using GARDETOR.Common.UI.UserInput;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Default user input service, installed into GARDETOR.Global.UI.UserInput by
    /// EnvironmentFactoryPCL.Create.
    /// </summary>
    internal class EnvironmentUserInput : IEnvironmentUserInput
    {
        #region Properties and fields

        private IArgumentFactory _argumentFactory;
        public IArgumentFactory ArgumentFactory
        {
            get
            {
                if (_argumentFactory == null)
                {
                    _argumentFactory = new ArgumentFactory();
                }
                return _argumentFactory;
            }
        }

        #endregion
    }
}
