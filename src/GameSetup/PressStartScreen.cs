/*
 * A splash screen that waits for a controller and a Start press, then loads the player. Update
 * counts elapsed seconds and, after 0.2 s, keeps calling ControllerManager.MainControllerSetup
 * until a first player is available. Start on that pad or Enter then begins continuing: if no
 * gamer is signed in, the sign-in guide is shown; the full game loads saved data, while a trial
 * creates default data and goes straight to the tile-safe setting. On each frame while the Guide
 * is hidden, SaveLoadXML.loadResult decides the next state. The constructor clears
 * playerOneAvailable and sets loadResult to a value that matches neither branch.
 */
using Allure;
using Allure.XmlClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;


namespace GameSetup
{
    public class PressStartScreen
    {
        private Sprite overlaySprite, underlayerSprite;

        public SpriteFont largeFont;
        Vector2 position = new Vector2(0,0);
        Vector2 scale = new Vector2(1,1);
        Vector2 scaleModifier = new Vector2(1,1);
        Vector2 positionModifier = new Vector2(253,101);

        ButtonSprite startButton;

        bool tryingToContinue = false;
        /// <summary>
        /// Elapsed seconds since construction; it is only compared against the 0.2 s
        /// controller-setup delay.
        /// </summary>
        double timer = 0;
        public PressStartScreen(ContentManager Content)
        {
            overlaySprite = new Sprite(Content.Load<Texture2D>("MainMenu//SplashScreen"), position);
            largeFont = Fonts.kootenExtraLarge;
            
            startButton = new ButtonSprite(Buttons.Start, new Vector2(900, 680), Vector2.One);
            
            ControllerManager.playerOneAvailable = false;
            SaveLoadXML.loadResult = "Other";
        }

        public void Update(GameTime gameTime)
        {
            // Milliseconds divided by 1000 gives seconds; at about 16.7 ms per frame, 0.2 s passes
            // after roughly 12 frames.
            timer += gameTime.ElapsedGameTime.TotalMilliseconds/1000;

            if (!ControllerManager.playerOneAvailable && timer > 0.2)
            {
                ControllerManager.MainControllerSetup(gameTime);
            }

            if (tryingToContinue == false)
            {
                if (ControllerManager.playerOneAvailable && (ControllerManager.ButtonJustPressed((int)ControllerManager.playerOne, Buttons.Start) || ControllerManager.KeyJustPressed(Keys.Enter)))
                {
                    // Set first so that later frames go to the else branch and do not start a
                    // second load.
                    tryingToContinue = true;

                    AudioContent.ricochet5.Play();

                    if (Gamer.SignedInGamers[ControllerManager.playerOne] == null)
                    {
                        Guide.ShowSignIn(1, false);
                    }

                    if (!Guide.IsTrialMode)
                    {
                        SaveLoadXML.LoadPlayerDataXbox(ControllerManager.playerOne);
                    }
                    else
                    {
                        SaveLoadXML.CreateAndLoadDefaultDataFile(ControllerManager.playerOne);
                        Player.Load();
                        Player.SpawnPlayer(ControllerManager.playerOne);
                        StateManager.ChangeState(GameState.TileSafeSetting);
                    }

                }
            }
            else
            {
                // While continuing, the attempt is dropped if no gamer is signed in or player one
                // is available; otherwise the load screen follows once SaveLoadXML reports the
                // settings as loaded.
                if (Gamer.SignedInGamers.Count < 1 || ControllerManager.playerOneAvailable == true)
                    tryingToContinue = false;
                else
                    if (SaveLoadXML.settingsLoadedXBox == true)
                    StateManager.ChangeState(GameState.LoadScreen);
            }
            // Load results are acted on only once the Guide is closed.
            if (!Guide.IsVisible)
            {
                if (SaveLoadXML.loadResult == "Fail")
                {
                    // A tileSafe of 0 is replaced with 950 before the tile-safe setting screen
                    // opens.
                    if (SaveLoadXML.saveData.tileSafe == 0)
                    {
                        SaveLoadXML.saveData.tileSafe = 950;
                    }
                    Player.Load();
                    Player.SpawnPlayer(ControllerManager.playerOne);
                    StateManager.ChangeState(GameState.TileSafeSetting);
                }
                else if (SaveLoadXML.loadResult == "Pass")
                {
                    LoadPlayer();
                    StateManager.ChangeState(GameState.MainMenu);
                }
            }
        }

        /// <summary>
        /// Makes the same two calls as the "Fail" branch, which then goes to the tile-safe setting
        /// instead of the main menu.
        /// </summary>
        private static void LoadPlayer()
        {
            Player.Load();
            Player.SpawnPlayer(ControllerManager.playerOne);
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            overlaySprite.Draw(spriteBatch);
            // Draw overrides the constructor's position of (900, 680) on every frame.
            startButton.Position = new Vector2(1150, 420);

            startButton.Draw(spriteBatch);
            spriteBatch.DrawString(Fonts.kootenExtraLarge, "Press Start", new Vector2(520, 600), Color.Red);
        }
    }
}
