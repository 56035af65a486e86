/*
 * Runs one level of a vertically scrolling shooter as a drawable game component. It resets shared
 * static lists and player stats, then reads enemy records from a map text file into pending
 * spawns. Pending enemies drift down with the scroll speed and become live enemies once they reach
 * y = -100. Update moves through a fixed flow: failed-level screen, opening dialog, entry
 * animation, then normal play or pause, a death freeze driven by deathTimer, and level completion
 * after the boss is gone and levelOverTimer expires. Draw renders the world into mainRender, runs
 * a bloom chain (extract, horizontal blur, vertical blur, combine) through the other render
 * targets, then scales the layers onto the back buffer with overlay text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO;
using Microsoft.Xna.Framework.Content;

namespace Allure
{
    /// <summary>
    /// Holds the per-level render targets, timers, background sprites and flags. The live game
    /// objects themselves sit in static lists on Player, Enemy, Projectile, Boss and Powerup, which
    /// this component clears, fills and walks.
    /// </summary>
    public class LevelManager : DrawableGameComponent
    {
        #region Variables

        private bool stopScroll = true;
        /// <summary>
        /// True from construction until enteringTimer is done in EnterLevel. While it is true,
        /// Update runs only the entry animation instead of play.
        /// </summary>
        private bool enteringLevel = true;

        /// <summary>
        /// Created in LoadContent and shared by every draw helper. Each helper expects Begin to
        /// have been called by Draw or SetupMainRenderTarget.
        /// </summary>
        CustomSpriteBatch spriteBatch;

        Game game;
        ContentManager Content;

        Camera2D camera;

        Sprite ground;

        // level file
        int currentLevelNumber;
        List<GLEED2D.Item> levelItems = new List<GLEED2D.Item>();
        public List<LevelItemsStruct> levelItemsStructs = new List<LevelItemsStruct>();

        //parralaxStars
        ParralaxStars parralaxStars;
        /// <summary>
        /// The two star layers get different speed offsets in UpdateBackground, which gives the
        /// parallax depth.
        /// </summary>
        ParralaxStars parralaxStars2;
        /// <summary>
        /// Ten sprites are added in LoadContent and never removed. UpdateBackground recycles each
        /// one to the top once it passes the bottom edge.
        /// </summary>
        public List<SimpleSprite> nebuleas = new List<SimpleSprite>();
        /// <summary>
        /// The current background speed factor. UpdateBackground moves it toward
        /// scrollSpeedModifierNew by 1/200 of the remaining gap per update.
        /// </summary>
        float scrollSpeedModifier = .3f;
        /// <summary>
        /// The target speed factor. changeScrollSpeedTimer_ExpiredEvent re-rolls it in the range
        /// 0.10 to 0.89.
        /// </summary>
        float scrollSpeedModifierNew = .5f;





        // particle manager
        ParticleManager particleManager;

        // level reader
        StreamReader streamReader;

        // layers
        int airLayer;
        int groundLayer;
        int propLayer;

        Sprite mainOverlaySprite;
        Vector2 overlayOffset = new Vector2(-110, -240);

        float totalLevelTime;
        float totalScroll;

        Vector2[] playerSpawnPoint = new Vector2[4];
        /// <summary>
        /// Static, so the most recently constructed LevelManager sets the value that CreateEnemy,
        /// Initialize and the powerup calls all read.
        /// </summary>
        public static Difficulty difficulty;
        Vector2 backgroundStartPos = new Vector2(0, 800);

        /// <summary>
        /// Set by EnterLevel and read by DrawStrings. START! shows while enteringTimer runs.
        /// </summary>
        bool drawStartText;
        /// <summary>
        /// True while the ship is still flying to its spawn point; DrawStrings then shows PREPARE
        /// TO START!.
        /// </summary>
        bool drawReadyText;

        /// <summary>
        /// Created in Initialize. It is started once the ship reaches its spawn point, and play
        /// begins when it reports done.
        /// </summary>
        Timer enteringTimer;
        /// <summary>
        /// Started by UpdateEnemies once a boss has spawned and no live boss remains. Its expiry
        /// handler marks the level over.
        /// </summary>
        Timer levelOverTimer;
        /// <summary>
        /// Stopped at construction. UpdateProjetiles calls ResetTimer(3) when a player dies while
        /// player one still has lives. While it runs, Update freezes everything except particles.
        /// </summary>
        Timer deathTimer;
        /// <summary>
        /// Subscribed in the constructor and started by UpdateBackground on its first call. Its
        /// handler picks a new target speed and restarts it with a random length.
        /// </summary>
        Timer changeScrollSpeedTimer;
        /// <summary>
        /// Set by levelOverTimer_ExpiredEvent. Update then only waits for A, Start or LeftControl
        /// to leave for the LevelCompleted state.
        /// </summary>
        bool levelOver;
        /// <summary>
        /// Set by CreateEnemy when it spawns a boss class. It keeps the level-over timer from
        /// starting before the boss has ever appeared.
        /// </summary>
        bool bossSpawned;
        AnimatedSprite deathSequence;
        Sprite infoScreen;
        /// <summary>
        /// Player one's money when the level was constructed. levelOverTimer_ExpiredEvent subtracts
        /// it from the final money to get moneyCollectedInRound.
        /// </summary>
        int moneyStartingRound;
        /// <summary>
        /// Grows by each player shot's damage on an enemy and by 2000 for a boss hit that leaves
        /// the boss at zero or less. Reset copies it into Config.highScore.
        /// </summary>
        int score;

        /// <summary>
        /// The level's opening dialog. While it is visible, Update animates it and waits for a
        /// confirm press instead of running play.
        /// </summary>
        CharacterDialog dialog;


        /// <summary>
        /// Receives the whole world each frame from SetupMainRenderTarget. It is the source of both
        /// the bloom extract and the bloom combine, and the base layer drawn to the back buffer.
        /// </summary>
        RenderTarget2D mainRender;
        /// <summary>
        /// Receives the output of the bloom combine pass; it is drawn over mainRender in Draw.
        /// </summary>
        RenderTarget2D sceneRenderTarget;
        /// <summary>
        /// Scratch target: it holds the extracted bright areas and then the finished two-pass blur.
        /// Draw then clears it and reuses it for the dialog layer.
        /// </summary>
        RenderTarget2D renderTarget1;
        /// <summary>
        /// Holds the horizontal blur result between the two blur passes.
        /// </summary>
        RenderTarget2D renderTarget2;

        #endregion


        #region Init

        /// <summary>
        /// Expects Player.Players[0] to exist already, since it reads that player's money. The
        /// level number picks both the map file and the dialog entry.
        /// </summary>
        public LevelManager(Game game, int levelNumber)
            : base(game)
        {
            this.game = game;

            this.currentLevelNumber = levelNumber;
            totalScroll = 0;

            difficulty = GameSetup.StateManager.difficulty;

            // A new level always starts unpaused, even if the previous state left the game paused.
            GameSetup.StateManager.gamePaused = false;


            Config.levelFailed = false;
            // These particle, explosion, projectile and powerup lists are static and outlive a
            // level. Clearing them here keeps objects from a previous level out of this one.
            Particle.particleList.Clear();
            Allure.ParticleEngine.ParticleEngine.explosionList.Clear();
            Projectile.enemyProjectileList.Clear();
            Projectile.projectileList.Clear();
            Powerup.powerups.Clear();
            Config.moneyCollectedInRound = 0;
            moneyStartingRound = Player.Players[0].money;
            // Zeroed at the start; Reset writes this level's score into it at the end.
            Config.highScore = 0;

            // Built and then stopped, so Update's death branch stays off until a player death
            // calls ResetTimer.
            deathTimer = new Timer(3);
            deathTimer.running = false;
            changeScrollSpeedTimer = new Timer(30);
            // Subscribed once here; the handler re-arms the same timer itself, so the background
            // speed keeps changing for the whole level.
            changeScrollSpeedTimer.ExpiredEvent += new Timer.TimerExpiredHandler(changeScrollSpeedTimer_ExpiredEvent);
        }
        /// <summary>
        /// Restores player one for the level, applies the difficulty multipliers to every present
        /// player, zeroes the round counters, and allocates the four back-buffer-sized render
        /// targets.
        /// </summary>
        public override void Initialize()
        {
            // Only player one is reset here. Lives and bombs go back to 3 on every level
            // regardless of what was left before.
            Player.Players[0].lives = 3;
            Player.Players[0].health = Player.Players[0].maxHealth;
            Player.Players[0].Alive = true;
            Player.Players[0].hit = false;
            Player.Players[0].energy = Player.Players[0].maxEnergy;
            Player.Players[0].shieldActive = false;
            Player.Players[0].bombCount = 3;

            // Removed again in levelOverTimer_ExpiredEvent, together with the level-over handler.
            deathTimer.ExpiredEvent += new Timer.TimerExpiredHandler(deathTimer_ExpiredEvent);

            // Places the ship horizontally centred and 100 pixels below the bottom edge. For
            // example, a 1280-wide screen and a 64-wide ship give x = 640 - 32 = 608. EnterLevel
            // then flies it up to its spawn point.
            Player.Players[0].Position = new Vector2(Config.screenRectangle.Width / 2 - Player.Players[0].Width / 2f, Config.screenRectangle.Height + 100);
            // Starts at four times normal size; EnterLevel shrinks it by 0.01 per update back down
            // to 1, which takes 300 updates.
            Player.Players[0].Scale = new Vector2(4f, 4f);
            enteringTimer = new Timer(1);
            levelOverTimer = new Timer(3);

            totalLevelTime = 0;
            totalScroll = 0;

            stopScroll = true;
            enteringLevel = true;

            drawStartText = false;
            drawReadyText = false;

            DifficultySettings.DifficultySettingsSturct settings = DifficultySettings.CurrentSettings(difficulty);

            // Current and maximum scroll speed both start at the level speed modifier.
            // deathTimer_ExpiredEvent later restores current from max after a death freeze.
            Config.maxScrollSpeed.Y = Config.currentScrollSpeed.Y = settings.LevelSpeedModifier;

            Config.maxScrollSpeed.Y = settings.LevelSpeedModifier;

            foreach (var item in Player.Players)
            {
                if (item != null)
                {
                    // Multiplies maxHealth in place and truncates. For example, 100 × 1.5 sets
                    // both health and maxHealth to 150, and 33 × 0.5 gives 16.
                    item.health = item.maxHealth = (int)(item.maxHealth * settings.PlayerHealthModifier);
                    foreach (var weapon in item.playerEquipment.playerWeapon)
                    {
                        if (weapon != null)
                        {
                            // Damage is truncated after scaling: 7 × 1.5 gives 10.
                            weapon.damage = (int)(weapon.damage * settings.PlayerDamageModifier);
                            // The same bullet-speed modifier divides rateOfFire and multiplies
                            // projectile speed. With a modifier of 2, a rateOfFire of 0.5 becomes
                            // 0.25 and a speed of 10 becomes 20.
                            weapon.rateOfFire = weapon.rateOfFire / settings.PlayerBulletSpeedModifier;
                            weapon.speed = weapon.speed * settings.PlayerBulletSpeedModifier;
                        }

                    }
                }

            }

            // These counters must be zeroed before base.Initialize. In XNA that call runs
            // LoadContent, which reads the map and sets enemiesInRound to the real count.
            Config.enemiesInRound = 0;
            Config.enemiesKilledInRound = 0;
            Config.moneyCollectedInRound = 0;
            Config.shotsfiredInRound = 0;
            Config.shotsThatHitAnEnemyInRound = 0;
            base.Initialize();


            // All render targets copy the back buffer's size and format, so the full-screen passes
            // line up pixel for pixel.
            PresentationParameters pp = GraphicsDevice.PresentationParameters;

            int width = pp.BackBufferWidth;
            int height = pp.BackBufferHeight;

            SurfaceFormat format = pp.BackBufferFormat;

            // Only the scene target keeps the back buffer's depth format and multisample count.
            // The bloom scratch targets need neither.
            sceneRenderTarget = new RenderTarget2D(GraphicsDevice, width, height, false, format, pp.DepthStencilFormat, pp.MultiSampleCount, RenderTargetUsage.DiscardContents);
            renderTarget1 = new RenderTarget2D(GraphicsDevice, width, height, false, format, DepthFormat.None);
            renderTarget2 = new RenderTarget2D(GraphicsDevice, width, height, false, format, DepthFormat.None);
            mainRender = new RenderTarget2D(GraphicsDevice, width, height, false, format, DepthFormat.None);
        }
        /// <summary>
        /// Creates a private ContentManager, loads the shared asset groups into ContentLoader,
        /// builds the background and dialog, and finally reads the map.
        /// </summary>
        protected override void LoadContent()
        {
            Content = new ContentManager(Game.Services);
            Content.RootDirectory = "Content";
            spriteBatch = new CustomSpriteBatch(GraphicsDevice);

            // These loaders fill static ContentLoader fields that the star, nebula and enemy setup
            // below reads. The order must stay before those uses.
            ContentLoader.LoadPowerups(Content);
            ContentLoader.LoadEnemies(Content);
            ContentLoader.LoadBackgrounds(Content);
            ContentLoader.LoadProjectiles(Content);


            parralaxStars = new ParralaxStars(ContentLoader.parallaxStars);
            parralaxStars2 = new ParralaxStars(ContentLoader.parallaxStars2);





            // For each of the ten nebulae: texture index 0–19, x from 200 to gameWidth − 201, y
            // from −500 to gameHeight − 1, and scale 0.75–1.99. ContentLoader.nebuleas must
            // therefore hold at least 20 textures.
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));
            nebuleas.Add(new SimpleSprite(ContentLoader.nebuleas[Config.random.Next(0, 20)],
                new Vector2(Config.random.Next(200, Config.gameWidth - 200), Config.random.Next(0 - 500, Config.gameHeight)),
                Config.random.Next(75, 200) / 100f, new Color(256, 256, 256, Config.random.Next(0, 255)), 0));

            ContentLoader.LoadEffects(Content);

            particleManager = new ParticleManager();

            // The portrait is drawn at (0, 420) with scale 2 from 150 × 150 frames. The text comes
            // from levelStartdialogLeft[currentLevelNumber - 1], so level numbers start at 1 and
            // each level needs an entry.
            dialog = new CharacterDialog(new AnimatedSprite(ContentLoader.playerDialogSheet, new Vector2(0, 420), null, new Vector2(2)
                , new Vector2(150, 150), 0, false), true, Color.Yellow, Dialogs.levelStartdialogLeft[currentLevelNumber - 1]);


            LoadEnemies();
            base.LoadContent();
        }

        /// <summary>
        /// Empties the live enemy and boss lists, then turns the map file into EnemyFromFile
        /// entries that UpdateEnemies later spawns.
        /// </summary>
        private void LoadEnemies()
        {
            // Removing at i and then stepping back removes index 0 on each pass until the list is
            // empty.
            for (int i = 0; i < Enemy.Enemies.Count(); i++)
            {
                Enemy.Enemies.RemoveAt(i);
                i--;
            }
            Boss.bosses.Clear();
            #region Level File

            // Builds the path from the level number; for example, level 2 opens
            // Content//Maps//map2.txt through TitleContainer.
            Stream streamLevelData =
                TitleContainer.OpenStream("Content//Maps//map" + currentLevelNumber + ".txt");

            streamReader = new StreamReader(streamLevelData);

            DifficultySettings.DifficultySettingsSturct ds = DifficultySettings.CurrentSettings(difficulty);

            string line = "";

            // The map file is read in records of eight lines: "<word> <number>", the enemy type, "x
            // y" for position, "x y" for the other position, the AI script number, the health,
            // the weapon powerup number and the flag. A short or badly formed record
            // throws, from ReadLine returning null or from Convert.
            while (!streamReader.EndOfStream)
            {
                line = streamReader.ReadLine();
                string[] sp = line.Split(' ');
                // Only the second space-separated token of the record's first line is used; the
                // leading word is ignored.
                int enemyNumber = Convert.ToInt32(sp[1]);

                line = streamReader.ReadLine();
                string enemyType = line;
               
                line = streamReader.ReadLine();
                sp = line.Split(' ');
                // Convert.ToInt32 accepts whole numbers only, so a coordinate such as 12.5 throws
                // a FormatException.
                Vector2 position = new Vector2(Convert.ToInt32(sp[0]), Convert.ToInt32(sp[1]));

                line = streamReader.ReadLine();
                sp = line.Split(' ');
                Vector2 movedPosition = new Vector2(Convert.ToInt32(sp[0]), Convert.ToInt32(sp[1]));

                line = streamReader.ReadLine();
                int aiScript = Convert.ToInt32(line);

                line = streamReader.ReadLine();
                int health = Convert.ToInt32(line);

                line = streamReader.ReadLine();
                int weaponPowerup = Convert.ToInt32(line);
                line = streamReader.ReadLine();
                int flag = Convert.ToInt32(line);

                // The object is not stored here. The count on the next line is read from
                // EnemyFromFile.enemies, so it depends on this constructor adding the entry to
                // that list.
                new EnemyFromFile(enemyNumber, enemyType, position,
                    movedPosition, aiScript, health, weaponPowerup, flag);


                // Reassigned after every record, so when the loop ends it equals the number of
                // pending entries.
                Config.enemiesInRound = EnemyFromFile.enemies.Count();

            }
            streamReader.Close();
            #endregion
        }
        /// <summary>
        /// Releases the four render targets created in Initialize.
        /// </summary>
        protected override void UnloadContent()
        {
            sceneRenderTarget.Dispose();
            renderTarget1.Dispose();
            renderTarget2.Dispose();
            mainRender.Dispose();
            base.UnloadContent();
        }

        #endregion Init
        #region Update

        /// <summary>
        /// Chooses one branch per frame. On a failed level, only particles update and Start leaves
        /// for LevelCompleted. Otherwise a visible dialog blocks play, then EnterLevel runs until
        /// the entry ends, then play, pause or the level-complete prompt. The whole method is timed
        /// into stopWatchTime[0].
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            Config.stopWatch.Start();
            if (dialog.visible)
            {
                // Runs before the state branch below, so the portrait keeps animating while the
                // dialog waits for its confirm press.
                HandleDialog(gameTime);
            }
            UpdateTests(gameTime);
            // These two timers advance on every Update, including during a pause, the dialog and a
            // failed level.
            levelOverTimer.Update(gameTime);
            changeScrollSpeedTimer.Update(gameTime);

            if (!Config.levelFailed)
            {
                if (!dialog.visible)
                {
                    if (!enteringLevel)
                    {
                        if (levelOver)
                        {
                            // Once the level is over, LeftControl, Start or A on player one saves
                            // the player data, discards enemies, and moves to LevelCompleted.
                            if (ControllerManager.KeyJustPressed(Keys.LeftControl) ||
                                ControllerManager.startJustPressed1 || ControllerManager.aJustPressed1)
                            {
                                Allure.XmlClasses.SaveLoadXML.SavePlayerDataXbox(ControllerManager.playerOne);
                                Reset();
                                GameSetup.StateManager.ChangeState(GameState.LevelCompleted);
                            }
                        }
                        else
                        {
                            if (ControllerManager.KeyJustPressed(Keys.LeftControl) || ControllerManager.startJustPressed1)
                            {
                                // Pausing is refused during the death freeze, so the respawn
                                // countdown cannot be held open.
                                if (!deathTimer.running)
                                {
                                    GameSetup.StateManager.gamePaused = !GameSetup.StateManager.gamePaused;
                                }
                            }
                            if (!GameSetup.StateManager.gamePaused)
                            {
                                
                                // A disconnected player-one pad forces a pause, except during the
                                // death freeze.
                                if (!ControllerManager.padState[(int)ControllerManager.playerOne].IsConnected && !deathTimer.running)
                                {
                                    GameSetup.StateManager.gamePaused = true;
                                }
                                if (deathTimer.running)
                                {
                                    // Scroll is held at zero for the freeze. Only the death timer
                                    // and particles advance; its expiry handler restores the
                                    // scroll and clears enemies and shots.
                                    Config.currentScrollSpeed = Vector2.Zero;
                                    deathTimer.Update(gameTime);
                                    UpdateParticles(gameTime);
                                }
                                else
                                {
                                    // Enemies update before projectiles, so this frame's shot
                                    // collisions test against enemy positions already moved this
                                    // frame.
                                    UpdateParticles(gameTime);
                                    UpdatePlayers(gameTime);
                                    UpdateEnemies(gameTime);
                                    UpdateBackground(gameTime);
                                    UpdateProjetiles(gameTime);
                                }
                            }
                            else
                                if (ControllerManager.backJustPressedAny)
                                {
                                    // While paused, Back on any pad discards enemies and returns
                                    // to the main menu.
                                    Reset();
                                    GameSetup.StateManager.ChangeState(GameState.MainMenu);

                                }
                        }
                    }

                    else
                    {
                        EnterLevel(gameTime);
                    }
                }
                else
                    if (dialog.dialogText.finishedDialog)
                    {
                        // The dialog can only be dismissed after its text has finished. A or Start
                        // on any pad, or Enter, closes it.
                        if (ControllerManager.ButtonJustPressedAny(Buttons.A) ||
                           ControllerManager.KeyJustPressed(Keys.Enter) ||
                           ControllerManager.ButtonJustPressedAny(Buttons.Start))
                        {
                            dialog.visible = false;
                        }
                    }

                base.Update(gameTime);
            }
            else
            {
                UpdateParticles(gameTime);
                if (ControllerManager.startJustPressed1)
                {
                    // Handles a failed level like a finished one. The level-over handler resets
                    // player one, stores the money in the save slot and sets levelOver before the
                    // state change. The null argument is not read by that handler.
                    levelOverTimer_ExpiredEvent(null);
                    Reset();
                    GameSetup.StateManager.ChangeState(GameState.LevelCompleted);
                }
            }
            // The elapsed time is read before the stopwatch stops. Draw resets it before its own
            // timing.
            Config.stopWatchTime[0] = Config.stopWatch.ElapsedMilliseconds;
            Config.stopWatch.Stop();
        }

        /// <summary>
        /// Builds three frame lists on each call but passes only frames 0 to 29 to the portrait. It
        /// then updates the dialog and sets the portrait to 25 ms per frame.
        /// </summary>
        private void HandleDialog(GameTime gameTime)
        {
            List<int> playerAnimationPerFrame = new List<int>();
            for (int i = 0; i < 30; i++)
                playerAnimationPerFrame.Add(i);

            List<int> dialogIdle = new List<int>();
            dialogIdle.Add(30);
            dialogIdle.Add(31);
            dialogIdle.Add(32);
            dialogIdle.Add(33);
            dialogIdle.Add(34);
            dialogIdle.Add(35);
            dialogIdle.Add(36);
            dialogIdle.Add(37);
            dialogIdle.Add(38);
            dialogIdle.Add(39);
            dialogIdle.Add(40);
            dialogIdle.Add(41);
            dialogIdle.Add(42);

            List<int> dialogTalking = new List<int>();
            dialogTalking.Add(43);
            dialogTalking.Add(43);
            dialogTalking.Add(43);
            dialogTalking.Add(44);
            dialogTalking.Add(45);
            dialogTalking.Add(46);
            dialogTalking.Add(47);
            dialogTalking.Add(48);
            dialogTalking.Add(49);
            dialogTalking.Add(50);
            dialogTalking.Add(51);
            dialogTalking.Add(52);
            dialogTalking.Add(52);
            dialogTalking.Add(51);
            dialogTalking.Add(50);
            dialogTalking.Add(49);
            dialogTalking.Add(48);
            dialogTalking.Add(47);
            dialogTalking.Add(46);
            dialogTalking.Add(45);
            dialogTalking.Add(44);
            dialogTalking.Add(43);
            dialogTalking.Add(47);
            dialogTalking.Add(46);
            dialogTalking.Add(45);
            dialogTalking.Add(44);
            dialogTalking.Add(43);
            dialogTalking.Add(43);
            dialogTalking.Add(44);
            dialogTalking.Add(45);
            dialogTalking.Add(46);
            dialogTalking.Add(47);
            dialogTalking.Add(51);
            dialogTalking.Add(50);
            dialogTalking.Add(49);
            dialogTalking.Add(48);
            dialogTalking.Add(47);
            dialogTalking.Add(47);
            dialogTalking.Add(48);
            dialogTalking.Add(49);
            dialogTalking.Add(50);
            dialogTalking.Add(51);
            dialogTalking.Add(52);
            dialogTalking.Add(52);
            dialogTalking.Add(52);
            dialogTalking.Add(51);
            dialogTalking.Add(50);
            dialogTalking.Add(49);
            dialogTalking.Add(48);
            dialogTalking.Add(47);
            dialogTalking.Add(46);
            dialogTalking.Add(45);
            dialogTalking.Add(44);
            dialogTalking.Add(43);


            dialog.sprite.StartAnimation(playerAnimationPerFrame);
            dialog.Update(gameTime);

            dialog.sprite.MillisecondsPerFrame = 25;

        }

        private void UpdateBackground(GameTime gameTime)
        {
            // The timer is started lazily on the first background update, which is the first play
            // frame after the entry ends.
            if (!changeScrollSpeedTimer.running)
            {
                changeScrollSpeedTimer.StartTimer();
            }
            if (scrollSpeedModifier != scrollSpeedModifierNew)
            {
                // Eases the speed toward the target. Starting at 0.3 with a target of 0.5, one
                // step gives 0.3 + 0.2 / 200 = 0.301, and the gap shrinks by 0.5 percent per
                // update.
                scrollSpeedModifier = scrollSpeedModifier + ((scrollSpeedModifierNew - scrollSpeedModifier) / 200);
            }

            // The near layer gets the larger offset. With a modifier of 0.3, the two layers move
            // at factors 0.7 and 0.4.
            parralaxStars.Update(gameTime, scrollSpeedModifier + .4f);
            parralaxStars2.Update(gameTime, scrollSpeedModifier + .1f);


            foreach (var item in nebuleas)
            {
                // gameHeight is the bottom of the screen. A nebula below it is recycled with a
                // new texture, rotation (0–6.27 rad), scale and x, and placed half its height
                // above the top.
                if (item.Position.Y < Config.gameHeight + item.size().Y)
                {
                    // Larger nebulae fall faster: scale 2 with a modifier of 0.3 moves 1.3 pixels
                    // per update.
                    item.Position.Y = item.Position.Y + (item.Scale / 2 + scrollSpeedModifier);
                }
                else
                {
                    item.Texture = ContentLoader.nebuleas[Config.random.Next(0, 20)];
                    item.RotationRadians = Config.random.Next(0, 628) / 100f;
                    // Recycled nebulae can be larger (0.75 to 3.99) than the ten created in
                    // LoadContent (0.75 to 1.99).
                    item.Scale = Config.random.Next(75, 400) / 100f;
                    item.Position = new Vector2(Config.random.Next(150, 1130), (int)-(item.size().Y / 2));

                }

                item.Update(gameTime);
            }

        }
        /// <summary>
        /// Moves pending spawns down with the scroll, turns those that reach y = -100 into live
        /// enemies, updates live enemies, enemy shots and bosses, and starts the level-over timer
        /// once the boss is dealt with.
        /// </summary>
        private void UpdateEnemies(GameTime gameTime)
        {
            for (int i = 0; i < EnemyFromFile.enemies.Count(); i++)
            {
                // A pending entry at y = -300 with a scroll speed of 2 needs 100 updates to reach
                // -100 and spawn. An entry placed at or below -100 spawns on the first call.
                if (EnemyFromFile.enemies[i].pos.Y < -100)
                {
                    EnemyFromFile.enemies[i].pos.Y += Config.currentScrollSpeed.Y;
                }
                else
                {
                    CreateEnemy(EnemyFromFile.enemies[i]);
                    // CreateEnemy removes the entry from this same list, so the index steps back
                    // to avoid skipping the next entry.
                    i--;
                }

            }
            for (int i = 0; i < Enemy.Enemies.Count(); i++)
            {
                Enemy.Enemies[i].Update(gameTime);
            }
            for (int i = 0; i < Projectile.enemyProjectileList.Count(); i++)
            {
                Projectile.enemyProjectileList[i].Update(gameTime);
            }
            if (Boss.bosses.Count > 0)
            {
                // Only the first boss in the list is checked for being active.
                if (Boss.bosses[0].active)
                {
                    stopScroll = true;
                }
                for (int i = 0; i < Boss.bosses.Count(); i++)
                {
                    Boss.bosses[i].Update(gameTime);
                }
                if (Boss.bosses.Count == 0)
                {
                    stopScroll = true;
                }

            }
            // This runs every frame once the boss is gone or dead. It starts the level-over timer
            // and attaches the expiry handler once, when the timer is not yet running.
            if (Boss.bosses.Count == 0 || !Boss.bosses[0].Alive)
            {
                stopScroll = false;

                if (bossSpawned && !levelOverTimer.running)
                {
                    levelOverTimer.StartTimer();
                    levelOverTimer.ExpiredEvent += new Timer.TimerExpiredHandler(levelOverTimer_ExpiredEvent);
                }
            }
        }

        /// <summary>
        /// Builds a live enemy of the recorded type at the pending position and scales its health
        /// for difficulty. For non-bosses it also applies the difficulty weapon and speed settings
        /// and the recorded AI script and powerup; a boss only sets bossSpawned. The pending entry
        /// is then removed.
        /// </summary>
        private void CreateEnemy(EnemyFromFile enemyFromFile)
        {


            DifficultySettings.DifficultySettingsSturct settings = DifficultySettings.CurrentSettings(difficulty);

            Enemy newEnemy = EnemyInit.SpawnType(enemyFromFile.enemytype,
                     new Vector2(enemyFromFile.pos.X, enemyFromFile.pos.Y));


            // Truncated after scaling: 25 health × 0.5 gives 12.
            newEnemy.health = (int)(newEnemy.health * settings.EnemyHealthModifier);

            // Bosses are recognised by their runtime class name. Any enemy class whose name
            // contains Boss skips the weapon and AI setup below.
            if (!newEnemy.GetType().Name.Contains("Boss"))
            {
                newEnemy.weapon.speed = newEnemy.weapon.speed * settings.EnemyBulletSpeedModifier;
                newEnemy.weapon.damage = (int)(newEnemy.weapon.damage * settings.EnemyDamageModifier);
                // Rate of fire is divided by its modifier: a modifier of 2 halves the value.
                newEnemy.weapon.rateOfFire = newEnemy.weapon.rateOfFire / settings.EnemyRateOfFireModifier;
                newEnemy.Speed = newEnemy.Speed * settings.EnemySpeedModifier;
                // The file's integer is cast straight to the enum. C# allows values that match no
                // named member, without an error.
                newEnemy.aiScript = (Enemy.AIScript)enemyFromFile.aiScript;
                newEnemy.SetWeaponPowerup(enemyFromFile.weaponPowerup);
            }
            else
            {

                bossSpawned = true;


            }
            EnemyFromFile.enemies.Remove(enemyFromFile);


        }

        /// <summary>
        /// Handles bomb use, drop-in players two to four, powerups homing on player one, the
        /// failure check, each player's update with enemy-ram and pickup collisions, and finally
        /// shared input.
        /// </summary>
        private void UpdatePlayers(GameTime gameTime)
        {
            //bombs
            if (ControllerManager.bJustPressed1 || ControllerManager.ButtonJustPressed((int)ControllerManager.playerOne, Buttons.LeftTrigger))
            {
                if (Player.Players[0].bombCount > 0)
                {
                    Player.Players[0].bombCount--;
                    for (int i = 0; i < Enemy.Enemies.Count(); i++)
                    {
                        // A bomb deals 250 damage only to enemies below the top edge (y > 0) and
                        // clears every shot, with or without enemies.
                        if (Enemy.Enemies[i].Position.Y > 0)
                        {
                            // Health is lowered directly rather than through TakeDamage. An enemy
                            // at 300 health is left at 50.
                            Enemy.Enemies[i].health = Enemy.Enemies[i].health - 250;
                        }
                    }
                    // Both shot lists are replaced with new empty lists, so player shots vanish
                    // along with enemy shots.
                    Projectile.enemyProjectileList = new List<Projectile>();
                    Projectile.projectileList = new List<Projectile>();
                    Explosion.CreateRandom(Player.Players[0].Position, 100, 2, 5, 1280);
                }

            }
            //player join
            if (Player.Players[1] == null && ControllerManager.KeyJustPressed(Keys.Q))
            {
                Player.SpawnPlayer(PlayerIndex.Two);
            }
            if (Player.Players[2] == null && ControllerManager.KeyJustPressed(Keys.W))
            {
                Player.SpawnPlayer(PlayerIndex.Three);
            }
            if (Player.Players[3] == null && ControllerManager.KeyJustPressed(Keys.E))
            {
                Player.SpawnPlayer(PlayerIndex.Four);
            }
            for (int i = 0; i < Powerup.powerups.Count(); i++)
            {
                // Each powerup moves one unit per update straight toward player one, whichever
                // player will pick it up.
                Powerup.powerups[i].Direction = VectorMath.GetDirection(Powerup.powerups[i].Position, Player.Players[0].Position);
                Powerup.powerups[i].Direction.Normalize();
                Powerup.powerups[i].Position = Powerup.powerups[i].Position + Powerup.powerups[i].Direction;
                Powerup.powerups[i].Update(gameTime);
            }

            // The level fails only when player one has no health and no lives left. Other players'
            // states are not checked.
            if (Player.Players[0].health <= 0 && Player.Players[0].lives <= 0)
            {
                Config.levelFailed = true;
            }
            for (int p = 0; p < Player.Players.Count(); p++)
            {
                if (Player.Players[p] != null)
                {
                    Player.Players[p].Update(gameTime);

                    for (int i = 0; i < Enemy.Enemies.Count(); i++)
                    {
                        // Ramming costs the player 15 and deals the enemy damage equal to its own
                        // remaining health.
                        if (Player.Players[p].CollisionRectangle.Intersects(Enemy.Enemies[i].CollisionRectangle))
                        {
                            Player.Players[p].TakeDamage(15);
                            Enemy.Enemies[i].TakeDamage(Enemy.Enemies[i].health);
                        }
                    }

                    for (int i = 0; i < Powerup.powerups.Count(); i++)
                    {
                        if (Player.Players[p].CollisionRectangle.Intersects(Powerup.powerups[i].CollisionRectangle))
                        {
                            // In Arcade mode a coin also shows its amount as a popup.
                            if (GameSetup.StateManager.currentGameMode == GameMode.Arcade)
                            {
                                if (Powerup.powerups[i] is Coin)
                                {
                                    new PopupString((Powerup.powerups[i] as Coin).amount.ToString(),
                                        new Vector2(-100, -100), 3);
                                }
                            }
                            Powerup.powerups[i].ApplyPowerup(Player.Players[p], difficulty);
                            // After removing the pickup, the loop breaks, so the shifted indices
                            // are never read. Each player picks up at most one powerup per update.
                            Powerup.powerups.RemoveAt(i);
                            break;

                        }
                    }
                }
            }
            // Input is processed after all players have updated and collided this frame.
            Player.ProcessInput(gameTime);
        }

        /// <summary>
        /// Updates player shots, tests each living shot against bosses and then normal enemies, and
        /// then tests living enemy shots against each player or that player's shield.
        /// </summary>
        private void UpdateProjetiles(GameTime gameTime)
        {
            for (int i = 0; i < Projectile.projectileList.Count(); i++)
            {
                Projectile.projectileList[i].Update(gameTime);
            }
            #region collision
            for (int p = 0; p < Projectile.projectileList.Count(); p++)
            {
                for (int b = 0; b < Boss.bosses.Count(); b++)
                {
                    // A boss is hit only by a living shot, and only while its canTakeDamage flag
                    // is set.
                    if (Projectile.projectileList[p].CollisionRectangle.Intersects(Boss.bosses[b].CollisionRectangle) && Projectile.projectileList[p].Alive && Boss.bosses[b].canTakeDamage)
                    {
                        Boss.bosses[b].TakeDamage(Projectile.projectileList[p].damage);
                        // A hit that leaves the boss at zero or less health adds 2000 to score.
                        if (Boss.bosses[b].health <= 0)
                        {
                            score = score + 2000;
                        }
                        // The shot is marked dead, so the enemy test below skips it and one shot
                        // cannot hit both a boss and an enemy.
                        Projectile.projectileList[p].Alive = false;
                        Config.shotsThatHitAnEnemyInRound++;
                    }
                }
                for (int e = 0; e < Enemy.Enemies.Count(); e++)
                {
                    if (Projectile.projectileList[p].CollisionRectangle.Intersects(Enemy.Enemies[e].CollisionRectangle) &&
                        Projectile.projectileList[p].Alive)
                    {
                        Enemy.Enemies[e].TakeDamage(Projectile.projectileList[p].damage);

                        Projectile.projectileList[p].Alive = false;

                        // Score rises by the shot's damage; a 12-damage shot that lands adds 12.
                        score += Projectile.projectileList[p].damage; 
                        if (GameSetup.StateManager.currentGameMode == GameMode.Arcade)
                        {
                            new PopupString(Projectile.projectileList[p].damage.ToString(),
                                    new Vector2(-100, -100), 3);
                        }
                        
                        Config.shotsThatHitAnEnemyInRound++;
                    }
                }
            }
            #endregion

            #region enemy projectiles
            for (int i = 0; i < Projectile.enemyProjectileList.Count(); i++)
            {
                if (Projectile.enemyProjectileList[i].Alive)
                {
                    for (int p = 0; p < Player.Players.Count(); p++)
                    {
                        // With Config.debug set, enemy shots never touch any player or shield.
                        if (Player.Players[p] != null && !Config.debug)
                        {
                            if (!Player.Players[p].shieldActive && !Config.debug)
                            {
                                if (Projectile.enemyProjectileList[i].CollisionRectangle.Intersects(Player.Players[p].CollisionRectangle))
                                {
                                    // Armor reduces damage by 20 percent per point, rounded by
                                    // adding 0.5 before truncating. Damage 25 with armor 2 gives
                                    // 25 × 0.6 + 0.5 = 15.5, so 15. Damage 17 with armor 1 gives
                                    // 14.1, so 14. Armor 5 gives 0.
                                    int damage = (int)(Projectile.enemyProjectileList[i].damage * (1 - (Player.Players[p].playerEquipment.equippedArmor * .20)) + .5);
                                    Player.Players[p].TakeDamage(damage);
                                    Projectile.enemyProjectileList[i].Alive = false;

                                    // Effects fire on any hit that leaves the player at zero or
                                    // less health.
                                    if (Player.Players[p].health <= 0)
                                    {
                                        Particle.particleList.Add(new Particle(ContentLoader.shipExplode,
                                        Player.Players[p].Position, new Vector2(300, 150), 50, true) { animate = true, MillisecondsPerFrame = 70 });

                                        Explosion.CreateRandom(Player.Players[p].Position, 10, 1, 40);

                                        Allure.ParticleEngine.ParticleEngine.explosionList.Add(new ParticleEngine.ParticleExplosion(Player.Players[p].Position, ParticleEngine.Explosions.smallFastExplosion, ContentLoader.explosion));

                                        Allure.ParticleEngine.ParticleEngine.explosionList.Add(new ParticleEngine.ParticleExplosion(Player.Players[p].Position, ParticleEngine.Explosions.largeMediumExplosion, ContentLoader.explosion));

                                        Explosion.Create(Player.Players[p].Position, 1.2f, 35, 1, ContentLoader.shipExplode, new Vector2(300, 150));
                                        Explosion.Create(Player.Players[p].Position, 1, 35, 1, ContentLoader.shipExplode, new Vector2(300, 150));
                                        Explosion.Create(Player.Players[p].Position, 1.1f, 35, 1, ContentLoader.shipExplode, new Vector2(300, 150));

                                        // The freeze is keyed to player one's remaining lives,
                                        // whichever player died.
                                        if (Player.Players[0].lives > 0)
                                        {
                                            deathTimer.ResetTimer(3);
                                        }
                                    }
                                    // Every damaging hit restarts the player's hit timer from its
                                    // full length.
                                    Player.Players[p].hitTimer = Player.Players[p].hitTime;
                                }
                            }
                            else
                            {
                                // With the shield up, a shot touching the shield dies without
                                // dealing damage, even if it also overlaps the ship.
                                if (Projectile.enemyProjectileList[i].CollisionRectangle.Intersects(Player.Players[p].shield.CollisionRectangle))
                                {

                                    Projectile.enemyProjectileList[i].Alive = false;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Removes finished explosions, stepping the index back after each removal, updates the
        /// rest, then advances the particle manager.
        /// </summary>
        private void UpdateParticles(GameTime gameTime)
        {
            for (int i = 0; i < Allure.ParticleEngine.ParticleEngine.explosionList.Count(); i++)
            {

                if (Allure.ParticleEngine.ParticleEngine.explosionList[i].isDead)
                {
                    Allure.ParticleEngine.ParticleEngine.explosionList.RemoveAt(i);
                    i--;
                }
                else
                {
                    Allure.ParticleEngine.ParticleEngine.explosionList[i].Update(gameTime);
                }
            }

            particleManager.Update(gameTime);
        }
        #endregion Update
        #region EnterLevel

        /// <summary>
        /// Flies player one one pixel per update left and up toward its spawn point while shrinking
        /// its scale by 0.01 per axis until it reaches 1. Frame 0 shows while moving left, frame 1
        /// otherwise. An axis already at or past the spawn point counts as reached.
        /// </summary>
        private void EnterLevel(GameTime gameTime)
        {
            enteringTimer.Update(gameTime);
            Player.Players[0].isoSprite = true;
            if (Player.Players[0].Position.X > Player.Players[0].spawnPoint.X)
            {
                Player.Players[0].CurrentFrame = Player.Players[0].allFramesList[0];
                Player.Players[0].Position.X--;
            }
            else
            {
                Player.Players[0].CurrentFrame = Player.Players[0].allFramesList[1];

            }
            if (Player.Players[0].Position.Y > Player.Players[0].spawnPoint.Y)
            {
                Player.Players[0].Position.Y--;

            }

            if (Player.Players[0].Scale.X > 1)
            {
                Player.Players[0].Scale.X = Player.Players[0].Scale.X - .01f;
            }
            if (Player.Players[0].Scale.Y > 1)
            {
                Player.Players[0].Scale.Y = Player.Players[0].Scale.Y - .01f;

            }

            if (Player.Players[0].Position.X <= Player.Players[0].spawnPoint.X &&
                Player.Players[0].Position.Y <= Player.Players[0].spawnPoint.Y)
            {
                // The ship only receives its normal update once both coordinates have arrived.
                Player.Players[0].Update(gameTime);
                drawReadyText = false;
                enteringTimer.StartTimer();
            }
            else
            {
                drawReadyText = true;
            }

            if (enteringTimer.running)
            {
                drawStartText = true;
            }

            // When the timer is done, play begins. Arcade mode then initializes player one's
            // weapons.
            if (enteringTimer.done)
            {
                drawStartText = false;
                enteringLevel = false;
                stopScroll = false;
                if (GameSetup.StateManager.currentGameMode == GameMode.Arcade)
                {
                    Player.Players[0].InitializeWeapons();
                }
            }
        }

        #endregion
        #region Draw

        /// <summary>
        /// Draws the far star layer first, then the near layer, then the nebulae.
        /// </summary>
        private void DrawBackground()
        {
            parralaxStars.Draw(spriteBatch);
            parralaxStars2.Draw(spriteBatch);

            foreach (var item in nebuleas)
            {
                // The tint is set on every draw to grey at alpha 50, so the random alpha picked in
                // LoadContent is replaced.
                item.Tint = new Color(100, 100, 100, 50);
                item.Draw(spriteBatch);
            }
        }
        /// <summary>
        /// Enemies whose texture name contains Station are skipped here. Enemy shots and then
        /// bosses are drawn afterwards, on top of the enemies.
        /// </summary>
        private void DrawEnemies()
        {
            for (int i = 0; i < Enemy.Enemies.Count(); i++)
            {
                if (!Enemy.Enemies[i].texture.Name.Contains("Station"))
                {
                    Enemy.Enemies[i].Draw(spriteBatch);
                }
            }

            for (int i = 0; i < Projectile.enemyProjectileList.Count(); i++)
            {
                Projectile.enemyProjectileList[i].Draw(spriteBatch);
            }

            for (int i = 0; i < Boss.bosses.Count(); i++)
            {
                Boss.bosses[i].Draw(spriteBatch);
            }
        }
        private void DrawProjectiles()
        {
            for (int i = 0; i < Projectile.projectileList.Count(); i++)
            {
                Projectile.projectileList[i].Draw(spriteBatch);
            }
        }
        private void DrawPlayers()
        {
            for (int i = 0; i < Player.Players.Count(); i++)
            {
                if (Player.Players[i] != null)
                {
                    // The tint is chosen after drawing, so the hit colour shows from the next
                    // frame onwards.
                    Player.Players[i].Draw(spriteBatch);

                    if (Player.Players[i].hit)
                    {
                        Player.Players[i].Tint = ColorHelper.HalfAlphaRed;
                    }
                    else
                    {
                        Player.Players[i].Tint = Color.White;
                    }
                }
            }

            if (deathTimer.running)
            {
                // Drawn into mainRender with the world, so the message also passes through the
                // bloom passes.
                spriteBatch.DrawStringWithShadow(Fonts.kootenExtraLarge, "You Have Died, Prepare To Respawn", new Vector2(200, 300), Color.White);
            }

        }
        private void DrawParticles()
        {
            for (int i = 0; i < Allure.ParticleEngine.ParticleEngine.explosionList.Count(); i++)
            {
                Allure.ParticleEngine.ParticleEngine.explosionList[i].Draw(spriteBatch);
            }
            particleManager.Draw(spriteBatch);
        }
        private void DrawPowerups()
        {
            for (int i = 0; i < Powerup.powerups.Count(); i++)
            {
                Powerup.powerups[i].Draw(spriteBatch);
            }
        }
        private void DrawForeGround()
        {
        }

        /// <summary>
        /// Draws the pause, START! and PREPARE TO START! texts directly on the back buffer, outside
        /// the bloom.
        /// </summary>
        private void DrawStrings()
        {
            if (GameSetup.StateManager.gamePaused)
            {
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "Pause", new Vector2(325, 350), Color.Red);
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "Press Back To Exit", new Vector2(325, 400), Color.Red);
            }
            if (drawStartText)
            {
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "START!", new Vector2(Config.screenRectangle.Width / 2 - 200, Config.screenRectangle.Height / 2), Color.Red);
            }
            if (drawReadyText)
            {
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "PREPARE TO START!", new Vector2(Config.screenRectangle.Width / 2 - 200, Config.screenRectangle.Height / 2), Color.Red);
            }
        }
        /// <summary>
        /// Renders the world and bloom first, then the dialog into renderTarget1, then layers
        /// everything onto the back buffer at the saved tile-safe scale with text on top.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Config.stopWatch.Reset();
            Config.stopWatch.Start();
            // Must run first: it fills mainRender and sceneRenderTarget and finishes with
            // renderTarget1. The dialog pass below then overwrites renderTarget1.
            SetupBlur();

            // tileSafe is stored in thousandths. A value of 900 gives 0.9, and each layer is drawn
            // at 90 percent size, centred. For example, a game width of 1280 becomes 1152 wide at
            // x = 64.
            float variableScale = Allure.XmlClasses.SaveLoadXML.saveData.tileSafe / 1000f;

            GraphicsDevice.SetRenderTarget(renderTarget1);
            // Cleared to transparent so only the dialog shows when this layer is drawn over the
            // scene.
            GraphicsDevice.Clear(Color.Transparent);
            spriteBatch.Begin();

            dialog.Draw(spriteBatch);
            spriteBatch.End();

            GraphicsDevice.SetRenderTarget(null);
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            // Layer order is the raw world, then the bloom-combined scene over it, then the dialog
            // layer. Each uses the same centred rectangle.
            spriteBatch.Draw(mainRender, new Rectangle((int)(((double)Config.gameWidth - (Config.gameWidth * variableScale)) / 2), (int)(((double)Config.gameHeight - (Config.gameHeight * variableScale)) / 2), (int)((double)Config.gameWidth * variableScale), (int)((double)Config.gameHeight * variableScale)), Color.White);
            spriteBatch.Draw(sceneRenderTarget, new Rectangle((int)(((double)Config.gameWidth - (Config.gameWidth * variableScale)) / 2), (int)(((double)Config.gameHeight - (Config.gameHeight * variableScale)) / 2), (int)((double)Config.gameWidth * variableScale), (int)((double)Config.gameHeight * variableScale)), Color.White);
            spriteBatch.Draw(renderTarget1, new Rectangle((int)(((double)Config.gameWidth - (Config.gameWidth * variableScale)) / 2), (int)(((double)Config.gameHeight - (Config.gameHeight * variableScale)) / 2), (int)((double)Config.gameWidth * variableScale), (int)((double)Config.gameHeight * variableScale)), Color.White);
            DrawStrings();
            if (Config.levelFailed)
            {
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "mission failed", new Vector2(300, 300), Color.Red);
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "press start", new Vector2(300, 500), Color.Red);
            }


            // Runs while the sprite batch is still open, before the level-complete and reconnect
            // texts are drawn.
            base.Draw(gameTime);
            if (levelOver)
            {
                spriteBatch.DrawString(Fonts.kootenLarge, "Level Complete, Press A or Start", new Vector2(150, 300), Color.Yellow);
            }
            if (!ControllerManager.padState[(int)ControllerManager.playerOne].IsConnected)
            {
                // The text shows player one's controller index as a number.
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "Reconnect Controller:" + ((int)ControllerManager.playerOne).ToString(), new Vector2(50, 300), Color.White);
            }
            spriteBatch.End();
        }

        #endregion Draw

        #region Bloom

        /// <summary>
        /// Draws the world into mainRender, extracts its bright areas, blurs them horizontally and
        /// then vertically, and combines the blur with mainRender into sceneRenderTarget. The time
        /// taken is stored as stopWatchTime[1].
        /// </summary>
        void SetupBlur()
        {
            SetupMainRenderTarget();

            EffectParameterCollection parameters = ContentLoader.BloomCombine.Parameters;

            // The extract threshold and combine intensities and saturations are set on every call,
            // before the passes that use them.
            ContentLoader.BloomExtract.Parameters["BloomThreshold"].SetValue(.75f);
            parameters["BloomIntensity"].SetValue(.95f);
            parameters["BaseIntensity"].SetValue(1.5f);
            parameters["BloomSaturation"].SetValue(2.5f);
            parameters["BaseSaturation"].SetValue(5.5f);
                

            // The bright-area extract from mainRender writes into renderTarget1.
            ApplyEffectToRenderTarget(renderTarget1, mainRender, ContentLoader.BloomExtract);



            // The step is 0.85 of a texel in texture coordinates: for a 1280-wide target, about
            // 0.00066 per unit of offset.
            SetBlurEffectParameters(.85f / renderTarget1.Width, 0);
            //                      ^^^ blur amount


            ApplyEffectToRenderTarget(renderTarget2, renderTarget1, ContentLoader.GaussianBlur);


            // The vertical pass reads the horizontal result from renderTarget2 and writes the
            // finished blur back into renderTarget1.
            SetBlurEffectParameters(0, .85f / renderTarget1.Height);
            //                         ^^^ blur amount

            ApplyEffectToRenderTarget(renderTarget1, renderTarget2, ContentLoader.GaussianBlur);


            // The sprite batch feeds mainRender through texture slot 0. Slot 1 carries the blurred
            // bloom into the combine effect.
            GraphicsDevice.Textures[1] = renderTarget1;

            ApplyEffectToRenderTarget(sceneRenderTarget, mainRender, ContentLoader.BloomCombine);
            Viewport viewport = this.GraphicsDevice.Viewport;
            // Records the time since Draw reset the stopwatch, then stops it.
            Config.stopWatchTime[1] = Config.stopWatch.ElapsedMilliseconds;
            Config.stopWatch.Stop();

        }
        /// <summary>
        /// Draws the world in layer order — background, enemies and their shots, player shots,
        /// players, particles, powerups — so later groups appear on top. It then unbinds the
        /// target.
        /// </summary>
        void SetupMainRenderTarget()
        {

            long before = GC.GetTotalMemory(false);
            GraphicsDevice.SetRenderTarget(mainRender);
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            DrawBackground();
            DrawForeGround();
            DrawEnemies();
            DrawProjectiles();
            if (deathTimer.running)
            {
                // Hides player one during the death freeze. DrawPlayers draws before setting hit
                // tints, so this value is the one used for this frame.
                Player.Players[0].Tint = Color.Transparent;
            }
            else
            {
                Player.Players[0].Tint = Color.White;
            }
            DrawPlayers();
            DrawParticles();
            DrawPowerups();


            spriteBatch.End();
            GraphicsDevice.SetRenderTarget(null);
        }
        /// <summary>
        /// Copies one render target into another unchanged, with default sprite batch settings.
        /// </summary>
        public void FillRenderTarget(RenderTarget2D renderTargetToSetTo, RenderTarget2D renderTargetAsTexture)
        {
            GraphicsDevice.SetRenderTarget(renderTargetToSetTo);
            spriteBatch.Begin();
            spriteBatch.Draw(renderTargetAsTexture, Vector2.Zero, Color.White);
            spriteBatch.End();
            GraphicsDevice.SetRenderTarget(null);
        }
        /// <summary>
        /// Runs one full-screen effect pass. Opaque blending replaces the destination completely
        /// rather than mixing with its old contents.
        /// </summary>
        public void ApplyEffectToRenderTarget(RenderTarget2D renderTargetToSetTo, RenderTarget2D renderTargetAsTexture, Effect effect)
        {
            GraphicsDevice.SetRenderTarget(renderTargetToSetTo);
            // Linear clamp on both slots lets the half-texel blur offsets average two texels, and
            // stops edge samples from wrapping to the opposite side.
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
            GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, effect);
            spriteBatch.Draw(renderTargetAsTexture, Vector2.Zero, Color.White);
            spriteBatch.End();
            GraphicsDevice.SetRenderTarget(null);
        }

        /// <summary>
        /// Computes sample weightings and texture coordinate offsets
        /// for one pass of a separable gaussian blur filter.
        /// </summary>
        void SetBlurEffectParameters(float dx, float dy)
        {
            EffectParameter weightsParameter, offsetsParameter;
            weightsParameter = ContentLoader.GaussianBlur.Parameters["SampleWeights"];
            offsetsParameter = ContentLoader.GaussianBlur.Parameters["SampleOffsets"];

            // Look up how many samples our gaussian blur effect supports.
            int sampleCount = weightsParameter.Elements.Count;

            // Create temporary arrays for computing our filter settings.
            float[] sampleWeights = new float[sampleCount];
            // One centre tap plus sampleCount / 2 mirrored pairs fills an odd-length array
            // exactly: 15 samples give 7 pairs at indices 1 to 14.
            Vector2[] sampleOffsets = new Vector2[sampleCount];

            // The first sample always has a zero offset.
            sampleWeights[0] = ComputeGaussian(0);
            sampleOffsets[0] = new Vector2(0);

            // Maintain a sum of all the weighting values.
            float totalWeights = sampleWeights[0];

            // Add pairs of additional sample taps, positioned
            // along a line in both directions from the center.
            for (int i = 0; i < sampleCount / 2; i++)
            {
                // Store weights for the positive and negative taps.
                float weight = ComputeGaussian(i + 1);

                // Odd indices hold the positive tap and even indices the negative tap, at the same
                // distance and weight.
                sampleWeights[i * 2 + 1] = weight;
                sampleWeights[i * 2 + 2] = weight;

                // Each pair adds its weight twice, once per side, so the normalising total covers
                // both taps.
                totalWeights += weight * 2;

                // To get the maximum amount of blurring from a limited number of
                // pixel shader samples, we take advantage of the bilinear filtering
                // hardware inside the texture fetch unit. If we position our texture
                // coordinates exactly halfway between two texels, the filtering unit
                // will average them for us, giving two samples for the price of one.
                // This allows us to step in units of two texels per sample, rather
                // than just one at a time. The 1.5 offset kicks things off by
                // positioning us nicely in between two texels.
                float sampleOffset = i * 2 + 1.5f;

                // Pair 0 sits at 1.5 steps, pair 1 at 3.5 and pair 6 at 13.5, each scaled by dx or
                // dy. Only one of those is non-zero, so each pass blurs along a single axis.
                Vector2 delta = new Vector2(dx, dy) * sampleOffset;

                // Store texture coordinate offsets for the positive and negative taps.
                sampleOffsets[i * 2 + 1] = delta;
                sampleOffsets[i * 2 + 2] = -delta;
            }

            // Normalize the list of sample weightings, so they will always sum to one.
            for (int i = 0; i < sampleWeights.Length; i++)
            {
                // After this division the weights sum to 1, so the blur neither brightens nor
                // darkens the image.
                sampleWeights[i] /= totalWeights;
            }

            // Tell the effect about our new filter settings.
            weightsParameter.SetValue(sampleWeights);
            // The arrays are sent to the effect, where the next GaussianBlur pass uses them.
            offsetsParameter.SetValue(sampleOffsets);
        }


        /// <summary>
        /// Evaluates a single point on the gaussian falloff curve.
        /// Used for setting up the blur filter weightings.
        /// </summary>
        float ComputeGaussian(float n)
        {
            // The leading factor is the same for every n and cancels when SetBlurEffectParameters
            // divides by the total. Only the exponent shapes the curve: n = 1 gives exp(−1/50) ≈
            // 0.980 of the centre weight, and n = 7 gives exp(−49/50) ≈ 0.375.
            float theta = 5.0f;

            return (float)((1.0 / Math.Sqrt(2 * Math.PI * theta)) *
                           Math.Exp(-(n * n) / (2 * theta * theta)));
        }

        #endregion Bloom

        #region Test

        public void UpdateTests(GameTime gameTime)
        {
           
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Ends the death freeze. It restores the scroll speed (Vector2 is a struct, so a copy is
        /// assigned) and discards live enemies and all shots, so the respawn starts clear. Pending
        /// spawns from the map stay.
        /// </summary>
        public void deathTimer_ExpiredEvent(Timer timer)
        {
            Config.currentScrollSpeed = Config.maxScrollSpeed;
            Enemy.Enemies = new List<Enemy>();
            Projectile.projectileList = new List<Projectile>();
            Projectile.enemyProjectileList = new List<Projectile>();
        }

        /// <summary>
        /// Ends the level. It resets player one, writes its money into the loaded save slot,
        /// unsubscribes both timer handlers and discards enemies. Money gained is final minus
        /// starting money: 820 − 500 gives 320.
        /// </summary>
        public void levelOverTimer_ExpiredEvent(Timer timer)
        {
            Player.Players[0].ResetPlayer();
            Allure.XmlClasses.SaveLoadXML.saveData.saveDataStruct[Allure.XmlClasses.SaveLoadXML.loadedSaveFile].playerMoney = Player.Players[0].money;
            levelOver = true;
            // Removing with a new delegate works because delegates with the same target and method
            // compare equal.
            levelOverTimer.ExpiredEvent -= new Timer.TimerExpiredHandler(levelOverTimer_ExpiredEvent);
            deathTimer.ExpiredEvent -= new Timer.TimerExpiredHandler(deathTimer_ExpiredEvent);
            Config.moneyCollectedInRound = Player.Players[0].money - moneyStartingRound;
            Reset();
        }

        void changeScrollSpeedTimer_ExpiredEvent(Timer timer)
        {
            // Picks a new target speed from 0.10 to 0.89 and restarts the timer with a length from
            // 20 to 99.
            scrollSpeedModifierNew = (Config.random.Next(10, 90)) / 100f;
            changeScrollSpeedTimer.ResetTimer(Config.random.Next(20, 100));
        }

        /// <summary>
        /// Discards live and pending enemies and publishes this level's score as Config.highScore.
        /// Bosses, shots and powerups are left as they are.
        /// </summary>
        public void Reset()
        {
            Enemy.Enemies = new List<Enemy>();
            EnemyFromFile.enemies = new List<EnemyFromFile>();
            Config.highScore = score;
        }
        #endregion
    }
}
