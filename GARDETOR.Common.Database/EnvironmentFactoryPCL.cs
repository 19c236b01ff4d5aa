/*
 * Sets up the database environment once. It installs the data, meta-query and table-view-manager
 * services on Global.Database, then constructs seven memento factories and keeps each in a static
 * field. Create becomes a no-op after its first call because of _created. An exception thrown
 * during setup is passed to the default basic frame's exception handler.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.MetaQuery;
namespace GARDETOR.Common.Database
{
    public static class EnvironmentFactoryPCL
    {
        private static MementoFactoryDatabase _mementoFactoryDatabase;
        private static ConnectionInformation.MementoFactoryConnectionInformation _mementoFactoryConnectionInformation;
        private static Data.MementoFactoryData _mementoFactoryData;
        private static Data.Domain.MementoFactoryDomain _mementoFactoryDomain;
        private static Data.Validation.MementoFactoryValidation _mementoFactoryValidation;
        private static MementoFactoryMetaQuery _mementoFactoryMetaQuery;
        private static Schema.MementoFactorySchema _mementoFactorySchema;
        private static bool _created;

        public static void Create()
        {
            if (_created)
            {
                return;
            }
            // The flag is set before the try block. A call that fails partway still counts as
            // done, so later calls return without retrying, and any services already assigned stay
            // in place.
            _created = true;

            try
            {
                Global.Database.Data = new EnvironmentData();
                Global.Database.MetaQuery = new EnvironmentMetaQuery();
                Global.Database.DataTableViewManagerFactory = new DataTableViewManagerFactory();


                // Constructing MementoFactoryDatabase registers its memento request handler with
                // Global.Core.Memento. The factory instances are only stored here and are not read
                // again in this class.
                _mementoFactoryDatabase = new MementoFactoryDatabase();
                _mementoFactoryConnectionInformation = new ConnectionInformation.MementoFactoryConnectionInformation();
                _mementoFactoryDomain = new Data.Domain.MementoFactoryDomain();
                _mementoFactoryValidation = new Data.Validation.MementoFactoryValidation();
                _mementoFactoryData = new Data.MementoFactoryData();
                _mementoFactoryMetaQuery = new MetaQuery.MementoFactoryMetaQuery();
                _mementoFactorySchema = new Schema.MementoFactorySchema();
            }
            catch (System.Exception e)
            {
                Global.Core.BasicFrameDefault.EH.HandleException(e);
            }
        }
    }
}
