/*
 * Exposes the factory that creates message boxes.
 */
namespace GARDETOR.Common.UI
{
  public interface IEnvironmentInformationDisplay
  {
    InformationDisplay.IMsgBoxFactory MsgBoxFactory { get; }
  }
}
