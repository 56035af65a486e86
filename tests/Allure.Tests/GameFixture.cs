using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Allure.XmlClasses;
using GameSetup;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

// MonoGame runs one Game at a time and the game keeps its state in statics: no parallel runs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Allure.Tests
{
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }

    /// <summary>One Game1 for every test, with player one's pad standing in and storage in a temp folder.</summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly Game1 Game;
        public readonly string Storage = Path.Combine(Path.GetTempPath(), "allure-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>MonoGame DesktopGL's Keyboard.GetState reads this list, which SDL key events fill.</summary>
        public readonly List<Keys> Keys;

        public GameFixture()
        {
            // The map editor's File.* paths are relative to the working directory.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            StorageDevice.RootPath = Storage;
            Game = new Game1(); // its SDL platform sets up the key list
            Keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Attached before the first frame, whose SDL event pass makes it GamePad PlayerIndex.One.
            Stubs.VirtualGamePad.Attach(Game);
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
            if (Directory.Exists(Storage))
                Directory.Delete(Storage, true);
        }
    }

    [Collection("Game")]
    public abstract class GameTest : IDisposable
    {
        protected readonly GameFixture F;
        protected Game1 Game => F.Game;

        protected GameTest(GameFixture fixture)
        {
            F = fixture;
            F.Keys.Clear();
            Frames(); // a state change the last test made takes effect here, not in this test
        }

        public void Dispose()
        {
            F.Keys.Clear();
            Guide.SimulateTrialMode = true;
            StateManager.currentGameMode = GameMode.Campaign;
        }

        protected void Frames(int n = 1)
        {
            for (int i = 0; i < n; i++)
                Game.RunOneFrame();
        }

        /// <summary>Up for a frame, then down for a frame: one "just pressed" in ControllerManager.</summary>
        protected void Press(Keys key, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Frames();
                F.Keys.Add(key);
                Frames();
                F.Keys.Remove(key);
            }
        }

        /// <summary>Runs frames until the condition holds; false if it never does.</summary>
        protected bool FramesUntil(Func<bool> done, int max = 1000)
        {
            for (int i = 0; i < max; i++, Frames())
                if (done())
                    return true;
            return false;
        }

        // Buttons of the SDL virtual pad that Stubs.VirtualGamePad attached (SDL game controller numbering).
        protected const int PadB = 1, PadY = 3;
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern void SDL_JoystickUpdate();

        /// <summary>Presses a button of the virtual pad; SDL_JoystickUpdate stands for the event pass RunOneFrame lacks.</summary>
        protected void PadPress(int button)
        {
            IntPtr pad = SDL_JoystickOpen(0);
            Frames();
            SDL_JoystickSetVirtualButton(pad, button, 1);
            SDL_JoystickUpdate();
            Frames();
            SDL_JoystickSetVirtualButton(pad, button, 0);
            SDL_JoystickUpdate();
        }

        [DllImport(Sdl)] static extern void SDL_PumpEvents();

        /// <summary>
        /// Clicks a point of the window with a mouse button (1 left, 3 right) for a frame, through
        /// xdotool on the X server the tests run on; SDL_PumpEvents lets SDL see it.
        /// </summary>
        protected void Click(int x, int y, int button = 1)
        {
            Point window = Game.Window.ClientBounds.Location;
            Xdotool("mousemove " + (window.X + x) + " " + (window.Y + y) + " mousedown " + button);
            try { Frames(); }
            finally { Xdotool("mouseup " + button); } // a throwing frame must not leave it held
            Frames();
        }

        static void Xdotool(string args)
        {
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start("xdotool", args))
                p.WaitForExit();
            SDL_PumpEvents();
        }

        /// <summary>
        /// What the trial start leaves behind (default save data, player one spawned from it, its
        /// keys live) with no level left over, then goes to the state. edit changes the save slot
        /// before the player is spawned from it.
        /// </summary>
        protected void Begin(GameState state, Action<PlayerSaveDataStruct> edit = null)
        {
            SaveLoadXML.CreateAndLoadDefaultDataFile(PlayerIndex.One);
            SaveLoadXML.loadedSaveFile = 0;
            edit?.Invoke(Slot);
            Player.Load();
            Player.SpawnPlayer(PlayerIndex.One);
            ControllerManager.playerOneAvailable = true;
            StateManager.currentGameMode = GameMode.Campaign;
            EnemyFromFile.enemies.Clear();
            Enemy.Enemies.Clear();
            Boss.bosses.Clear();
            Go(state);
        }

        protected void Go(GameState state)
        {
            StateManager.ChangeState(state);
            Frames();
        }

        /// <summary>Starts a level the way ButtonInfoScreen does.</summary>
        protected void StartLevel(int level, Difficulty difficulty)
        {
            StateManager.currentLevel = level;
            StateManager.difficulty = difficulty;
            Go(GameState.PlayingState);
        }

        /// <summary>
        /// Holds Enter (which types the intro dialog out) and taps it until the dialog is gone,
        /// which shows as the ship starting its entrance (it shrinks from 4x).
        /// </summary>
        protected void DismissDialog()
        {
            Assert.True(FramesUntil(() =>
            {
                F.Keys.Add(Keys.Enter);
                Frames(5);
                F.Keys.Remove(Keys.Enter);
                Frames();
                return Player.Players[0].Scale.X < 4f;
            }, 40), "the intro dialog was not dismissed");
        }

        protected static PlayerSaveDataStruct Slot => SaveLoadXML.saveData.saveDataStruct[SaveLoadXML.loadedSaveFile];

        /// <summary>Reads the save the storage stand-in holds, as the game's load does.</summary>
        protected SaveData ReadStoredSave()
        {
            using (Stream s = File.OpenRead(Path.Combine(F.Storage, "AllureSave", "AllureSaveGame")))
                return (SaveData)new System.Xml.Serialization.XmlSerializer(typeof(SaveData)).Deserialize(s);
        }
    }
}
