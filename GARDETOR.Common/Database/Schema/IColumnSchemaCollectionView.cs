/*
 * Extends the column schema collection with an untyped list of base column collections.
 */
using System.Collections;

namespace GARDETOR.Common.Database.Schema
{
    public interface IColumnSchemaCollectionView : IColumnSchemaCollection
    {
        IList BaseColumnCollections { get; }
    }
}
