/*
 * Defines keys for auxiliary exception data; ExceptionList is its only member.
 */
namespace GARDETOR.Common.Core
{
  #region ================================================================================ ExceptionAuxiliaryDataKey
  public enum ExceptionAuxiliaryDataKey
  {
    ExceptionList
  }
  #endregion
}
