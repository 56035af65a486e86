/*
 * Volume options screen with three rows: music volume, sound volume and Back. Left and right on
 * player one's pad change the volume of the selected row through Audio; up and down move the
 * selection with wrap-around. Draw reads the current volumes from Audio every frame, so the shown
 * values follow any change at once. Start on any row, or A, Start or Enter on Back, returns to the
 * Options state.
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
    public class VolumeMenu : StateManager
    {
        /// <summary>
        /// 0 is music, 1 is sound effects, 2 is Back.
        /// </summary>
        int selectedItem;


        

        Color nonSelectedColor = Color.Green;
        Color SelColor = Color.Yellow;

        string[] menuItems = new string[]{"Music Volume", "Sound Volume","Back"};
        /// <summary>
        /// Text shown after each label; Draw rewrites the first two every frame, and Back's stays
        /// empty.
        /// </summary>
        string[] menuValues = new string[] { "", "", "" };
        
        public static SpriteFont largeFont;

        Sprite bgSprite;

        Game game;

        int noOfItems;

        bool showLoadScreen;
        bool showingLoadScreen;

        public VolumeMenu(Game _game)
            : base(_game)
        {
            // Taken from menuItems so the wrap-around follows the number of rows.
            noOfItems = menuItems.Count();

            game = _game;

            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
            bgSprite.Tint = ColorHelper.HalfAlpha;
        }

        public void Update(GameTime gameTime)
        {
            // Left and right act only on rows 0 and 1; on Back they do nothing.
            if (ControllerManager.LeftJustPressed(ControllerManager.playerOne))
            {
                
                if (selectedItem == 0)
                {
                    Audio.AdjustMusicVolume("Down");
                }
                if (selectedItem == 1)
                {
                    Audio.AdjustEffectsVolume("Down");
                }
            }


            if (ControllerManager.RightJustPressed(ControllerManager.playerOne))
            {

                if (selectedItem == 0)
                {
                    Audio.AdjustMusicVolume("Up");
                }
                if (selectedItem == 1)
                {
                    Audio.AdjustEffectsVolume("Up");
                }
                
            }

            if (ControllerManager.UpJustPressed(ControllerManager.playerOne) || (ControllerManager.keyState.IsKeyDown(Keys.Up) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
            {
                
                // 0 wraps to the last row, 2; otherwise the selection moves one row up.
                selectedItem = selectedItem == 0 ? noOfItems - 1 : (selectedItem = selectedItem - 1) % noOfItems;

                
                
                AudioContent.explosion1.Play();
                
                
            }
            if (ControllerManager.DownJustPressed(ControllerManager.playerOne) || (ControllerManager.keyState.IsKeyDown(Keys.Down) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
            {
                // Down wraps from Back to the music row: (2 + 1) % 3 = 0.
                selectedItem = (selectedItem = selectedItem + 1) % noOfItems;

                
                AudioContent.explosion1.Play();
                
            }
            else
            {
                


                // Reached only on frames without a Down press, so moving onto Back and confirming
                // cannot happen in the same frame.
                if (selectedItem == 2)
                {
                    
                if (ControllerManager.ButtonJustPressedAny(Buttons.Start) ||
                    ControllerManager.ButtonJustPressedAny(Buttons.A) ||
                    ControllerManager.KeyJustPressed(Keys.Enter))
                {
                    AudioContent.laser1.Play();
                    
                    StateManager.ChangeState(GameState.Options);

                    

                }
                    

                }

                


            }

            


            // Start leaves from any row, not just Back.
            if (ControllerManager.ButtonJustPressedAny(Buttons.Start))
            {
                
                AudioContent.laser1.Play();
                

                StateManager.ChangeState(GameState.Options);
            }

        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Tint = new Color(100, 100, 100, 100);
            bgSprite.Draw(spriteBatch);

            

            Vector2 textLocation = new Vector2(100, 400);

            int YPadding = 100;

           
            SelColor = Color.Yellow;


            
            nonSelectedColor = Color.Green;

            // The "0.0" format gives one decimal place, so a volume of 1 shows as "1.0".
            menuValues[0] = Allure.Audio.musicVolume.ToString("0.0");
            menuValues[1] = Allure.Audio.effectsVolume.ToString("0.0");

            // Each row is 100 pixels below the last, starting at Y 400; the selected one is yellow
            // in the extra-large font.
            for (int i = 0; i < menuItems.Count(); i++)
            {

                
                
                spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i] + " " + menuValues[i],
                    new Vector2(textLocation.X, textLocation.Y + (YPadding * i)), i == selectedItem ? SelColor : nonSelectedColor);

            }

            spriteBatch.DrawString(Fonts.kootenExtraLarge, "Press Left Or Right To Adjust Volume",
                    new Vector2(textLocation.X, 250), Color.Green);


        }

        

        /// <summary>
        /// Puts the selection back on the music row.
        /// </summary>
        public void Reset()
        {
            selectedItem = 0;
            showingLoadScreen = false;
            showLoadScreen = false;
        }
    }
}
