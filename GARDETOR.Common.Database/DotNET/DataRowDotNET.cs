/*
 * Concrete row for in-memory tables that forwards the row builder and row-alias columns to
 * ADataRowDotNET unchanged.
 */
using System.Data;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET
	{
	internal class DataRowDotNET : ADataRowDotNET, IMementoOriginator
		{
		#region Constructors
		public DataRowDotNET(DataRowBuilder dataRowBuilder, IColumnSchema[] rowAliasColumns)
			: base(dataRowBuilder, rowAliasColumns)
			{}
		#endregion
		}
	}
