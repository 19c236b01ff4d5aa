/*
 * Holds the three schema factories of the global database environment: column identifiers, column
 * schemas and table schemas. Each is created with its default implementation on first read unless
 * one was assigned before. Assigning null to any of them makes the next read build a new default.
 */
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    internal class EnvironmentSchema : IEnvironmentSchema
    {
        #region Private Fields

        private IColumnIdentifierFactory _columnIdentifierFactory;

        private IColumnSchemaFactory _columnSchemaFactory;

        private ITableSchemaFactory _tableSchemaFactory;

        #endregion Private Fields

        #region Public Properties

        public IColumnIdentifierFactory ColumnIdentifierFactory
        {
            get
            {
                if (_columnIdentifierFactory == null)
                {
                    _columnIdentifierFactory = new ColumnIdentifierFactory();
                }

                return _columnIdentifierFactory;
            }

            set
            {
                _columnIdentifierFactory = value;
            }
        }

        public IColumnSchemaFactory ColumnSchemaFactory
        {
            get
            {
                if (_columnSchemaFactory == null)
                {
                    _columnSchemaFactory = new ColumnSchemaFactory();
                }

                return _columnSchemaFactory;
            }

            set
            {
                _columnSchemaFactory = value;
            }
        }

        public ITableSchemaFactory TableSchemaFactory
        {
            get
            {
                if (_tableSchemaFactory == null)
                {
                    // The default table schema factory is bound to the core default basic frame as
                    // it stands at the moment of first read.
                    _tableSchemaFactory = new TableSchemaFactory(GARDETOR.Global.Core.BasicFrameDefault);
                }

                return _tableSchemaFactory;
            }

            set
            {
                _tableSchemaFactory = value;
            }
        }

        #endregion Public Properties
    }
}
