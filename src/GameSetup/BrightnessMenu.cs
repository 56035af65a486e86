/*
 * Lets player one raise or lower the global brightness setting in steps of one, and returns to the
 * options screen on A. Update reads pad and keyboard edges from ControllerManager, changes
 * Config.brightness and plays a sound for each change. Draw shows the dimmed background and an
 * instruction line. No bound is applied to the value here.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Allure;

#endregion

namespace GameSetup
{
    /// <summary>
    /// Screen that lets the player adjust the brightness of the game.
    /// </summary>
    public class BrightnessMenu : StateManager
    {
        #region Fields

        int selectedItem = 0;
        public static SpriteFont largeFont;
        Sprite bgSprite;
        Game game;


        int noOfItems;
        Color nonSelectedColor = Color.Green;
        Color SelColor = Color.Yellow;

        string[] menuItems = 
        {
            "Brightness"
        };

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
		public BrightnessMenu(Game _game)
            : base(_game)
        {
            noOfItems = menuItems.Count();
            game = _game;
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
            // Every Draw replaces this half-alpha tint with a grey one, so it only applies before
            // the first draw.
            bgSprite.Tint = ColorHelper.HalfAlpha; 
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Responds to user input, adjusting the brightness or
        /// returning to the options screen.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Left/Right and Up/Down each move the value by one, with different sounds, so
            // pressing Left and Up in the same frame leaves the value unchanged.
            if (ControllerManager.LeftJustPressed(ControllerManager.playerOne))
            {
                Config.brightness--;
                AudioContent.ricochet5.Play();
            }

            if (ControllerManager.RightJustPressed(ControllerManager.playerOne))
            {
                Config.brightness++;
                AudioContent.ricochet5.Play();
            }

            // && binds tighter than ||, so this fires on a pad Up edge or on a keyboard Up edge,
            // meaning the key is down now and was up in the previous state.
            if (ControllerManager.UpJustPressed(ControllerManager.playerOne) || ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up))
            {
                Config.brightness++; 
                AudioContent.explosion1.Play();
            }

            if (ControllerManager.DownJustPressed(ControllerManager.playerOne) || ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down))
            {
                Config.brightness--; 
                AudioContent.explosion1.Play();
            }
            else if (selectedItem == 2)
            {
                if (ControllerManager.ButtonJustPressedAny(Buttons.A) || ControllerManager.ButtonJustPressedAny(Buttons.Start) || ControllerManager.KeyJustPressed(Keys.Enter))
                {
                    AudioContent.laser1.Play();
                    StateManager.ChangeState(GameState.Options);
                }
            }

            // A on any pad returns to the options screen, whatever selectedItem holds.
            if (ControllerManager.ButtonJustPressedAny(Buttons.A))
            {
                AudioContent.laser1.Play();
                StateManager.ChangeState(GameState.Options);
            }

        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // Draw Background
            bgSprite.Tint = new Color(124,124,124);
            // The grey tint set just above dims the background to about half brightness on every
            // frame.
            bgSprite.Draw(spriteBatch);

            Vector2 startPosition = new Vector2(350,250);
            SelColor = Color.Yellow;
            nonSelectedColor = Color.Green;

            for (int i = 0; i < menuItems.Count(); i++)
            {
            }

            // The instruction line is the only text drawn, at a fixed (400, 100) in green.
            spriteBatch.DrawString(Fonts.kootenLarge, "Press Left Or Right To Adjust Brightness", new Vector2(400, 100), Color.Green);
        }

        /// <summary>
        /// Returns selectedItem to 0 for the next visit.
        /// </summary>
        public void Reset()
        {
            selectedItem = 0;
        }

        #endregion
    }
}
