/*
 * Shows a fixed list of four control tips over the main menu background and waits for player one.
 * Update reads just-pressed flags from ControllerManager: A or Start moves to the playing state,
 * and B returns to the previous state. Draw lays the tips out in a column starting at (100, 300).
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
    /// Screen that shows how to play before the arcade game starts.
    /// </summary>
    public class ArcadeInfoMenu : StateManager
    {
        #region Fields

        public static SpriteFont largeFont;
        Sprite bgSprite;
        Game game;
        Color SelColor = Color.Yellow;
        
        string[] menuItems = 
        {
            "Grab powerups dropped by enemies to upgrade your weapons",
            "Press Y to switch weapons",
            "Left Trigger activates your shield",
            "Press B to use Bombs"
        };

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
		public ArcadeInfoMenu(Game _game)
            : base(_game)
        {
            game = _game;
            
            // Uses the shared main menu background texture at the top-left corner, with the
            // sprite's default scale of one and white tint.
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Responds to user input, starting the game or going back.
        /// </summary>
        public void Update(GameTime gameTime)
        {

            // The two checks are independent, so a frame with both A and B just pressed calls
            // ChangeState twice.
            if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
            {
                StateManager.ChangeState(GameState.PlayingState);
            }

            if (ControllerManager.bJustPressed1)
            {
                StateManager.ChangeState(StateManager.previousState);
            }
        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // Draw Background
            bgSprite.Draw(spriteBatch);

            Vector2 startPosition = new Vector2(100, 300);
            int verticalSpacing = 75;
            int verticalSpace = 75;
            // Every tip uses the same colour, which is set again on each draw.
            SelColor = Color.Yellow;
            // Draw Menu
            for (int i = 0; i < menuItems.Count(); i++)
            {
                // Inside the loop i is always below the count, so verticalSpace stays 0 and the
                // four lines sit at y 300, 375, 450 and 525.
                if (i < menuItems.Count())
                {
                    verticalSpace = 0;
                }
                else
                {
                    verticalSpace = 75;
                }

                spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i], new Vector2(startPosition.X, startPosition.Y + (verticalSpacing * i) + verticalSpace), SelColor);
            }
        }

        #endregion
    }
}
