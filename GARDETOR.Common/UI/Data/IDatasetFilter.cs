/*
 * Pairs a filter expression with its description.
 */
namespace GARDETOR.Common.UI.Data
{
  public interface IDatasetFilter
  {
    string Expression { get; }
    string Description { get; }
  }
}
