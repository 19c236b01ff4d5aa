/*
 * Exposes the factory that builds argument definitions and their manager.
 */
namespace GARDETOR.Common.UI
{
  public interface IEnvironmentUserInput
  {
    UserInput.IArgumentFactory ArgumentFactory { get; }
  }
}
