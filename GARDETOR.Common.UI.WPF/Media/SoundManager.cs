/*
 * Plays a sound either from a WAV file, through a new SoundPlayer on each call, or from one of
 * five Windows system sounds, chosen by mapping each SystemSoundsGI value onto its SystemSounds
 * counterpart.
 */
using System;
using System.Media;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.UI.Media
{
    class SoundManager : ISoundManager
    {
        /// <summary>
        /// Plays the sound at <paramref name="filePath"/>.
        /// </summary>
        /// <param name="filePath">The file path of the sound to play.</param>
        public void PlaySound(IFilePath filePath)
        {
            // The extension check ignores case under the current culture, so ".WAV" passes; the
            // file's contents are not checked.
            if (!filePath.NameExtension.Equals(".wav", StringComparison.CurrentCultureIgnoreCase))
            {
                throw new ArgumentException("Only wav-files are supported.");
            }

            var player = new SoundPlayer(filePath.RawPathCorrected);

            // Play returns without waiting for the sound to finish.
            player.Play();
        }
        /// <summary>
        /// Plays the <see cref="SystemSoundsGI "/> <paramref name="systemSound"/>.
        /// </summary>
        /// <param name="systemSound">The system sound to play.</param>
        public void PlaySystemSound(SystemSoundsGI systemSound)
        {
            switch (systemSound)
            {
                case SystemSoundsGI.Asterisk:
                    SystemSounds.Asterisk.Play();
                    break;
                case SystemSoundsGI.Beep:
                    SystemSounds.Beep.Play();
                    break;
                case SystemSoundsGI.Exclamation:
                    SystemSounds.Exclamation.Play();
                    break;
                case SystemSoundsGI.Hand:
                    SystemSounds.Hand.Play();
                    break;
                case SystemSoundsGI.Question:
                    SystemSounds.Question.Play();
                    break;
                // Any value other than the five mapped members throws rather than playing nothing.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
