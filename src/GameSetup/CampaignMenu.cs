/*
 * Runs the campaign menu screen. Update moves a wrapping selection through three entries with
 * keyboard or pad input, and confirming with A or Start switches the game state to the shop,
 * mission select or main menu. Draw renders the dimmed background, the entries with the selected
 * one highlighted, and a description of the current entry. Reset returns the selection to the
 * first entry.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Allure;

namespace GameSetup
{
    public class CampaignMenu : StateManager
    {
        /// <summary>
        /// Index into menuItems and into the descriptions in Draw, kept between 0 and noOfItems -
        /// 1.
        /// </summary>
        int selectedItem;

        Color nonSelectedColor = Color.Green;
        Color SelColor = Color.Yellow;
       
        string[] menuItems = new string[]{"Shop and Equip", "Mission Select", "Back"};

        string[] difficulties = new string[]{"EASY", "MEDIUM", "HARD", "INSANE"};

        int noOfItems;

        Game game;

        Sprite bgSprite;

        /// <summary>
        /// While this is true, up and down navigation is skipped, but confirming and going back
        /// still work.
        /// </summary>
        bool sureContinue = false;
        public CampaignMenu(Game game)
            : base(game)
        {


            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
            this.game = game;
            // Count() here is 3, and the wrap-around in Update depends on it.
            noOfItems = menuItems.Count();
        }

        public void Update(GameTime gameTime)
        {
            if (!sureContinue)
            {
                // && binds tighter than ||, so this fires on the pad flag, or on an Up key that is
                // down now and was up last frame.
                if (ControllerManager.upJustPressed1 || ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up))
                {
                    // Up from the first entry wraps to the last, so 0 goes to 2; otherwise the
                    // index drops by one.
                    if (selectedItem == 0)
                        selectedItem = noOfItems - 1;
                    else
                        selectedItem = (--selectedItem) % noOfItems;
                    AudioContent.ricochet5.Play();
                }
                if (ControllerManager.downJustPressed1 || ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down))
                {
                    // Down wraps forward: from 2, 3 % 3 gives 0.
                    selectedItem = (++selectedItem) % noOfItems;
                    AudioContent.ricochet5.Play();
                }
            }
            if (selectedItem == 0)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {

                    StateManager.ChangeState(GameState.WeaponPurchaseScreen);

                }
            }

            if (selectedItem == 1)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeState(GameState.LevelSelect);

                }
            }


            if (selectedItem == 2)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeState(GameState.MainMenu);


                }
            }
            // B on the keyboard, or B or Back on player one's pad, returns to the main menu
            // whatever is selected.
            if (ControllerManager.KeyJustPressed(Keys.B) ||
                              ControllerManager.ButtonJustPressed((int)ControllerManager.playerOne, Buttons.B) ||
                              ControllerManager.ButtonJustPressed((int)ControllerManager.playerOne, Buttons.Back))
            {
                StateManager.ChangeState(GameState.MainMenu);
            }
        }

       


        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {

            Vector2 pos2 = new Vector2(550, 280);
            Vector2 pos = new Vector2(100, 280);
            // Entries stack 65 pixels apart from y 280, so the third entry sits at y 410.
            int step = 65;

            // The tint is reapplied each frame, drawing the background at grey 100 with alpha 100.
            bgSprite.Tint = new Color(100, 100, 100, 100);
            bgSprite.Draw(spriteBatch);
            for (int i = 0; i < menuItems.Count(); i++)
                 spriteBatch.DrawString(Fonts.kootenExtraLarge, menuItems[i], new Vector2(pos.X, pos.Y + step * i), i == selectedItem ? SelColor : nonSelectedColor);

            // Indexed by selectedItem, so this array needs one entry per menu item, in the same
            // order.
            string[] descriptions = new string[]{
            
            "Purchase Equipment \nor Equip Items",
           "Go to Mission Select \nto Start Game",
            "Return to \nMain Menu"
            
            };

            spriteBatch.DrawString(Fonts.kootenLarge, descriptions[selectedItem], new Vector2(pos2.X, pos2.Y), Color.Yellow);

        }

        public void Reset()
        {
            // Only the selection is reset.
            selectedItem = 0;
        }

    }
}
