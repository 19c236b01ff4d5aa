/*
 * The concrete database type: construction passes straight to the base class, which sets the name
 * and adds the tables.
 */
using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.DotNET {
	public class DataBaseDotNET: ADataBaseDotNET, IMementoOriginator {

		public DataBaseDotNET(IBasicFrame bf, string dbName, IEnumerable dataTables): base(bf, dbName, dataTables) {
		}
	}
}
