/*
 * The concrete row-collection wrapper: all behaviour comes from the base class, and this type only
 * adds the memento-originator interface.
 */
using System.Data;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.DotNET {
    internal class DataRowCollectionDotNET : ADataRowCollectionDotNET, IMementoOriginator
    {

        public DataRowCollectionDotNET(DataRowCollection dataRowCollection) : base(dataRowCollection) { }
    }
}
