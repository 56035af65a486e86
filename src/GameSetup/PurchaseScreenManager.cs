/*
 * Runs the trial-mode purchase screen: it draws a dimmed splash image with a prompt and lets any
 * of four controllers open the marketplace with Y. Update first leaves the screen on B or Back, or
 * as soon as Guide.IsTrialMode reports the full game, and then scans controllers 0 to 3 for a Y
 * press. A signed-in profile goes to the marketplace if it may buy content; otherwise a warning
 * flag is set for Draw to show. A missing profile gets the sign-in guide, and any exception is
 * answered with a sign-in prompt and a popup naming the controller.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Linq;
using System;
using Allure;

#endregion

namespace GameSetup
{
    /// <summary>
    /// Screen that lets a player of the trial version
    /// buy the game from the marketplace.
    /// </summary>
    public class PurchaseScreenManager
    {
        #region Fields

        string BackGroundString;

        Sprite backGroundSprite;
        Sprite purchaseScreenSprite;

        GamerServicesComponent gamerComponent;

        bool showPlayerNotPrivilege;

        bool isPrivileged;
        bool isPrivileged2;
        bool playerOneConnected;
        bool playerTwoConnected;

        bool showPlayerNotConnectedToLive;

        bool drawPressBOrBackToExit;

        bool trialOver;

        int currentUser;

        public SpriteFont largeFont;

        Game mpGame;

        #endregion

        #region Initialization

        public PurchaseScreenManager(Game game, ContentManager content)
        {
            backGroundSprite = new Sprite(content.Load<Texture2D>("MainMenu//SplashScreen"), Vector2.Zero);
            largeFont = Fonts.kootenExtraLarge;

            mpGame = game;
        }

        #endregion

        #region Update and Draw

        public void Update(GameTime gameTime)
        {
            if (ControllerManager.ButtonJustPressedAny(Buttons.B) || ControllerManager.ButtonJustPressedAny(Buttons.Back))
            {
                StateManager.PreviousState();
            }

            // This check runs every frame, so once the game is unlocked the screen keeps asking to
            // return to the previous state.
            if (!Guide.IsTrialMode)
            {
                StateManager.PreviousState();
            }

            for (int i = 0; i < 4; i++)
            {

                if (ControllerManager.ButtonJustPressed(i, Buttons.Y))
                {
                    currentUser = i;
                    if (Guide.IsTrialMode)
                    {
                        showPlayerNotConnectedToLive = false;

                        try
                        {
                            // The loop index i serves both as the SignedInGamers index and as the
                            // PlayerIndex passed to the marketplace.
                            if (Gamer.SignedInGamers[i] != null)
                            {
                                // The marketplace opens only when the Guide is not already
                                // showing; otherwise the press does nothing.
                                if (!Guide.IsVisible)
                                {
                                    if (Gamer.SignedInGamers[i].Privileges.AllowPurchaseContent)
                                    {
                                        Guide.ShowMarketplace((PlayerIndex)i);
                                    }
                                    else
                                    {
                                        // The flag is cleared only by the B/Back branch below,
                                        // which needs Y and B/Back in the same frame.
                                        showPlayerNotPrivilege = true;
                                    }
                                }
                            }
                            else
                            {
                                // Guide.ShowSignIn takes the number of panes first, so the
                                // controller index doubles as the pane count, and true limits the
                                // choice to online profiles.
                                Guide.ShowSignIn(i, true);
                            }

                            // These B/Back checks are reached only in a frame where Y was also
                            // just pressed on controller i.
                            if (!trialOver)
                            {
                                if (ControllerManager.ButtonJustPressedAny(Buttons.B) || ControllerManager.ButtonJustPressedAny(Buttons.Back))
                                {
                                    showPlayerNotPrivilege = false;
                                    StateManager.PreviousState();
                                }
                            }
                            else
                            {
                                if (ControllerManager.ButtonJustPressedAny(Buttons.B) || ControllerManager.ButtonJustPressedAny(Buttons.Back))
                                {
                                    mpGame.Exit();
                                }
                            }
                        }
                        catch (Exception)
                        {
                            if (!Guide.IsVisible)
                            {
                                // Shows one sign-in pane that also accepts local profiles.
                                Guide.ShowSignIn(1, false);
                            }
                            PopupMessageWindow pm = new PopupMessageWindow("User Not Signed in on Controller: " + i.ToString());
                        }
                    }
                }
            }
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // The tint (100, 100, 100, 100) draws the splash image darker and partly transparent.
            backGroundSprite.Tint = new Color(100, 100, 100, 100);
            backGroundSprite.Draw(spriteBatch);
            // The prompt is drawn every frame, and each warning below is drawn at the same (100,
            // 300) spot.
            spriteBatch.DrawString(largeFont, "Press Y To purchase game from marketplace", new Vector2(100, 640), Color.WhiteSmoke);

            if (showPlayerNotPrivilege)
            {
                spriteBatch.DrawStringWithShadow(largeFont, "The profile does not have privileges \nto purchase marketplace content", new Vector2(100, 300), Color.White);
            }
            if (showPlayerNotConnectedToLive)
            {
                spriteBatch.DrawStringWithShadow(largeFont, "The profile is not connect to Xbox Live", new Vector2(100, 300), Color.White);
            }
        }

        #endregion
    }
}
