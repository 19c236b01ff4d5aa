/*
 * Declares an input dialog that takes auxiliary data and an information text and then exposes its
 * result.
 */
namespace GARDETOR.Common.UI.Data
{
  public interface IInputPrompt : IDialog  
  {
    object AuxiliaryData { get; set; }
    string InputInformation { get; set; }
    object ResultData { get; }
  }
}
