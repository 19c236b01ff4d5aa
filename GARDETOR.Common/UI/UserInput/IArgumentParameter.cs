/*
 * Declares an argument identified by its position, given as Index.
 */
namespace GARDETOR.Common.UI.UserInput
{
  public interface IArgumentParameter : IArgument
  {
    int Index { get; }
  }
}
