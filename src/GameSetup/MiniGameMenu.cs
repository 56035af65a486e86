/*
 * A three-item minigame menu. Up and Down, from controller one's D-pad or the keyboard, move a
 * wrapping selection. A or Start from any controller on the first two items sets that game mode
 * and enters play. The Back item, or B or Back on any controller, returns to the previous state.
 * Draw dims the background, then draws each item over a thick black shadow, with the selected item
 * in a larger yellow font. Reset puts the selection back on the first item and clears the
 * load-screen flags.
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
    public class MiniGameMenu : StateManager
    {
        #region "Variables"

        /// <summary>
        /// This is an index into menuItems, kept in the range 0 to noOfItems - 1 by the wrapping in
        /// Update.
        /// </summary>
        int selectedItem;
        /// <summary>
        /// This must equal the length of menuItems, or the wrap would skip items or index past the
        /// end.
        /// </summary>
        int noOfItems = 3;
        string[] menuItems = { "Tank Mayhem", "Missle Maddness", "Back" };
        public static SpriteFont largeFont;
        Sprite bgSprite;
        Color nonSelectedColor = Color.Green;
        Color SelColor = Color.Yellow;
        bool showLoadScreen = false;
        bool showingLoadScreen = false;
        Game game;
        #endregion

        #region "Methods"

        public MiniGameMenu(Game _game)
            : base(_game)
        {
            game = _game;
            bgSprite = new Sprite(Allure.ContentLoader.mainMenuBG, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            // Keyboard input counts only on the press edge: the key is down now and was up in the
            // previous state. Holding the key moves one step only.
            if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
            {
                // Wraps from the top to the last item, so 0 becomes 2. Otherwise the selection
                // steps up by one, so 2 becomes 1.
                if (selectedItem == 0)
                    selectedItem = noOfItems - 1;
                else
                {
                    selectedItem--;
                    selectedItem %= noOfItems;
                }
            }

            if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
            {
                // Wraps from the last item to the first: 2 + 1 = 3, and 3 % 3 = 0.
                selectedItem++;
                selectedItem %= noOfItems;
            }


            // The selection is checked after it moves, so a move and a confirm in the same frame
            // act on the newly selected item.
            if (selectedItem == 0)
            {
                
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    // Sets the mode first and then switches to play.
                    StateManager.ChangeMode(Allure.GameMode.TankMayhem);
                    StateManager.ChangeState(GameState.PlayingState);
                }

            }
            else if (selectedItem == 1)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeMode(Allure.GameMode.MissleMadness);
                    StateManager.ChangeState(GameState.PlayingState);
                }

            }
            else if (selectedItem == 2)
            {
                // The Back item responds only to A, not to Start.
                if (ControllerManager.aJustPressedAny)
                    StateManager.PreviousState();
            }
            

            
            // This runs whatever item is selected. If A on the Back item and B happen in the same
            // frame, PreviousState is called twice.
            if(ControllerManager.bJustPressedAny || ControllerManager.backJustPressedAny)
            {
                StateManager.PreviousState();
            }

        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Tint = new Color(100, 100, 100, 100); // gray bg
            bgSprite.Draw(spriteBatch);

            // While this flag is set, only the loading image is drawn and the menu is skipped.
            // showingLoadScreen records that it was shown.
            if (showLoadScreen)
            {
                spriteBatch.Draw(ContentLoader.loadingScreen, Vector2.Zero, Color.White);
                showingLoadScreen = true;
                return;
            }

            // Item i is drawn at y = 260 + 125 * i, so Back sits at 510.
            Vector2 pos = new Vector2(300, 260);

            int spacing = 125;
            SelColor = Color.Yellow;
            nonSelectedColor = Color.Green;

            for (int i = 0; i < menuItems.Count(); i++)
            {
                // Ten black copies are offset diagonally from (1,1) to (10,10) behind the item.
                // The coloured text drawn afterwards at pos sits on top, giving a thick drop
                // shadow.
                for (int x = 0; x < 10; x++)
                {
                    if (i == selectedItem)
                        spriteBatch.DrawString(Fonts.kootenExtraLarge, menuItems[i],
                            new Vector2(pos.X + x + 1, pos.Y + spacing * i + 1 + x), Color.Black);
                    else
                        spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i],
                            new Vector2(pos.X + x + 1, pos.Y + spacing * i + 1 + x), Color.Black);


                }

                if (i == selectedItem)
                    spriteBatch.DrawString(Fonts.kootenExtraLarge, menuItems[i],
                        new Vector2(pos.X, pos.Y + spacing * i), SelColor);
                else
                    spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i],
                        new Vector2(pos.X, pos.Y + spacing * i), nonSelectedColor);
            }

        }

        /// <summary>
        /// Puts the selection back on the first item and clears both load-screen flags, so the menu
        /// draws normally on its next display.
        /// </summary>
        public void Reset()
        {
            selectedItem = 0;
            showingLoadScreen = false;
            showLoadScreen = false;
        }
        #endregion
    }
}
