using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.Schema;
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Database
{
	/// <summary>
	/// Adds nothing to the base. It is the concrete template type to instantiate.
	/// </summary>
	public class DataRowTemplate : ADataRowTemplate
	{
		/// <param name="templateValues">Key: Column Identifier of the DataRow (not null), Value.Item1 Default Value (can be null), Value.Item2 Domain of the Column (can be null)</param>
		public DataRowTemplate(string name, string description, ITableSchema tableSchema, IDictionary<IColumnIdentifier, Tuple<object, IColumnDomain>> templateValues)
			: base(name, description, tableSchema, templateValues)
		{ }
	}
}
