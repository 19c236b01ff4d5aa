using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;
using Xunit;
using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Job: mementos of connection descriptors, schemas and meta queries.
    /// </summary>
    public class DatabaseMementoTests
    {
        [Fact]
        public void MementoFactoriesStopAtTheGate()
        {
            DatabaseEnvironment.Ensure();
            var connectionInformation = (IMementoOriginator)GARDETOR.Global.Database.ConnectionInformation.ConnectionInformationFactory.CreateSQLite("t.db");
            IColumnSchema column = GARDETOR.Global.Database.Schema.ColumnSchemaFactory.Create("Id", typeof(int));
            var condition = (IMementoOriginator)GARDETOR.Global.Database.MetaQuery.ConditionFactory.Create("Age", RelationalOperatorBinary.GREATER_THAN, 30);

            // The memento factories return no memento while the gate refuses; the lookup table is
            // not read before that.
            Assert.Null(connectionInformation.CreateMemento(null));
            Assert.Null(((IMementoOriginator)column).CreateMemento(null));
            Assert.Null(((IMementoOriginator)column.ColumnIdentifier).CreateMemento(null));
            Assert.Null(condition.CreateMemento(null));
        }
    }
}
