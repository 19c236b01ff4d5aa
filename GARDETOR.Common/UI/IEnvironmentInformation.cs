/*
 * Reports the display size in pixels and in millimetres, the dots per inch on each axis and the
 * long-click duration. It raises an event when the display settings change.
 */
using System;

namespace GARDETOR.Common.UI
{
  public delegate void DisplaySettingsChanged();

  public interface IEnvironmentInformation
  {
    event DisplaySettingsChanged OnDisplaySettingsChanged;

    int CurrentDisplayHeightInMillimeter { get; }
    int CurrentDisplayHeightInPixel      { get; }
    int CurrentDisplayWidthInMillimeter  { get; }
    int CurrentDisplayWidthInPixel       { get; }
    int DpiX              { get; }
    int DpiY              { get; }    
    
    TimeSpan LongClickDuration { get; }
  }
}
