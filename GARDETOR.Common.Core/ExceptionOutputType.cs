/*
 * Names three kinds of exception output: Short, Detail and Stack.
 */
namespace GARDETOR.Common.Core
{
  #region ================================================================================ ExceptionOutputType
  public enum ExceptionOutputType
  {
    Short,
    Detail,
    Stack
  }
  #endregion
}
