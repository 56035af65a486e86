/*
 * Keeps the game's shared audio state in static fields: the XACT engine, wave bank, sound bank,
 * categories, a cue table, and the music and effects volume levels. Initialize copies both stored
 * levels into MediaPlayer.Volume and SoundEffect.MasterVolume. The two Adjust methods raise or
 * lower their level by 0.1, apply it at once and return it as text for display.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;


namespace Allure
{
    public class Audio
    {

        ///Declare the AudioEngine
        public static AudioEngine audioEngine;

        //Delcare variables for the soundbank and wavebank
        public static WaveBank waveBank;
        public static SoundBank soundBank;

        public static AudioCategory musicCategory;
        public static AudioCategory soundCategory;

        public Cue audioCue;

        public static Dictionary<Sounds, Sound> audioCues = new Dictionary<Sounds, Sound>();

        public static float musicVolume = .40f;
        public static float effectsVolume = .60f;

        public static void Initialize()
        {
            SoundEffect.MasterVolume = effectsVolume;
            MediaPlayer.Volume = musicVolume; 
        }

        /// <summary>
        /// Only "up", "Up", "down" and "Down" change the level; any other text leaves it unchanged
        /// but still reapplies it and returns it.
        /// </summary>
        public static string AdjustMusicVolume(string change)
        {
            if (change == "up" || change == "Up")
            {
                // The += inside Clamp updates the field first, and the assignment then stores the
                // clamped result, so 0.95 becomes 1.05 and then 1.
                musicVolume = MathHelper.Clamp(musicVolume += .1f,0f,1f);
            }

            if (change == "down" || change == "Down")
            {
                musicVolume = MathHelper.Clamp(musicVolume -= .1f, 0f, 1f);
            }

            MediaPlayer.Volume = musicVolume;
          

            // Two decimals hide float drift from repeated 0.1 steps, so 0.70000005 displays as
            // "0.70".
            return musicVolume.ToString("0.00");
        }

        public static string AdjustEffectsVolume(string change)
        {

            if (change == "up" || change == "Up")
            {
                effectsVolume = MathHelper.Clamp(effectsVolume += .1f, 0f, 1f);
            }

            if (change == "down" || change == "Down")
            {
                effectsVolume = MathHelper.Clamp(effectsVolume -= .1f, 0f, 1f);
            }

            SoundEffect.MasterVolume = effectsVolume;

            return effectsVolume.ToString("0.00");
        }
    }
}
