/*
 * One-time setup of the shared core environment. It installs the data, memento and print
 * environments on GARDETOR.Global.Core. It also creates four memento factories, which static
 * fields keep referenced for the life of the process.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Units;

namespace GARDETOR.Common.Core

{
    public static class EnvironmentFactoryPCL
    {
        #region Fields

        private static MementoFactoryData _mementoFactoryData;
        private static MementoFactoryValidation _mementoFactoryValidation;
        private static MementoFactoryFileSystemPCL _mementoFactoryFileSystem;
        private static MementoFactoryUnit _mementoFactoryUnit;

        private static bool _created = false;
        #endregion

        #region Auxiliary Functions

        public static void Create()
        {
            if (_created)
            {
                return;
            }
            // The flag is set before the work is attempted, so a second call returns at once even
            // if the first one failed part way.
            _created = true;
            try
            {
                GARDETOR.Global.Core.Data = new EnvironmentData();
                GARDETOR.Global.Core.Memento = new EnvironmentMemento();
                GARDETOR.Global.Core.Print = new EnvironmentPrint();

                _mementoFactoryData = new MementoFactoryData();
                _mementoFactoryValidation = new MementoFactoryValidation();
                _mementoFactoryFileSystem = new MementoFactoryFileSystemPCL();
                _mementoFactoryUnit = new MementoFactoryUnit();
            }
            catch (System.Exception ex)
            {
                // Errors go to the exception handler of a newly created basic frame, not to the
                // global default frame.
                new BasicFrameFactory().Create().EH.HandleException(ex);
            }
        }

        #endregion
    }
}
