/*
 * Credits screen: draws a dimmed background with three credit lines, and returns to the main menu
 * when bJustPressed1, aJustPressed1 or startJustPressed1 is set. Each line is drawn over a stacked
 * black shadow.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Allure;

namespace GameSetup
{
    public class CreditsMenu : StateManager
    {

        Color SelColor = Color.Yellow;

        public static SpriteFont largeFont;

        Sprite bgSprite;

        Game game;

        string[] menuItems = new string[] { "Programming, GamePlay and Artwork:  Alex Marlow", "Music and SXF:  Night Harbor Audio", 
                                                  "Level Design and Layout:  Robin Kestrel"};

        



        public CreditsMenu(Game _game)
            : base(_game)
        {
            game = _game;

            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            // Any of the three buttons leaves the screen; there is no selection to move.
            if(ControllerManager.bJustPressed1 || ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
            {
                StateManager.ChangeState(GameState.MainMenu);
            }

        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // A tint of 100, 100, 100, 100 darkens and partly fades the background behind the
            // text.
            bgSprite.Tint = new Color(100, 100, 100, 100);
            bgSprite.Draw(spriteBatch);

            Vector2 textLocation = new Vector2(100, 250);

            int YPadding = 75;

            int extraGap = 75;

            SelColor = Color.Yellow;

            
            for (int i = 0; i < menuItems.Count(); i++)
            {

                if (i < 2)
                {
                    extraGap = 0;
                }
                else
                {
                    extraGap = 75;
                }

                // Ten black copies, each shifted one more pixel right and down, form a solid
                // 10-pixel drop shadow under the yellow text drawn next.
                for(int k=0;k<10;k++)
                {
                spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i],
                    new Vector2(textLocation.X + k + 1, textLocation.Y + k + 1 + (YPadding * i) + extraGap), Color.Black);

                }


                spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i],
                    new Vector2(textLocation.X, textLocation.Y + (YPadding * i) + extraGap), SelColor);

            }



        }
    }
}
