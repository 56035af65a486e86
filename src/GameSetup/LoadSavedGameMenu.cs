/*
 * Shows a five-slot save-file picker drawn over a dimmed background, with the highest completed
 * level and money from the save data beside it. Update moves the highlighted slot with up/down,
 * wrapping at both ends, and copies it into SaveLoadXML.loadedSaveFile every frame. A or Start
 * loads the player, spawns player one and switches to the main menu, and B returns to the
 * press-start screen. Draw reads the selectedItem that Update leaves behind. Reset puts the
 * highlight back on the first slot.
 */
using System;
using System.Linq;
using Allure.XmlClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Allure;

namespace GameSetup
{
    public class LoadSavedGameMenu : StateManager
    {
        private int selectedItem;
        public static SpriteFont largeFont;
        Sprite bgSprite;
        Game game;

        Color nonSelectedColor = Color.Green;
        Color SelColor = Color.Yellow;
        /// <summary>
        /// Must match the length of menuItems, because the modulo wrap in Update uses this count.
        /// </summary>
        int noOfItems = 5;
        string[] menuItems = new string[5];

        public LoadSavedGameMenu(Game _game)
            : base(_game)
        {
            game = _game;
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);

            for (int i = 0; i < menuItems.Count(); i++)
            {
                menuItems[i] = "Save File " + (i+ 1);
            }
        }

        public void Update(GameTime gameTime)
        {
          

            // Handle player input
            if (ControllerManager.upJustPressed1 || ((ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up))))
            {
                // Going up from slot 0 wraps to noOfItems - 1, which is 4. Otherwise it subtracts
                // one, so 3 becomes 2.
                selectedItem = selectedItem == 0 ? noOfItems - 1 : (selectedItem  = (selectedItem - 1) % noOfItems);
            }
            if (ControllerManager.downJustPressed1 || ((ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down))))
            {
                // Going down wraps by modulo: from 4, 5 % 5 gives 0.
                selectedItem = (selectedItem = selectedItem + 1) % noOfItems;
            }

      

            // Runs before the confirm check below, so Player.Load in the same frame sees the
            // highlighted slot.
            SaveLoadXML.loadedSaveFile = selectedItem;

            if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
            {
                Player.Load();
                Player.SpawnPlayer(ControllerManager.playerOne);
                ChangeState(GameState.MainMenu);
            }
            if (ControllerManager.bJustPressed1)
            {
                ChangeState(GameState.PressStartScreen);
            }
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Tint = new Color(100, 100, 100, 100);

            bgSprite.Draw(spriteBatch);

            // Draw the text
         
            Vector2 pos = new Vector2(100, 250);
            int heightOfText = 60;

            SelColor = Color.Yellow;
            nonSelectedColor = Color.Green;
           

            // Loop over all items and draw them
            for (int i = 0; i < menuItems.Count(); i++)
            {
                // Just move up selected item to give better look
                if (i == selectedItem)
                {
                    // The selected entry sits 10 pixels higher, at 240 rather than 250. For slot 2
                    // that puts it at y 360 instead of 370.
                    pos.Y -= 10;
                }
                else
                {
                    // Puts the base Y back to 250 so the offset from the selected entry does not
                    // carry over to the items after it.
                    pos.Y = 250;
                }
     
                // Create background drop shadow
                for (int j = 0; j < menuItems.Count(); j++)
                {
                    // Draws five black copies, one for each j from 0 to 4, shifted diagonally by 1
                    // to 5 pixels. Together they form a thick drop shadow.
                    spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(pos.X + j + 1, pos.Y + (i * heightOfText) + 1 + j), Color.Black);
                }


                // Draw selected item different color to give up/down look
                spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(pos.X, pos.Y + (i * heightOfText)), (i == selectedItem ? SelColor : nonSelectedColor));
            }

            string[] _statsToRender = { "Level: " + SaveLoadXML.GetPlayerSaveDataStruct().levelSaveData.highestLevelCompleted.ToString(), 
                                          "Money: " + SaveLoadXML.GetPlayerSaveDataStruct().playerMoney.ToString() };

            // draw stats
            for (int i = 0; i < _statsToRender.Count(); ++i)
            {
                // The stat lines are drawn 50 pixels apart, at y 250 and 300.
                spriteBatch.DrawStringWithShadow(Fonts.kootenExtraLarge, _statsToRender[i], new Vector2(500, 250 + ( i * 50)), Color.Yellow);
            }


            spriteBatch.DrawString(Fonts.kootenLarge, "A = Load    B = Back   Y = Delete", new Vector2(200, 600), Color.Red);
        }

        public void Reset()
        {
            // SaveLoadXML.loadedSaveFile keeps its old value until the next Update runs.
            selectedItem = 0;
        }
    }
}
