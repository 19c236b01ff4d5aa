/*
 * Declares the stream-closed handler signature, whose only argument is the raising
 * StreamLifeTimeWatcher.
 */
namespace GARDETOR.Common.Core.Data
{
  #region ================================================================================ StreamLifeTimeWatcherStreamClosedDelegate
  public delegate void StreamLifeTimeWatcherStreamClosedDelegate(StreamLifeTimeWatcher sender);
  #endregion
}
