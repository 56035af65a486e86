/*
 * Music and Sound wrap XACT cues. Music keeps its cue in the inherited audioCue field and starts
 * it only when it is not already playing. Its Update fetches a fresh cue of the same name from the
 * static Audio.soundBank, so soundBank must be set before looping music is updated. Stop, Pause
 * and Resume need a non-null cue. Sound plays its own cue only when that cue is stopped and
 * prepared.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;


namespace Allure
{
    public class Music : Audio
    {

        #region private variables

        private string name;
        /// <summary>
        /// Inside Music this private field hides the static Audio.musicVolume, so the name refers
        /// to the per-instance value here.
        /// </summary>
        private float musicVolume = 1.0f;
        private float musicPitch = 1.0f;            //The Pitch of the audio 
        private bool isLooping = true;
        #endregion

        public Music() { }
        public Music(Cue setMusicCue) { audioCue = setMusicCue; }
        /// <summary>
        /// The volume and pitch constructor arguments are only stored in fields.
        /// </summary>
        public Music(Cue setMusicCue, float volume) { audioCue = setMusicCue; musicVolume = volume; }
        public Music(Cue setMusicCue, float volume, float pitch) { audioCue = setMusicCue; musicVolume = volume; musicPitch = pitch; }

        /// <summary>
        /// Restarts the music with a fresh cue of the same name when it is stopping, since a
        /// stopped cue cannot be played again.
        /// </summary>
        public void Update()
        {
            if (isLooping == true && audioCue != null)
                if (audioCue.IsStopping)
                {
                    // The new cue replaces the old reference, so later Pause, Stop or Resume calls
                    // act on the restarted music.
                    audioCue = soundBank.GetCue(audioCue.Name);
                    audioCue.Play();
                }
        }

        public void Play()
        {
            if (audioCue != null)
            {
                // A cue that is already playing is left as it is, so repeated Play calls do not
                // restart it.
                if (!audioCue.IsPlaying)
                    audioCue.Play();
            }
        }

        public void Stop(AudioStopOptions option)
        {
            if (audioCue.IsPlaying)
                audioCue.Stop(option);

        }

        public void Pause()
        {
            if (audioCue.IsPlaying)
                audioCue.Pause();
        }

        public void Resume()
        {
            if (audioCue.IsPaused)
                audioCue.Resume();
        }
    }

    public class Sound : Audio
    {
        //Variables
        private Cue cue;

        public Sound(Cue _cue)
        {
            cue = _cue;
        }

        public void Play()
        {
            if (cue != null)
            {
                // A call while the cue is still playing, or before it is prepared, is ignored.
                if (cue.IsStopped && cue.IsPrepared)
                {
                    cue.Play();
                }
            }
        }
    }
}
