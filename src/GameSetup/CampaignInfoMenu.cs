/*
 * Shows four fixed instruction lines over a dimmed background. In Update, A or Start on controller
 * one moves to the playing state, and B returns to the state recorded as previous. Nothing here is
 * selectable. The owner is expected to call Update and Draw each frame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Allure;

namespace GameSetup
{
    public class CampaignInfoMenu : StateManager
    {
        #region "Variables"

        string[] menuItems = {"Visit the shop so select a ship and purchase weapons",
        "Gather money to by upgrades from the shop",
        "Press Left Trigger to use your equipped shield",
        "Press B to use Bombs"
        };
        public static SpriteFont largeFont;
        Sprite bgSprite;
        Color SelColor = Color.Yellow;
        Game game;
        #endregion

        #region "Methods"

        public CampaignInfoMenu(Game _game)
            : base(_game)
        {
            game = _game;
            bgSprite = new Sprite(Allure.ContentLoader.mainMenuBG, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
            {
                StateManager.ChangeState(GameState.PlayingState);
            }

            // This check runs after the A/Start check, so if both are pressed in one frame, this
            // ChangeState is the last call made.
            if (ControllerManager.bJustPressed1)
            {
                StateManager.ChangeState(StateManager.previousState);
            } 
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // The tint is reapplied on every draw, which darkens the menu background image.
            bgSprite.Tint = new Color(100, 100, 100, 100); // gray bg
            bgSprite.Draw(spriteBatch);

            Vector2 pos = new Vector2(100, 200);

            int spacing = 75;
            int padding = 75;
            SelColor = Color.Yellow;

            for (int i = 0; i < menuItems.Count(); i++)
            {
                // padding is set to 0 before each line, so the starting value of 75 has no effect.
                // Each line sits at y = 200 + 75 * i, so the fourth line lands at 425.
                padding = 0;
                    spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i],
                        new Vector2(pos.X, pos.Y + spacing * i + padding), SelColor);
            }

        }
        #endregion
    }
}
