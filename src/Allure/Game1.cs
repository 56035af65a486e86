/*
 * Runs the game loop as a state machine over StateManager.currentState. Each frame, Update first
 * handles a pending state change, then builds the screen object for the current state if it is
 * null and updates it. Draw builds the same screen if needed, renders it into an off-screen
 * target, and draws that target scaled by the saved screen fit value. When
 * StateManager.ChangeState sets the static stateChanged flag, the next Update drops the screen of
 * the state just left and calls SelectLevel, which swaps the component at index 1 for play and the
 * map editor. States with no case in either switch, such as PlayingState and MapEditor, are run
 * only by those components through base.Update and base.Draw.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using GameSetup;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Allure
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Set by StateManager.ChangeState. Update handles it at the start of the next frame by
        /// nulling the screen of the state just left and calling SelectLevel, then clears it.
        /// </summary>
        public static bool stateChanged = false;
        public static bool modeChanged = false;
        /// <summary>
        /// The same 1280 by 720 size that Initialize applies to the back buffer and that Draw uses
        /// as literal numbers when it scales the render target.
        /// </summary>
        public static Vector2 ScreenSize = new Vector2(1280, 720);
        /// <summary>
        /// Static, and assigned in the constructor; LoadContent and Draw reach the graphics device
        /// through it.
        /// </summary>
        public static GraphicsDeviceManager graphics;
        CustomSpriteBatch spriteBatch;
        /// <summary>
        /// Screen fields start null, apart from those LoadContent builds, and Update or Draw create
        /// them when their state is reached. The ones named in Update's state-change block are set
        /// back to null when their state is left, so those screens start fresh on each visit.
        /// </summary>
        MainMenu mainMenu;
        CampaignMenu campaignMenu;
        LevelSelectMenu levelSelectMenu;
        OptionsMenu optionsMenu;
        MiniGameMenu miniGameMenu;
        EquipmentMenu equipmentMenu;
        LevelCompleteScreen levelCompletedScreen;
        CreditsMenu creditsMenu;
        PlayerSignInMenu playerSignInMenu;
        HighScoresMenu highScoresMenu;
        TestLevel testLevel;
        VolumeMenu volumeMenu;
        ControllerManager controllerManager;
        PressStartScreen pressStartScreen;
        LoadSavedGameMenu loadSaveGameMenu;
        PurchaseScreenManager purchaseManager;
        IntroVideoManager introVideoManager;
        ArcadeShipSelect arcadeShipSelectScreen;
        ButtonInfoScreen buttonInfoScreen;
        /// <summary>
        /// Replaced each time SelectLevel enters PlayingState. The same instance is added to
        /// Components, which is what updates and draws it.
        /// </summary>
        private static LevelManager levelManager;
        TileSafeAdjustScreen tileSafeAdjustScreen;
        LevelEditor.MapEditor mapEditor;
        FrameRateCounter FPScounter;
        /// <summary>
        /// Created in LoadContent at the viewport size. Every screen draws into it, and Draw then
        /// copies it scaled onto the back buffer.
        /// </summary>
        RenderTarget2D renderTarget;

        private Boolean levelLoaded = false;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Added first, so it sits at index 0 of Components. SelectLevel counts on this and
            // treats index 1 as the slot for the level manager or the map editor.
            GamerServicesComponent gamerServices = new GamerServicesComponent(this);
            Components.Add(gamerServices);

            // Seeded from the current minute, so the seed is a value from 0 to 59. StateManager
            // uses Config.random to pick music tracks.
            Config.random = new Random(DateTime.Now.Minute);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            graphics.PreferredBackBufferWidth = 1920;
            graphics.PreferredBackBufferHeight = 1080;



            // The last width and height assigned before ApplyChanges are the ones used, so the
            // back buffer is 1280 by 720.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();

            if (XmlClasses.SaveLoadXML.settingsLoadedPC == true)
            {
                float newTileSafe = XmlClasses.SaveLoadXML.saveData.tileSafe;
            }


            // base.Initialize initializes the components added in the constructor and then calls
            // LoadContent.
            base.Initialize();
        }




        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new CustomSpriteBatch(GraphicsDevice);


            // Fonts receive the preferred back buffer height, which is 720 once Initialize has
            // run.
            Fonts.LoadFonts(Content, graphics.PreferredBackBufferHeight);

            ContentLoader.LoadPlayerStuff(Content);
            ContentLoader.LoadMenuItems(Content);


            AudioContent.Load(Content);
            Audio.Initialize();


            // These screens are built eagerly; the rest are created on demand by Update and Draw.
            pressStartScreen = new PressStartScreen(Content);

            purchaseManager = new PurchaseScreenManager(this, Content);
            tileSafeAdjustScreen = new TileSafeAdjustScreen(Content);

            // Sized from the viewport after Initialize applied 1280 by 720, which matches the
            // literal size Draw scales from.
            renderTarget = new RenderTarget2D(graphics.GraphicsDevice, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
        }

        /// <summary>
        /// Builds nine menu screens at once, each given this game. Otherwise Update and Draw create
        /// each one when its state is first reached.
        /// </summary>
        public void LoadMenus()
        {
            campaignMenu = new CampaignMenu(this);
            mainMenu = new MainMenu(this);
            levelSelectMenu = new LevelSelectMenu(this);
            optionsMenu = new OptionsMenu(this);
            creditsMenu = new CreditsMenu(this);
            playerSignInMenu = new PlayerSignInMenu(this);
            highScoresMenu = new HighScoresMenu(this);
            levelCompletedScreen = new LevelCompleteScreen(this);
            buttonInfoScreen = new ButtonInfoScreen(this);
        }

        /// <summary>
        /// Drops the references to the same nine menus. The next Update or Draw in one of their
        /// states builds that menu again.
        /// </summary>
        public void UnloadMenus()
        {
            campaignMenu = null;
            mainMenu = null;
            levelSelectMenu = null;
            optionsMenu = null;
            creditsMenu = null;
            playerSignInMenu = null;
            highScoresMenu = null;
            levelCompletedScreen = null;
            buttonInfoScreen = null;
        }

        

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {

            // TESTING STUFF
            this.IsFixedTimeStep = true;

            // JUST changed the state, so load correct level
            

            if (stateChanged)
            {
                // Pressed start screen loaded...
                if (StateManager.previousState == GameState.PressStartScreen)
                {
                    // Each check drops the screen of the state just left, so returning to that
                    // state constructs a new instance with fresh fields.
                    pressStartScreen = null;
                }
                // Unload purchase  screen if just left purchase screen
                if (StateManager.previousState == GameState.PurchaseScreen)
                {   
                        purchaseManager = null;
                }
                // Unload intro video
                introVideoManager = null;
                // unload tile safe area if just left it
                if (StateManager.previousState == GameState.TileSafeSetting)
                {
                    // Rebuilding the fit screen on each visit restarts its input delay timer from
                    // zero.
                    tileSafeAdjustScreen = null;
                }
                if (StateManager.previousState == GameState.CampaignMenu)
                {
                    campaignMenu = null;
                }
                if (StateManager.previousState == GameState.MainMenu)
                {
                    mainMenu = null;
                }
                if (StateManager.previousState == GameState.LevelSelect)
                {
                    levelSelectMenu = null;
                }
                if (StateManager.previousState == GameState.Options)
                {
                    optionsMenu = null;
                }
                if (StateManager.previousState == GameState.MiniGameSelect)
                {
                    miniGameMenu = null;
                }
                if (StateManager.previousState == GameState.Credits)
                {
                    creditsMenu = null;
                }
                if (StateManager.previousState == GameState.PlayerSignIn)
                {
                    playerSignInMenu = null;
                }
                if (StateManager.previousState == GameState.HighScores)
                {
                    highScoresMenu = null;
                }
                if (StateManager.previousState == GameState.LevelCompleted)
                {
                    levelCompletedScreen = null;
                }
                if (StateManager.previousState == GameState.VolumeAdjustScreen)
                {
                    volumeMenu = null;
                }
                if (StateManager.previousState == GameState.ArcadeShipSelect)
                {
                    arcadeShipSelectScreen = null;
                }
                if (StateManager.previousState == GameState.PurchaseScreen)
                {
                    purchaseManager = null;
                }

                if (stateChanged)
                {
                     // Runs once per state change, after the unloading above, to add, replace or
                     // remove the component at index 1.
                     SelectLevel();
                     // Cleared here, so a ChangeState made later in this frame by a screen's
                     // Update is handled at the start of the next frame.
                     stateChanged = false;
                }
                
                
                
                
                StateManager.Update();
            }

            // controller stuff
            if (ControllerManager.KeyJustPressed(Keys.Delete))
                this.Exit();

            if (ControllerManager.KeyJustPressed(Keys.Escape))
                Config.debug = !Config.debug;

            ControllerManager.Update(gameTime);


            // Each case builds its screen if the field is null and then updates it. States with no
            // case here are driven only by components inside base.Update.
            switch (StateManager.currentState)
            {
                case GameState.PressStartScreen:
                    // On the frame this screen is created it is not updated, because the update
                    // sits in the else branch. The load screen and the equipment menu behave the
                    // same way, while the other cases update on the frame they create the screen.
                    if (pressStartScreen == null)
                    {
                        pressStartScreen = new PressStartScreen(Content);
                    }
                    else
                    {
                        pressStartScreen.Update(gameTime);
                    }

                    // M opens the map editor. The editor is added as a component, at index 1 when
                    // only the gamer services component is present. Changing to MapEditor stops
                    // SelectLevel from removing it.
                    if (ControllerManager.KeyJustPressed(Keys.M))
                    {
                        Components.Add(new LevelEditor.MapEditor(this));
                        StateManager.ChangeState(GameState.MapEditor);
                       
                    }
                    break;

                case GameState.LoadScreen:
                    if (loadSaveGameMenu == null)
                    {
                        loadSaveGameMenu = new LoadSavedGameMenu(this);
                    }
                    else
                    {
                        loadSaveGameMenu.Update(gameTime);
                    }
                    break;

                case GameState.MainMenu:
                    if (mainMenu == null)
                    {
                        mainMenu = new MainMenu(this);

                    }
                    mainMenu.Update(gameTime);

                    break;
                case GameState.CampaignMenu:
                    if (campaignMenu == null)
                    {
                        campaignMenu = new CampaignMenu(this);

                    }
                    campaignMenu.Update(gameTime);

                    break;

                case GameState.LevelSelect:
                    if (levelSelectMenu == null)
                        levelSelectMenu = new LevelSelectMenu(this);

                    levelSelectMenu.Update(gameTime);
                    break;

                case GameState.ButtonInfoScreen:
                    if (buttonInfoScreen == null)
                        buttonInfoScreen = new ButtonInfoScreen(this);

                    buttonInfoScreen.Update(gameTime);
                    break;

                case GameState.ArcadeShipSelect:
                    if (arcadeShipSelectScreen == null)
                        arcadeShipSelectScreen = new ArcadeShipSelect(this);

                    arcadeShipSelectScreen.Update(gameTime);
                    break;

                case GameState.MiniGameSelect:
                    if (miniGameMenu == null)
                        miniGameMenu = new MiniGameMenu(this);

                    miniGameMenu.Update(gameTime);
                    break;

                case GameState.WeaponPurchaseScreen:
                    if (equipmentMenu == null)
                    {
                        equipmentMenu = new EquipmentMenu(this);
                    }
                    else
                    {
                        equipmentMenu.Update(gameTime);
                    }
                    break;

                // GameOver shares levelCompletedScreen with LevelCompleted. Only leaving
                // LevelCompleted nulls it in the block above; leaving GameOver does not.
                case GameState.GameOver:
                    if (levelCompletedScreen == null)
                    {
                        levelCompletedScreen = new LevelCompleteScreen(this);
                    }

                    levelCompletedScreen.Update(gameTime);
                    break;



                case GameState.HighScores:
                    if (highScoresMenu == null)
                    {
                        highScoresMenu = new HighScoresMenu(this);
                    }
                    highScoresMenu.Update(gameTime);
                    break;

                case GameState.Credits:
                    if (creditsMenu == null)
                    {
                        creditsMenu = new CreditsMenu(this);
                    }
                    creditsMenu.Update(gameTime);
                    break;

                

                case GameState.PurchaseScreen:
                    if (purchaseManager == null)
                    {
                        purchaseManager = new PurchaseScreenManager(this, Content);
                    }
                    purchaseManager.Update(gameTime);
                    break;

                case GameState.TileSafeSetting:
                    if (tileSafeAdjustScreen == null)
                    {
                        tileSafeAdjustScreen = new TileSafeAdjustScreen(Content);
                    }
                    tileSafeAdjustScreen.Update(gameTime);
                    break;

                case GameState.Options:
                    if (optionsMenu == null)
                    {
                        optionsMenu = new OptionsMenu(this);
                    }
                    optionsMenu.Update(gameTime);
                    break;

                case GameState.VolumeAdjustScreen:
                    if (volumeMenu == null)
                    {
                        volumeMenu = new VolumeMenu(this);
                    }
                    volumeMenu.Update(gameTime);
                    break;

                case GameState.LevelCompleted:
                    if (levelCompletedScreen == null)
                    {
                        levelCompletedScreen = new LevelCompleteScreen(this);
                    }
                    levelCompletedScreen.Update(gameTime);
                    break;

                // TestLevel is built without the game, and no state change ever sets it back to
                // null.
                case GameState.TestingState:
                    if (testLevel == null)
                    {
                        testLevel = new TestLevel();
                    }
                    testLevel.Update(gameTime);
                    break;



            }
            

            


            // base.Update updates every enabled component. This includes the gamer services
            // component and whichever level manager or map editor SelectLevel or the M key added.
            base.Update(gameTime);
        }

        

        
        /// <summary>
        /// Renders the current screen into renderTarget, then draws that target scaled and centred
        /// on the back buffer, cleared black (gold while the fit is adjusted), which is how the
        /// screen fit setting takes effect.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // The border left around the scaled image takes this colour: gold on the screen fit
            // setting and black everywhere else.
            Color color = Color.Black;

            if (StateManager.currentState == GameState.TileSafeSetting)
            {
                color = Color.Gold;
            }
            else
            {
                color = Color.Black;
            }

            // The back buffer and the render target are each cleared with this colour. After the
            // target is released, the back buffer is cleared again before the scaled image is
            // drawn.
            GraphicsDevice.Clear(color);

            // All screen drawing from here to spriteBatch.End goes into renderTarget, not the back
            // buffer.
            graphics.GraphicsDevice.SetRenderTarget(renderTarget);
            GraphicsDevice.Clear(color);

            spriteBatch.Begin();

            

            // Screens are created here too when null, because Draw can run for a state before
            // Update has built its screen. This happens, for example, in the frame where a
            // screen's Update calls ChangeState.
            switch (StateManager.currentState)
            {

                case GameState.PressStartScreen:
                    if (pressStartScreen == null)
                    {
                        pressStartScreen = new PressStartScreen(Content);
                    }
                    pressStartScreen.Draw(spriteBatch, gameTime);
                    break;

                case GameState.LoadScreen:
                    if (loadSaveGameMenu == null)
                    {
                        loadSaveGameMenu = new LoadSavedGameMenu(this);
                    }
                    loadSaveGameMenu.Draw(spriteBatch, gameTime);
                    break;

                case GameState.MainMenu:
                    if (mainMenu == null)
                    {
                        mainMenu = new MainMenu(this);
                    }
                    mainMenu.Draw(spriteBatch, gameTime);
                    break;
                case GameState.CampaignMenu:
                    if (campaignMenu == null)
                    {
                        campaignMenu = new CampaignMenu(this);
                    }
                    campaignMenu.Draw(spriteBatch, gameTime);
                    break;
                case GameState.WeaponPurchaseScreen:
                    if (equipmentMenu == null)
                    {
                        equipmentMenu = new EquipmentMenu(this);
                    }
                    equipmentMenu.Draw(spriteBatch, gameTime);
                    break;
                case GameState.LevelSelect:
                    if (levelSelectMenu == null)
                    {
                        levelSelectMenu = new LevelSelectMenu(this);
                    }
                    levelSelectMenu.Draw(spriteBatch, gameTime);
                    break;

                case GameState.ButtonInfoScreen:
                    if (buttonInfoScreen == null)
                    {
                        buttonInfoScreen = new ButtonInfoScreen(this);
                    }
                    buttonInfoScreen.Draw(spriteBatch, gameTime);
                    break;

                case GameState.ArcadeShipSelect:
                    if (arcadeShipSelectScreen == null)
                    {
                        arcadeShipSelectScreen = new ArcadeShipSelect(this);
                    }
                    arcadeShipSelectScreen.Draw(spriteBatch, gameTime);
                    break;

                
                case GameState.MiniGameSelect:
                    if (miniGameMenu == null)
                    {
                        miniGameMenu = new MiniGameMenu(this);
                    }
                    miniGameMenu.Draw(spriteBatch, gameTime);
                    break;
                case GameState.HighScores:
                    if (highScoresMenu == null)
                    {
                        highScoresMenu = new HighScoresMenu(this);
                    }
                    highScoresMenu.Draw(spriteBatch, gameTime);
                    break;

                case GameState.Credits:
                    if (creditsMenu == null)
                    {
                        creditsMenu = new CreditsMenu(this);
                    }
                    creditsMenu.Draw(spriteBatch, gameTime);
                    break;

                case GameState.PurchaseScreen:
                    if (purchaseManager == null)
                    {
                        purchaseManager = new PurchaseScreenManager(this, Content);
                    }
                    purchaseManager.Draw(spriteBatch, gameTime);
                    break;

                case GameState.TileSafeSetting:
                    if (tileSafeAdjustScreen == null)
                    {
                        tileSafeAdjustScreen = new TileSafeAdjustScreen(Content);
                    }

                    tileSafeAdjustScreen.Draw(spriteBatch);
                    break;



                case GameState.Options:
                    if (optionsMenu == null)
                    {
                        optionsMenu = new OptionsMenu(this);
                    }
                    optionsMenu.Draw(spriteBatch, gameTime);
                    break;

                case GameState.VolumeAdjustScreen:
                    if (volumeMenu == null)
                    {
                        volumeMenu = new VolumeMenu(this);
                    }
                    volumeMenu.Draw(spriteBatch, gameTime);
                    break;

                // Game over reuses the level complete screen instance, as in Update.
                case GameState.LevelCompleted:
                case GameState.GameOver:
                    if (levelCompletedScreen == null)
                    {
                        levelCompletedScreen = new LevelCompleteScreen(this);
                    }
                    levelCompletedScreen.Draw(spriteBatch);
                    break;

                case GameState.TestingState:
                    if (testLevel == null)
                    {
                        testLevel = new TestLevel();
                    }
                    testLevel.Draw(spriteBatch);
                    break;

                // TitleScreen, like any state without a case, leaves the target holding only the
                // clear colour.
                case GameState.TitleScreen:
                    break;
            }
            

            spriteBatch.End();



            // Clamped to at least 900 even if the fit screen never ran, so the scale never falls
            // below 0.9. The fit screen itself keeps the value between 900 and 1000.
            if (XmlClasses.SaveLoadXML.saveData.tileSafe < 900)
                XmlClasses.SaveLoadXML.saveData.tileSafe = 900;

            // Example: a tileSafe of 950 gives a scale of 0.95, so the target is drawn at 1216 by
            // 684 from (32, 18), centred with 32 px borders left and right and 18 px top and
            // bottom.
            float scale = XmlClasses.SaveLoadXML.saveData.tileSafe / 1000f;


            // Releasing the target makes the back buffer the destination again, so the finished
            // frame can be drawn from the target texture.
            graphics.GraphicsDevice.SetRenderTarget(null);


            spriteBatch.Begin();

            graphics.GraphicsDevice.Clear(color);
            spriteBatch.Draw(renderTarget, new Rectangle((int)((1280 - 1280 * scale) / 2), (int)((720 - 720 * scale) / 2), (int)(1280 * scale), (int)(720 * scale)) , Color.White);

            spriteBatch.End();
            

            // base.Draw runs after the target is released. Any drawable components therefore draw
            // straight onto the back buffer, on top of the scaled image and without its scaling.
            base.Draw(gameTime);
        }

        /// <summary>
        /// Called from Update once per state change. Entering PlayingState creates a LevelManager
        /// for StateManager.currentLevel. If only the gamer services component is present it is
        /// simply added; otherwise the component at index 1 is removed first and a garbage
        /// collection is forced. Moving to any state other than MapEditor removes the component at
        /// index 1, if there is one.
        /// </summary>
        public void SelectLevel()
        {
            if (StateManager.currentState == GameState.PlayingState)
            {
                

                // A count below 2 means only the gamer services component added in the constructor
                // is present.
                if (this.Components.Count < 2)
                {
                    levelManager = new LevelManager(this, StateManager.currentLevel);
                    this.Components.Add(levelManager);
                }
                else
                {
                    // The component at index 1 (the map editor, when R plays its map) gives way to
                    // the level.
                    levelManager = new LevelManager(this, StateManager.currentLevel);
                    this.Components.RemoveAt(1);
                    this.Components.Add(levelManager);

                    GC.Collect();
                }
                
            }
            else
            {
                // The MapEditor exception keeps an editor added with the M key. Any other
                // component at index 1, such as a level manager, is removed when play ends.
                if (this.Components.Count > 1 && !(StateManager.currentState == GameState.MapEditor ) )
                {
                    this.Components.RemoveAt(1);
                }
            }
        }
    }
}
