/*
 * Pairs an image with a frames-per-second rate.
 */
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.UI.Media.Camera
{
  public interface IFrame
  {
    IImage Image { get; }
    double FramesPerSecond { get; }
  }
}
