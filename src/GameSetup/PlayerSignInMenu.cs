/*
 * A six-item mode menu run once per frame, shaped like the main menu but with no selection sound.
 * Update moves the selection with up and down on the first controller or the arrow keys, wrapping
 * at both ends. A or Start on any pad then opens Campaign with the campaign menu, Arcade with
 * level select, the mini-game list, options or credits, or exits the game. In trial mode Y on the
 * first controller opens the purchase screen. Draw gives each label its own ten-copy black shadow,
 * and in trial mode adds a red banner. Reset returns to the first item.
 */
using System;
using System.Linq;
using Allure;
using Allure.XmlClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
namespace GameSetup
{
    public class PlayerSignInMenu : StateManager
    {

        int selectedItem = 0;
        /// <summary>
        /// Drives the wrap-around in Update and must equal the length of menuItems (6); if the two
        /// differ, the selection can land on an index with no label or skip one.
        /// </summary>
        private int noOfItems = 6;
        private string[] menuItems = { "Campaign","Arcade","MiniGames","Options", "Credits", "Exit Game" };
        public static SpriteFont largeFont;
        private Sprite bgSprite;
        private Color nonSelectedColor = Color.Green;
        private Color SelColor = Color.Yellow;
        private Game game;

        public PlayerSignInMenu(Game _game)
            : base(_game)
        {
            game = _game;
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            
                //Player chooses item with keyboard or controller keys
                if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                {
                    // Up from the first item wraps to the last; otherwise the decremented index is
                    // already in range and the modulo leaves it as is.
                    if (selectedItem == 0)
                        selectedItem = noOfItems - 1;
                    else
                        selectedItem = (--selectedItem) % noOfItems;
                }
                if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                {
                    // From the last item, ++ gives 6 and 6 % 6 wraps to 0.
                    selectedItem = (++selectedItem) % noOfItems;
                }

                // The selection is tested after the move, so A pressed in the same frame as up or
                // down acts on the new item.
                if (selectedItem == 0) // Campaign Mode
                {
                    if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                    {
                        // Only Campaign and Arcade set a GameMode before changing state; the other
                        // items change state only and leave the current mode as it was.
                        StateManager.ChangeMode(GameMode.Campaign);
                        StateManager.ChangeState(GameState.CampaignMenu);
                    }
                }

                if (selectedItem == 1) // Arcade Mode
                {
                    if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                    {
                        StateManager.ChangeMode(GameMode.Arcade);
                        StateManager.ChangeState(GameState.LevelSelect);
                    }
                }

                if (selectedItem == 2) // Mini 
                {
                    if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                    {
                        StateManager.ChangeState(GameState.MiniGameSelect);
                    }
                }

                if (selectedItem == 3)
                {
                    if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                    {
                        StateManager.ChangeState(GameState.Options);
                    }
                }
                if (selectedItem == 4)
                {
                    if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                    {
                        StateManager.ChangeState(GameState.Credits);
                    }
                }
                if (selectedItem == 5)
                {
                    if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                    {
                        game.Exit();
                    }
                }
                if (Guide.IsTrialMode)
                {
                    // Only the first controller's Y counts here, unlike the any-pad checks used
                    // for A and Start.
                    if (ControllerManager.yJustPressed1)
                    {
                        StateManager.ChangeState(GameState.PurchaseScreen);
                    }
                }
        }


        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Tint = new Color(100,100,100,100);
            bgSprite.Draw(spriteBatch);
            // The labels start at x 500; unselected ones reset Y to 200 and the selected one
            // subtracts 10, so it draws at 190 + 75i.
            Vector2 position = new Vector2(500, 200);
            int labelSpacing = 75;
            SelColor = Color.Yellow;
            nonSelectedColor = Color.Green;
            for (int i = 0; i < menuItems.Count(); i++)
            {
                if (i == selectedItem)
                {
                    position.Y = position.Y -10;
                }
                else
                    position.Y = 200;

                // The ten black copies, offset 1 to 10 pixels, are drawn before the coloured label
                // so the label sits on top of its shadow.
                for (int k = 0; k < 10; k++)
                    spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(position.X + k + 1, position.Y+ (labelSpacing * i) + 1 + k), Color.Black);

                spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(position.X, position.Y+ (labelSpacing * i)), (i == selectedItem) ? SelColor : nonSelectedColor);
            }

            if (Guide.IsTrialMode)
            {
                Vector2 position2 = new Vector2(250, 660);
                SpriteFont bodyFont = Fonts.kooten;

                for (int k = 0; k < 10; k++)
                    spriteBatch.DrawString(bodyFont, "Trial Game, Press Y to Purchase Full Game", new Vector2(position2.X + k + 1, position2.Y + k + 1), Color.Black);
                spriteBatch.DrawString(bodyFont, "Trial Game, Press Y to Purchase Full Game", position2, Color.Red);
            }
        }

        public void Reset()
        {
            // Puts the cursor back on Campaign.
            selectedItem = 0;
        }
    }
}
