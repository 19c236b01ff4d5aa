/*
 * Reads and writes an IDataTable as separator-delimited text: a header line of column names, then
 * one line per row. Serialize writes every row of Rows and wraps string-typed values in the text
 * delimiter. Deserialize rebuilds a table whose columns are all string-typed, in header order.
 * Serialize does nothing and Deserialize returns null until the default authorization manager is
 * initialized. Values are formatted with CultureInformation; the separator defaults to ';' and the
 * delimiter to '"'.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;
using System.Collections.Generic;
using System.Globalization;


namespace GARDETOR.Common.Database.Serialization
{
    public class DataTableSerializerCSV : ISerializer<IDataTable>, ICultureSpecific, IBasic
    {
        #region IBasic
        private IBasicFrame _basicFrame;
        public IBasicFrame BasicFrame
        {
            get
            {
                if (this._basicFrame == null)
                {
                    this._basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set
            {
                // The setter does not replace the frame. It fetches the current frame, creating
                // one if needed, and calls UpdateClass on it with the given value.
                this.BasicFrame.UpdateClass(value);
            }
        }
        #endregion

        #region ICultureSpecific
        /// <summary>
        /// Used by DataRowToString when formatting values. Deserialize stores raw strings and never
        /// reads it.
        /// </summary>
        public CultureInfo CultureInformation { get; set; }
        #endregion

        #region public properties

        private char _separator = ';';
        public char Separator
        {
            get { return this._separator; }
            set { this._separator = value; }
        }

        private char _textDelimiter = '"';
        public char TextDelimiter
        {
            get { return this._textDelimiter; }
            set { this._textDelimiter = value; }
        }
        #endregion

        #region ctor
        public DataTableSerializerCSV(IBasicFrame basicFrame)
        {
            this.BasicFrame = basicFrame;
        }
        #endregion

        #region ISerializer<IDataTable>

        /// <summary>
        /// Deserializes a csv stream and returns the data table.
        /// </summary>
        /// <param name="streamReader">Opened string reader.</param>
        public IDataTable Deserialize(ISerializationStreamReader streamReader)
        {
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return null;
            }
            List<System.Tuple<int, IColumnIdentifier>> metadataColumnIndecies = new List<System.Tuple<int, IColumnIdentifier>>();
            // The first line is the header. Each field becomes a column identifier paired with its
            // position, and the split uses the configured Separator.
            string[] metadataStringSplits = StringHelper.SplitConsideringDoubleQuotes(streamReader.ReadString(), Separator.ToString(), true, false);
            for (int i = 0; i < metadataStringSplits.Length; i++)
            {
                string metadataString = metadataStringSplits[i];
                metadataColumnIndecies.Add(new System.Tuple<int, IColumnIdentifier>(i, Global.Database.Schema.ColumnIdentifierFactory.Create(metadataString)));
            }

            List<List<string>> dataRowStringCollections = new List<List<string>>();
            // All remaining lines are read into memory before the table is created.
            while (!streamReader.EndOfStream)
            {
                string[] dataStringSplits = StringHelper.SplitConsideringDoubleQuotes(streamReader.ReadString(), Separator.ToString(), true, false);
                dataRowStringCollections.Add(new List<string>(dataStringSplits));
            }

            List<IColumnSchema> columnSchemas = new List<IColumnSchema>();
            foreach (System.Tuple<int, IColumnIdentifier> columnIndex in metadataColumnIndecies)
            {
                // Every column is created as string, whatever type it had when written. A written
                // int 5, for example, comes back as "5".
                System.Type columnType = typeof(string);
                IColumnSchema columnSchema = Global.Database.Schema.ColumnSchemaFactory.Create(columnIndex.Item2.ColumnName, columnType);
                columnSchemas.Add(columnSchema);
            }
            IDataTable dataTable = Global.Database.DataTableFactory.CreateMicrosoftCompatibleDataTable(columnSchemas, null, BasicFrame);
            foreach (List<string> dataRowStrings in dataRowStringCollections)
            {
                IDataRow dataRow = dataTable.CreateRow(dataTable.DefaultTemplate);
                // Values are matched to columns by position. A line with fewer fields than the
                // header throws ArgumentOutOfRangeException, and extra fields are ignored.
                for (int i = 0; i < metadataColumnIndecies.Count; i++)
                {
                    var columnIndex = metadataColumnIndecies[i].Item2;
                    // Doubled quote characters collapse to one. For example, the field text He
                    // said ""hi"" is stored as He said "hi".
                    dataRow[columnIndex] = dataRowStrings[i].Replace("\"\"", "\"");
                }
                dataRow.AcceptChanges();
            }
            return dataTable;
        }

        /// <summary>
        /// Serializes a datatable (ignores filters e.g. the full DataTable is serialized).
        /// </summary>
        /// <param name="streamWriter">Stream to serialize into.</param>
        /// <param name="objectToSerialize">Datatable</param>
        public void Serialize(ISerializationStreamWriter streamWriter, IDataTable objectToSerialize)
        {
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return;
            }
            string columns = GetHeader(objectToSerialize);
            streamWriter.WriteString(columns);

            // Computed once per table and indexed by column position. Its count also sets how many
            // fields each row line gets.
            Dictionary<int, string> columnDelimiterDictionary = GetColumnDelimiterDictionary(objectToSerialize);
            foreach (IDataRow dataRow in objectToSerialize.Rows)
            {
                streamWriter.WriteString(DataRowToString(dataRow, columnDelimiterDictionary));
            }
        }
        #endregion

        #region protected
        protected Dictionary<int, string> GetColumnDelimiterDictionary(IDataTable dataTable)
        {
            Dictionary<int, string> columnDelimiterDictionary = new Dictionary<int, string>();
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                // Only columns whose DataType is exactly string are quoted. Numbers, dates and all
                // other types are written bare.
                if (dataTable.Columns[i].DataType.Equals(typeof(string)))
                {
                    // A delimiter inside the value is written twice, and read back as one.
                    columnDelimiterDictionary.Add(i, this.TextDelimiter.ToString());
                }
                else
                {
                    columnDelimiterDictionary.Add(i, "");
                }
            }
            return columnDelimiterDictionary;
        }

        protected string GetHeader(IDataTable objectToSerialize)
        {
            // Write columnnames as first line.
            string columns = "";
            // Column names are written as they are, without delimiters or escaping.
            foreach (IColumnSchema columnSchema in objectToSerialize.Columns)
            {
                if (columns != "")
                {
                    columns += this.Separator.ToString();
                }
                columns += columnSchema.ColumnIdentifier.ColumnName;
            }
            return columns;
        }

        protected string DataRowToString(IDataRow dataRow, Dictionary<int, string> columnDelimiterDictionary)
        {
            // Starts as null, so a table with zero columns yields null rather than an empty
            // string.
            string text = null;
            for (int i = 0; i < columnDelimiterDictionary.Count; i++)
            {
                if (i != 0)
                {
                    text += Separator.ToString();
                }
                // Values are read from the row by index, so a delimiter-map entry must exist for
                // every column index up to the count.
                string value = TypeConversionHelper.ObjectToString(dataRow[i], CultureInformation);
                if (columnDelimiterDictionary[i] != "")
                {
                    value = value.Replace(columnDelimiterDictionary[i], columnDelimiterDictionary[i] + columnDelimiterDictionary[i]);
                }
                // Example with separator ';': a string column holding a"b and an int column
                // holding 5 produce "a""b";5.
                text += string.Format("{0}{1}{0}", columnDelimiterDictionary[i], value);
            }
            return text;
        }
        #endregion
    }
}
