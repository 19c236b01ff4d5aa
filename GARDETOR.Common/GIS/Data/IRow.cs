/*
 * Makes a database data row usable as a GIS row that exposes a 64-bit ID.
 */
namespace GARDETOR.Common.GIS.Data
{
    public interface IRow : GARDETOR.Common.Database.IDataRow
    {
        long ID { get; }
    }
}
