/*
 * Runs an options menu with three entries, moving a highlighted selection with the up and down
 * keys or controller and switching game state when an entry is confirmed. Update reads the shared
 * ControllerManager input each frame, wraps the selection index and calls
 * StateManager.ChangeState. Draw renders a dimmed background and then either a loading image or
 * the menu text with a drop shadow. Reset puts the selection back on the first entry and clears
 * both loading flags.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameSetup;
using Allure;
using System.Xml.Serialization;

namespace GameSetup
{
    public class OptionsMenu : StateManager
    {

        /// <summary>
        /// Index into menuItems; Update keeps it in 0..2, and the confirm checks map 0, 1 and 2 to
        /// screen adjust, volume and main menu.
        /// </summary>
        int selectedItem = 0;
        string[] menuItems = { "Screen Adjust", "Volume", "Back" };
        Color nonSelectedColor = Color.Green;
        Color SelColor = Color.Yellow;

        public static SpriteFont largeFont;

        Sprite bgSprite;

        Game game;

        /// <summary>
        /// When set, Draw shows the loading image instead of the menu and sets showingLoadScreen;
        /// only Reset clears these flags.
        /// </summary>
        bool showLoadScreen = false;
        bool showingLoadScreen = false;
        
        public OptionsMenu(Game _game)
            : base(_game)
        {
            game = _game;

            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            // Up from the first entry wraps to the last; otherwise the index is just decremented,
            // because it stays non-negative and the modulo changes nothing. Either way a sound
            // plays.
            if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
            {
                if (selectedItem == 0)
                    selectedItem = menuItems.Count() - 1;
                else
                    selectedItem = (--selectedItem) % menuItems.Count();
                AudioContent.ricochet5.Play();
            }

            if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
            {
                // Down wraps through the modulo, so from entry 2 the next index is (2 + 1) % 3 =
                // 0.
                selectedItem = (++selectedItem) % (menuItems.Count());
                AudioContent.ricochet5.Play();
            }
            // The confirm checks run after the moves, so an up or down press together with A in
            // the same frame acts on the newly selected entry.
            if (selectedItem == 0)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeState(GameState.TileSafeSetting);
                }
            }
            if (selectedItem == 1)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeState(GameState.VolumeAdjustScreen);
                }
            }
            if (selectedItem == 2)
            {
                if (ControllerManager.aJustPressedAny ||
                    ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeState(GameState.MainMenu);

                }
            }
            // B or Back returns to the main menu whatever entry is selected.
            if (ControllerManager.bJustPressedAny || ControllerManager.backJustPressedAny)
            {
                StateManager.ChangeState(GameState.MainMenu);
            }
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // The tint is set on every draw, dimming the background to a translucent gray.
            bgSprite.Tint = new Color(100, 100, 100, 100);
            bgSprite.Draw(spriteBatch);

            if (showLoadScreen)
            {
                spriteBatch.Draw(ContentLoader.loadingScreen, Vector2.Zero, Color.White);
                showingLoadScreen = true;
            }

            else
            {
                Vector2 menuPos = new Vector2(350, 250);
                int menuOffset = 100;
                SelColor = Color.Yellow;
                nonSelectedColor = Color.Green;

                // Each entry is drawn eleven times: ten black copies shifted down-right by 1 to 10
                // pixels form a thick shadow, and the coloured text goes on top. For entry 1 the
                // top text sits at (350, 350) and the shadows run from (351, 351) to (360, 360).
                for (int i = 0; i < menuItems.Count(); i++)
                {
                    for (int l = 0; l < 10; l++)
                    {
                        if (i == selectedItem)
                            spriteBatch.DrawString(Fonts.kootenExtraLarge, menuItems[i], new Vector2(menuPos.X + l + 1, menuPos.Y + (menuOffset * i) + 1 + l), Color.Black);
                        else
                            spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i], new Vector2(menuPos.X + l + 1, menuPos.Y + (menuOffset * i) + 1 + l), Color.Black);
                    }

                    // The selected entry uses the extra-large font in yellow; the others use the
                    // large font in green.
                    if (i == selectedItem)
                        spriteBatch.DrawString(Fonts.kootenExtraLarge, menuItems[i], new Vector2(menuPos.X, menuPos.Y + (menuOffset * i)), SelColor);
                    else
                        spriteBatch.DrawString(Fonts.kootenLarge, menuItems[i], new Vector2(menuPos.X, menuPos.Y + (menuOffset * i)), nonSelectedColor);
                }
            }
        }

        /// <summary>
        /// Returns the menu to its starting state, so the next visit begins on the first entry with
        /// the menu shown instead of the loading image.
        /// </summary>
        public void Reset()
        {
            selectedItem = 0;
            showingLoadScreen = false;
            showLoadScreen = false;
        }
    }
}
