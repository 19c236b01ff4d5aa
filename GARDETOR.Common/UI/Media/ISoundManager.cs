/*
 * Plays one of five named system sounds, or a sound file given by its path.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.UI.Media
{
  public enum SystemSoundsGI
  {
    Asterisk,
    Beep,
    Exclamation,
    Hand,
    Question
  }

  public interface ISoundManager
  {
    void PlaySystemSound(SystemSoundsGI systemSound);
    void PlaySound(IFilePath filePath);
  }
}
