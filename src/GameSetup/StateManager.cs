/*
 * Holds the game's current and previous state, mode, level and difficulty as static fields.
 * ChangeState records the old state, chooses the music, raises StateChangedEvent and sets
 * Game1.stateChanged, which Game1.Update handles on its next frame.
 */
using System;
using System.Linq;
using Allure;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace GameSetup
{
    //Handles what things are drawn and updated
    public class StateManager
    {
        public static GameState currentState = GameState.PressStartScreen;
        public static GameState previousState;
        public static GameMode currentGameMode =  GameMode.Campaign;
        private static GameMode previousMode;

        public static int currentLevel = 1;
        public static Difficulty difficulty = Difficulty.Medium;
        public static bool gamePaused = false;

        private Game thisGame;
        public delegate void StateChangedHandeler(GameState newState);

        public StateManager(Game game)
        {
            thisGame = game;
        }

        public static void Update()
        {
           
        }

        public static event StateChangedHandeler StateChangedEvent;

        public static GameState StateChanged(GameState state)
        {
            return state;
        }


        /// <summary>
        /// Goes back through ChangeState, which overwrites previousState, so two calls return to
        /// the start. In Options with previous MainMenu, the first call moves to MainMenu with
        /// previous Options, and the second moves back to Options.
        /// </summary>
        public static void PreviousState()
        {
            ChangeState(previousState);
        }

        public static void ChangeState (GameState stateToGoTo)
        {

            ControllerManager.ForceControllerStateCheck();

            previousState = currentState;
            currentState = stateToGoTo;

            ResetMusic();

            AudioContent.ricochet5.Play();

            // Entering play starts a random game track. Random.Next excludes its upper bound, so
            // the index runs from 0 to gameMusic.Count() - 1.
            if (stateToGoTo == GameState.PlayingState)
            {
                MediaPlayer.Stop();
                MediaPlayer.Play(AudioContent.gameMusic[ Config.random.Next(0,  AudioContent.gameMusic.Count()) ]);
            }
            else if (previousState == GameState.PlayingState || previousState == GameState.PressStartScreen )
            {
                // Leaving play or the press start screen switches to menu music. It also hooks the
                // handler that starts a random game track whenever playback stops.
                MediaPlayer.Stop();
                MediaPlayer.Play(AudioContent.menuMusic);
                // Removed before it is added, so only one handler starts a track when playback
                // stops however often this branch runs.
                MediaPlayer.MediaStateChanged -= MediaPlayer_MediaStateChanged;
                MediaPlayer.MediaStateChanged += MediaPlayer_MediaStateChanged;
            }



            if (StateChangedEvent != null)
            {
                StateChangedEvent(stateToGoTo);
            }

            // Set last, after the event, so Game1.Update unloads the old screen and calls
            // SelectLevel at the start of its next frame.
            Game1.stateChanged = true;

        }

        // Plays the next random track in the list when the previous one reaches the end
        private static void MediaPlayer_MediaStateChanged(object sender, EventArgs e)
        {
            if (MediaPlayer.State == MediaState.Stopped)
            {
                MediaPlayer.Play(AudioContent.gameMusic[Config.random.Next(0, AudioContent.gameMusic.Count())]);
            }
        }


        public static void ChangeMode(GameMode gameMode)
        {
            previousMode = currentGameMode;
            currentGameMode = gameMode;
        }

        private static void InitializeMusic()
        {
        }

        private static void ResetMusic()
        {
        }
    }
}
