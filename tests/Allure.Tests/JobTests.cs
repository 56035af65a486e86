/*
 * Drives the whole game through its screens in xUnit tests, one job at a time. Each test sets
 * static game state, moves to a GameState with Begin or Go, and then feeds simulated key presses,
 * pad presses and frames through the GameTest helpers. It then asserts on StateManager,
 * SaveLoadXML, Slot, Player, Enemy and Boss. All of these are static and outlive a test, so each
 * test first sets the values it later reads. Order matters inside a test: frames must pass where a
 * screen waits before listening, and a level's dialog must be dismissed before its enemies move.
 * The map-editor and level-file tests overwrite or create files and put them back in finally
 * blocks.
 */
using System;
using System.IO;
using System.Linq;
using Allure.LevelEditor;
using Allure.XmlClasses;
using GameSetup;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Allure.Tests
{
    /// <summary>One test for each job of GAPS §6, driven through Game1's frames.</summary>
    public class JobTests : GameTest
    {
        /// <summary>
        /// Only forwards the fixture to the GameTest base, whose helpers every test here calls.
        /// </summary>
        public JobTests(GameFixture fixture) : base(fixture) { }

        [Fact]
        public void Job01_StartSignsInMakesTrialDefaultsAndOpensScreenFit()
        {
            // Begins from the default save that a trial start makes, then marks it with values the
            // defaults never hold (tileSafe 1000, money 1). This lets the asserts show that the
            // start screen replaced them.
            SaveLoadXML.CreateAndLoadDefaultDataFile(PlayerIndex.One);
            SaveLoadXML.saveData.tileSafe = 1000;
            Slot.playerMoney = 1;
            // With no players left, the later check on Players[0] can only pass if the start
            // spawned a fresh player with the starting money.
            Player.Players = null;
            Go(GameState.PressStartScreen);
            Frames(15); // the screen waits 0.2 s before it listens

            Press(Keys.Enter);

            // In trial mode Enter signs a gamer in, recreates the five-slot default save (tileSafe
            // back to 950) and opens the screen-fit setting.
            Assert.Equal(GameState.TileSafeSetting, StateManager.currentState);
            Assert.NotNull(Gamer.SignedInGamers[ControllerManager.playerOne]);
            Assert.Equal(950, SaveLoadXML.saveData.tileSafe);
            Assert.Equal(5, SaveLoadXML.saveData.saveDataStruct.Count);
            Assert.Equal(PlayerEquipment.startingMoney, Player.Players[0].money);
        }

        /// <summary>
        /// Each case starts one 5-step from a bound: Up from 995 lands on 1000 and Down from 905 on
        /// 900. The second press then shows the value clamps rather than passing the bound.
        /// </summary>
        [Theory]
        [InlineData(Keys.Up, 995, 1000)]
        [InlineData(Keys.Down, 905, 900)]
        public void Job02_ScreenFitStepsClampsAndIsSavedWithTrialOff(Keys key, int start, int bound)
        {
            Begin(GameState.MainMenu);
            // Trial mode off, so confirming the setting writes a save that ReadStoredSave can read
            // back.
            Guide.SimulateTrialMode = false;
            SaveLoadXML.saveData.tileSafe = start;
            Go(GameState.TileSafeSetting);
            Frames(10);

            Press(key);
            Assert.Equal(bound, SaveLoadXML.saveData.tileSafe);
            Frames(15); // held steps repeat every 0.2 s
            Press(key);
            Assert.Equal(bound, SaveLoadXML.saveData.tileSafe);

            Press(Keys.Enter);
            Assert.Equal(GameState.TileSafeSetting, StateManager.currentState); // first press asks
            Press(Keys.Enter);
            Assert.Equal(GameState.MainMenu, StateManager.currentState);
            // The value is read from storage, not from the in-memory save, so it proves the write
            // happened.
            Assert.Equal(bound, ReadStoredSave().tileSafe);
        }

        /// <summary>
        /// downs counts the Down presses before choosing. A padButton of -1 means Enter is pressed;
        /// any other value presses that pad button with the cursor on the first entry.
        /// </summary>
        [Theory]
        [InlineData(0, -1, GameState.CampaignMenu)]
        [InlineData(1, -1, GameState.Options)]
        [InlineData(2, -1, GameState.Credits)]
        [InlineData(0, PadB, GameState.PressStartScreen)]
        [InlineData(0, PadY, GameState.PurchaseScreen)]
        public void Job03_MainMenuEntriesLeadToTheirStates(int downs, int padButton, GameState expected)
        {
            Begin(GameState.MainMenu);
            Press(Keys.Down, downs);

            if (padButton < 0)
                Press(Keys.Enter);
            else
                PadPress(padButton);

            Assert.Equal(expected, StateManager.currentState);
        }

        [Fact]
        public void Job03_MiniGameMenuTakesInputAndGoesBack()
        {
            Begin(GameState.MainMenu);
            Go(GameState.MiniGameSelect);

            // B on the minigame menu returns to the main menu that Begin opened.
            PadPress(PadB);

            Assert.Equal(GameState.MainMenu, StateManager.currentState);
        }

        /// <summary>
        /// Keyboard A confirms and B goes back; downs picks the entry, so the third entry and B
        /// both lead to the main menu.
        /// </summary>
        [Theory]
        [InlineData(0, Keys.A, GameState.WeaponPurchaseScreen)]
        [InlineData(1, Keys.A, GameState.LevelSelect)]
        [InlineData(2, Keys.A, GameState.MainMenu)]
        [InlineData(1, Keys.B, GameState.MainMenu)]
        public void Job04_CampaignMenuEntriesLeadToTheirStates(int downs, Keys key, GameState expected)
        {
            Begin(GameState.CampaignMenu);
            Press(Keys.Down, downs);

            Press(key);

            Assert.Equal(expected, StateManager.currentState);
        }

        [Fact]
        public void Job05_ShopBuysWhenMoneyCoversThePriceAndRefusesOtherwise()
        {
            Begin(GameState.WeaponPurchaseScreen); // 500 money; the front gun sells MachineGun at 500, Laser at 1000
            Press(Keys.A); // Weapons
            Press(Keys.A); // Front Gun: its weapon list

            Press(Keys.A); // MachineGun
            // Buying the 500-priced gun with exactly 500 leaves 0. The Laser at 1000 is then
            // refused, so the money stays 0.
            Assert.Equal(0, Player.Players[0].money);
            Press(Keys.Down); // Laser
            Press(Keys.A);
            Assert.Equal(0, Player.Players[0].money);

            Press(Keys.B, 3); // back to the slots, the main list, and out (which saves)
            Assert.Equal(GameState.CampaignMenu, StateManager.currentState);
            // Leaving the shop copied the purchase into the slot data: the equipped weapon, its
            // index in purchasedWeapons and the money left.
            Assert.Equal((int)PlayerEquipment.PlayerWeaponType.MachineGun, Slot.slot[0].currentWeapon);
            Assert.Equal(new[] { 0 }, Slot.slot[0].purchasedWeapons);
            Assert.Equal(0, Slot.playerMoney);
        }

        [Fact]
        public void Job06_LevelSelectRefusesALockedLevelAndStartsAnOpenOneThroughButtonInfo()
        {
            // A weapon bought in the front slot has turned the shop tutorial off.
            Begin(GameState.LevelSelect, slot => slot.slot[0].purchasedWeapons.Add(0));

            // The cursor starts on level One, so one Down reaches Two, which A cannot open before
            // One is completed.
            Press(Keys.Down); // Two: locked, nothing is completed yet
            Press(Keys.A);
            Press(Keys.Up); // One
            Press(Keys.A); // then the difficulty
            Press(Keys.Down); // Hard
            Press(Keys.A);
            Frames(2); // the loading picture is drawn before the level is started

            // Level One at Hard stops first at the button-info screen; A there starts play.
            Assert.Equal(GameState.ButtonInfoScreen, StateManager.currentState);
            Assert.Equal(1, StateManager.currentLevel);
            Assert.Equal(Difficulty.Hard, StateManager.difficulty);
            Press(Keys.A);
            Assert.Equal(GameState.PlayingState, StateManager.currentState);
        }

        [Fact]
        public void Job06_ArcadeOpensOnTheDifficultiesOfAnOpenLevelOne()
        {
            Begin(GameState.MainMenu);
            // Arcade mode is set after Begin, so the level list is built for Arcade when Go opens
            // it.
            StateManager.ChangeMode(GameMode.Arcade); // as the sign-in menu's Arcade entry does
            Go(GameState.LevelSelect);
            Frames();

            // A locked level would show its message in red in this area, so no red pixels there
            // means level One is open.
            Assert.Equal(0, RedPixels(new Rectangle(200, 300, 500, 80))); // no "Level Locked"
            Press(Keys.A); // Medium
            Frames(2);
            Assert.Equal(GameState.ButtonInfoScreen, StateManager.currentState);
            Assert.Equal(1, StateManager.currentLevel);
        }

        [Fact]
        public void Job06_ArcadeShipSelectGivesThePlayerAndTheSaveTheChosenShip()
        {
            // The slot starts on ship 0, so ship 2 can only come from the selection.
            Begin(GameState.MainMenu, slot => slot.playerShip = 0);
            StateManager.ChangeMode(GameMode.Arcade);
            Go(GameState.ArcadeShipSelect);

            Press(Keys.Down, 2);
            Press(Keys.A);

            // In Arcade, choosing a ship goes straight to play, skipping the button-info screen,
            // and stores the ship in both the player and the slot.
            Assert.Equal(GameState.PlayingState, StateManager.currentState);
            Assert.Equal(2, Player.Players[0].playerShip);
            Assert.Equal(2, Slot.playerShip);
        }

        /// <summary>Counts the plainly red pixels the last frame drew into the game's render target there.</summary>
        int RedPixels(Rectangle area)
        {
            // The render target is a private field of Game1, so it is reached by reflection.
            var target = (Microsoft.Xna.Framework.Graphics.RenderTarget2D)typeof(Game1)
                .GetField("renderTarget", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Game);
            var pixels = new Color[area.Width * area.Height];
            target.GetData(0, area, pixels, 0, pixels.Length);
            // Only strong reds count (R above 200, G and B below 60), so dim or mixed colours in
            // text or art are left out.
            return pixels.Count(c => c.R > 200 && c.G < 60 && c.B < 60);
        }

        [Fact]
        public void Job07_LevelLoadsItsMapsEnemiesAndEndsWhenItsBossDies()
        {
            Begin(GameState.ButtonInfoScreen);
            StartLevel(1, Difficulty.Medium);
            // map1's five records wait in file order with the boss last, at y -2400 before any
            // scrolling.
            Assert.Equal(new[] { "Scyde1", "CannonTank1", "Scyde1", "Thopter1", "TankBoss" },
                EnemyFromFile.enemies.Select(e => e.enemytype)); // map1.txt, waiting above the screen
            Assert.Equal(new Vector2(640, -2400), EnemyFromFile.enemies[4].pos);

            DismissDialog();
            // Waits up to 900 frames for the first record to pass y -300, which proves the waiting
            // list scrolls down.
            Assert.True(FramesUntil(() => EnemyFromFile.enemies[0].pos.Y > -300, 900), "the level never scrolled");
            // Moving every waiting record by the same amount keeps their order and puts the boss
            // at -100. For example, a boss now at -2000 gives rest 1900.
            float rest = -100 - EnemyFromFile.enemies[4].pos.Y; // the rest of the scroll at once
            foreach (EnemyFromFile waiting in EnemyFromFile.enemies)
                waiting.pos.Y += rest;
            // One frame is enough for all five to leave the waiting list: four become Enemy
            // objects and the boss becomes a Boss.
            Frames();

            Assert.Empty(EnemyFromFile.enemies);
            Assert.Equal(new[] { EnemyType.Scyde1, EnemyType.CannonTank1, EnemyType.Scyde1, EnemyType.Thopter1 },
                Enemy.Enemies.Select(e => e.enemyType));
            Boss boss = Assert.Single(Boss.bosses);
            Assert.Equal(EnemyType.TankBoss, boss.enemyType);
            var clock = System.Diagnostics.Stopwatch.StartNew(); // game time keeps up with real time
            while (clock.Elapsed.TotalSeconds < 3.5) // longer than the level-over wait
                Frames();
            // A press after 3.5 s of play still leaves the game playing, so the level-over wait
            // alone cannot end the level while the boss lives.
            Press(Keys.A);
            Assert.Equal(GameState.PlayingState, StateManager.currentState); // not over while the boss lives

            boss.health = 0; // as its last hit leaves it
            // Presses A once a frame, for at most 100 frames, until the completed screen appears.
            Assert.True(FramesUntil(() => { Press(Keys.A); return StateManager.currentState == GameState.LevelCompleted; }, 100));
        }

        [Fact]
        public void Job08_LevelCompleteRaisesTheHighestLevelAndAddsTheKillBonus()
        {
            Begin(GameState.ButtonInfoScreen);
            StartLevel(1, Difficulty.Medium);
            Player.Players[0].spawnPoint = new Vector2(640, 700); // a short entrance
            DismissDialog();

            // Two of map1's five enemies come into view and are bombed (B).
            EnemyFromFile.enemies[0].pos = new Vector2(400, 300);
            EnemyFromFile.enemies[1].pos = new Vector2(880, 300);
            // Both moved records are within view, so within 400 frames they become exactly two
            // Enemy objects.
            Assert.True(FramesUntil(() => Enemy.Enemies.Count == 2, 400));
            // The bomb clears both enemies on screen, which counts as two kills.
            Press(Keys.B);
            Assert.True(FramesUntil(() => Enemy.Enemies.Count == 0, 20));
            // The boss is shot down once it has taken its place; the other two never come.
            EnemyFromFile.enemies.Last().pos.Y = -100;
            // Moving the last waiting record, the boss, to -100 makes it spawn into Boss.bosses.
            Assert.True(FramesUntil(() => Boss.bosses.Count == 1, 20));
            // Placing the boss at its activePos lets it turn active without waiting for its
            // descent.
            Boss.bosses[0].Position.Y = Boss.bosses[0].activePos;
            Assert.True(FramesUntil(() => Boss.bosses[0].active, 20));
            Boss.bosses[0].health = 0;
            Assert.True(FramesUntil(() => { Press(Keys.A); return StateManager.currentState == GameState.LevelCompleted; }, 100));
            // One more frame lets the completed screen update the save and the money before they
            // are read.
            Frames();

            Assert.Equal(1, Slot.levelSaveData.highestLevelCompleted);
            // Integer maths gives 2000 * 3 / 5 = 1200, so money goes from 500 to 1700. The three
            // kills are the two bombed enemies and the boss.
            Assert.Equal(500 + 2000 * 3 / 5, Player.Players[0].money); // level 1's bonus for 3 kills of 5
        }

        [Fact]
        public void Job09_VolumesChangeInTenthsAndClamp()
        {
            Begin(GameState.Options);
            // Music starts one tenth below the top and effects one tenth above zero, so two
            // presses each way test the clamp.
            Audio.musicVolume = 0.9f;
            Audio.effectsVolume = 0.1f;
            Press(Keys.Down); // Volume
            Press(Keys.Enter);
            Assert.Equal(GameState.VolumeAdjustScreen, StateManager.currentState);

            // Two Right presses would reach 1.1 but stop at 1, and the value also reaches
            // MediaPlayer.Volume.
            Press(Keys.Right, 2); // music
            Assert.Equal(1f, Audio.musicVolume);
            Assert.Equal(1f, MediaPlayer.Volume);
            Press(Keys.Down); // sound effects
            // Two Left presses from 0.1 stop at 0 rather than going to -0.1.
            Press(Keys.Left, 2);
            Assert.Equal(0f, Audio.effectsVolume);
            Press(Keys.Right);
            // Checked to 4 decimal places, because a float tenth is not exact. The same value
            // reaches SoundEffect.MasterVolume.
            Assert.Equal(0.1f, Audio.effectsVolume, 4);
            Assert.Equal(0.1f, SoundEffect.MasterVolume, 4);
        }

        [Fact]
        public void Job10_PurchaseScreenLeavesTheGameUnpaid()
        {
            Begin(GameState.MainMenu);
            Go(GameState.PurchaseScreen); // as the trial main menu's Y does

            PadPress(PadY); // buy: the marketplace sells nothing
            Assert.Equal(GameState.PurchaseScreen, StateManager.currentState);
            Assert.True(Guide.IsTrialMode);
            PadPress(PadB);
            // B leaves the purchase screen for the main menu, and trial mode is still on.
            Assert.Equal(GameState.MainMenu, StateManager.currentState);
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void Job11_SaveThenLoadReturnsTheSameDataWithTrialOff()
        {
            Begin(GameState.MainMenu);
            // With trial off, the start screen loads the stored save instead of making defaults.
            Guide.SimulateTrialMode = false;
            SaveLoadXML.saveData.tileSafe = 930;
            Slot.playerMoney = 4321;
            Slot.levelSaveData.highestLevelCompleted = 4;
            Slot.slot[1].purchasedWeapons.Add(2);
            Slot.unlockedArmor[2] = 1;
            SaveLoadXML.SavePlayerDataXbox(PlayerIndex.One); // as leaving the shop does
            // Resetting to defaults and clearing the players means every asserted value must come
            // back from the file written just above.
            SaveLoadXML.CreateAndLoadDefaultDataFile(PlayerIndex.One);
            Player.Players = null;

            Go(GameState.PressStartScreen);
            Frames(15);
            Press(Keys.Enter); // with trial off the start loads the save

            Assert.Equal(GameState.MainMenu, StateManager.currentState);
            Assert.Equal(930, SaveLoadXML.saveData.tileSafe);
            Assert.Equal(4321, Slot.playerMoney);
            Assert.Equal(4, Slot.levelSaveData.highestLevelCompleted);
            Assert.Equal(new[] { 2 }, Slot.slot[1].purchasedWeapons);
            // Armor unlocks default to {1,0,0,0}, so setting index 2 gives {1,0,1,0}.
            Assert.Equal(new[] { 1, 0, 1, 0 }, Slot.unlockedArmor);
            Assert.Equal(4321, Player.Players[0].money);
        }

        [Fact]
        public void Job12_MapEditorWriteThenReadGivesBackTheSameEnemies()
        {
            // The editor can be entered once a run (its toolbars are static), so every editor case is here.
            Begin(GameState.PressStartScreen);
            // M at the start screen opens the map editor.
            Press(Keys.M);
            Assert.Equal(GameState.MapEditor, StateManager.currentState);
            MapEditor editor = Game.Components.OfType<MapEditor>().Single();
            const string map = "Content//Maps//map1.txt"; // the editor's map 1, as its save and load buttons name it
            const string map2 = "Content//Maps//map2.txt";
            // Both map files are kept as bytes and written back in finally, since this test
            // overwrites them.
            byte[] kept = File.ReadAllBytes(map), kept2 = File.ReadAllBytes(map2);
            try
            {
                // Read loads map1's five enemies into the static mapEditorSprites list.
                editor.Read();
                Assert.Equal(5, MapEditor.mapEditorSprites.Count);
                Enemy moved = MapEditor.mapEditorSprites[0]; // dragged, and its AI, powerup, health and flag clicked
                moved.Position = new Vector2(123, -456);
                moved.aiScript = Enemy.AIScript.ZigZagLeftAndRight;
                moved.SetWeaponPowerup((int)WeaponPowerupType.Missile);
                moved.health = 55;
                moved.flag = 3;
                string[] before = EditorEnemies();

                // Writing, clearing and reading again must give the same strings, so every edited
                // property survives a file round trip.
                editor.Write(map);
                MapEditor.mapEditorSprites.Clear();
                editor.Read();

                Assert.Equal(before, EditorEnemies());

                // Scrolling with Z held moves neither the map nor its enemies, so they stay together.
                F.Keys.AddRange(new[] { Keys.Z, Keys.Up });
                // Holds Z and Up for five frames, then releases them for two frames so the scroll
                // settles before the snapshot.
                Frames(5);
                F.Keys.Clear();
                Frames(2);
                string[] scrolled = EditorEnemies();
                editor.Read(); // places the map's enemies at the editor's scroll
                Assert.Equal(scrolled, EditorEnemies());

                // The last enemy's properties are open when a map with fewer enemies is loaded, and
                // then a new enemy is dragged from the toolbar.
                WriteMap(map, new Point(300, 500), new Point(450, 500), new Point(600, 500), new Point(750, 500));
                // Reads the four-enemy map and selects its fourth enemy, an index the one-enemy
                // map read next will not have.
                editor.Read();
                Frames();
                Point last = MapEditor.mapEditorSprites[3].CollisionRectangle.Center;
                Click(last.X, last.Y, 3);
                WriteMap(map, new Point(300, 500));
                editor.Read();
                Frames();
                Click(1150, 22); // the toolbar's first enemy, dropped where it was picked
                // One enemy from the file plus the dropped one gives two, so loading and dragging
                // both went through with the removed enemy's properties open.
                Assert.Equal(2, MapEditor.mapEditorSprites.Count);

                // A number key chooses the map the save button writes.
                Press(Keys.D2);
                // After D2, clicking the save button and confirming with Y writes the editor's
                // enemies to map2. Writing them to map1 afterwards must give the same text.
                Click(30, 75);
                Press(Keys.Y);
                editor.Write(map);
                Assert.Equal(File.ReadAllText(map), File.ReadAllText(map2));
            }
            finally
            {
                // The saved bytes are restored even when an assertion fails.
                File.WriteAllBytes(map, kept);
                File.WriteAllBytes(map2, kept2);
            }
        }

        /// <summary>
        /// Joins each editor enemy's type, position, script, powerup, health and flag into one
        /// string, so whole lists compare with Assert.Equal.
        /// </summary>
        static string[] EditorEnemies() => MapEditor.mapEditorSprites
            .Select(e => e.enemyType + " " + e.Position + " " + e.aiScript + " " + e.weaponPowerupType + " " + e.health + " " + e.flag).ToArray();

        /// <summary>A map file of Scyde1 enemies at these unscrolled points.</summary>
        static void WriteMap(string path, params Point[] at) => File.WriteAllLines(path, at.SelectMany((p, i) =>
            new[] { "Enemy " + i, "Scyde1", p.X + " " + p.Y, p.X + " " + p.Y, "14", "10", "0", "0" }));

        [Fact]
        public void Job12_LevelFromFileReadsCustomProperties()
        {
            // A new name on each run keeps this file from clashing with any other in the output
            // folder.
            string name = "level-" + Guid.NewGuid().ToString("N") + ".xml"; // TitleContainer names are relative
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, name), LevelXml);
            // Writes the texture that the Rock item names next to the XML, so FromFile can load
            // it; the assertion below expects a width of 1.
            File.WriteAllBytes(Path.Combine(AppContext.BaseDirectory, "rock.png"), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
            try
            {
                // Parses LevelXml and loads its textures through the game's ContentManager.
                GLEED2D.Level level = GLEED2D.Level.FromFile(name, Game.Content);

                // Each property value keeps its declared Type: string, bool and Vector2 come back
                // as those values.
                Assert.Equal("song2", level.CustomProperties["Music"].value);
                GLEED2D.Item gate = level.getItemByName("Gate");
                Assert.Equal(new Vector2(10, 20), gate.Position);
                Assert.Equal("Halt", gate.CustomProperties["Message"].value);
                Assert.Equal(true, gate.CustomProperties["Locked"].value);
                Assert.Equal(new Vector2(5, 6), gate.CustomProperties["Exit"].value);
                // An Item property holds a name in the XML but is resolved to that very Item
                // object.
                Assert.Same(level.getItemByName("Door"), gate.CustomProperties["Opens"].value);
                Assert.Equal(1, ((GLEED2D.TextureItem)level.getItemByName("Rock")).texture.Width); // loaded from its file
            }
            finally
            {
                // Both files are removed even when an assertion fails.
                File.Delete(Path.Combine(AppContext.BaseDirectory, name));
                File.Delete(Path.Combine(AppContext.BaseDirectory, "rock.png"));
            }
        }

        /// <summary>
        /// A level-wide Music property, and a Gate carrying one property of each of four types, one
        /// of them naming Door; Rock names the texture written above.
        /// </summary>
        const string LevelXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Level Name=""Test"" Visible=""true"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <Layers>
    <Layer Name=""Ground"" Visible=""true"">
      <Items>
        <Item xsi:type=""RectangleItem"" Name=""Gate"" Visible=""true"">
          <Position><X>10</X><Y>20</Y></Position>
          <CustomProperties>
            <Property Name=""Message"" Type=""string"" Description=""shown""><string>Halt</string></Property>
            <Property Name=""Locked"" Type=""bool"" Description=""""><boolean>true</boolean></Property>
            <Property Name=""Exit"" Type=""Vector2"" Description=""""><Vector2><X>5</X><Y>6</Y></Vector2></Property>
            <Property Name=""Opens"" Type=""Item"" Description=""""><string>Door</string></Property>
          </CustomProperties>
          <Width>30</Width>
          <Height>40</Height>
        </Item>
        <Item xsi:type=""RectangleItem"" Name=""Door"" Visible=""true"">
          <Position><X>50</X><Y>60</Y></Position>
          <CustomProperties />
        </Item>
        <Item xsi:type=""TextureItem"" Name=""Rock"" Visible=""true"">
          <Position><X>0</X><Y>0</Y></Position>
          <CustomProperties />
          <texture_filename>rock.png</texture_filename>
        </Item>
      </Items>
    </Layer>
  </Layers>
  <CustomProperties>
    <Property Name=""Music"" Type=""string"" Description=""""><string>song2</string></Property>
  </CustomProperties>
</Level>";
    }
}
