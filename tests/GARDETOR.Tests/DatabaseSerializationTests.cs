/*
 * Wraps a one-row in-memory table for the project and asks Core's stream factory for a text writer
 * and reader, both of which come back null here. The CSV serializer is then given those nulls:
 * serializing writes nothing to the stream and deserializing returns null.
 */
using System.Globalization;
using System.IO;
using System.Text;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Serialization;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Job: CSV export and import of a table.
    /// </summary>
    public class DatabaseSerializationTests
    {
        [Fact]
        public void CsvExportAndImportStopAtTheGate()
        {
            DatabaseEnvironment.Ensure();
            var table = new System.Data.DataTable("Person");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(1, "Anna");
            IDataTable dataTable = GARDETOR.Global.Database.DataTableFactory.Create(table, GARDETOR.Global.Core.BasicFrameDefault);
            // The ';' separator matches the CSV text given to the reader below.
            var serializer = new DataTableSerializerCSV(GARDETOR.Global.Core.BasicFrameDefault) { Separator = ';' };

            // The stream writers and readers of Core refuse as well.
            var stream = new MemoryStream();
            ISerializationStreamWriter writer = GARDETOR.Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamWriterText(stream, Encoding.UTF8, CultureInfo.InvariantCulture);
            // The input is a header line and one row whose name is quoted.
            ISerializationStreamReader reader = GARDETOR.Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReaderText(new MemoryStream(Encoding.UTF8.GetBytes("Id;Name\n1;\"Anna\"\n")), Encoding.UTF8, CultureInfo.InvariantCulture);
            Assert.Null(writer);
            Assert.Null(reader);

            // Serialize takes the null writer without throwing, and nothing reaches the stream:
            // its length stays 0.
            serializer.Serialize(writer, dataTable);
            Assert.Equal(0, stream.Length);
            // With a null reader Deserialize returns null rather than a table.
            Assert.Null(serializer.Deserialize(reader));
        }
    }
}
