/*
 * The main menu with six entries. Up and Down on controller one or the keyboard move a wrapping
 * highlight. A or Start on any controller acts on the highlighted entry: Campaign and Arcade set
 * the game mode and change state, MiniGames, Options and Credits change state, and Exit Game
 * closes the game. In trial mode, Y on controller one opens the purchase screen and Draw adds a
 * banner saying so. Draw shows a dimmed background and each entry over a stacked black shadow,
 * with the highlighted entry larger and raised.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using Allure;
using Allure.XmlClasses;



namespace GameSetup
{
    public class LoadPlayerMenu : StateManager
    {

        int selectedItem = 0;
        Color nonSelectedColor = Color.Green;
        Color SelColor = Color.Yellow;
        public static SpriteFont largeFont;
        
        /// <summary>
        /// This must equal the length of menuItems, because the wrap arithmetic and the index
        /// checks in Update both assume six entries in that order.
        /// </summary>
        int noOfItems = 6;
        string[] menuItems = { "Campaign", "Arcade", "MiniGames", "Options", "Credits", "Exit Game" };

       
        Sprite bgSprite;
        Game game;

        public LoadPlayerMenu(Game _game)
            : base(_game)
        {
            game = _game;
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);

        }
        public void Update(GameTime gameTime)
        {
            if (ControllerManager.upJustPressed1 || ControllerManager.KeyJustPressed(Keys.Up))
            {
                if (selectedItem == 0)
                {
                    selectedItem = noOfItems - 1;
                }
                else
                {
                    // selectedItem is above 0 here, so the modulo changes nothing: 3 becomes 2. Up
                    // from 0 is handled above and wraps to 5.
                    selectedItem = --selectedItem % noOfItems;
                }
            }
            if (ControllerManager.downJustPressed1 || ControllerManager.KeyJustPressed(Keys.Down))
            {
                // Wraps at the end: Down from 5 gives 6 % 6 = 0.
                selectedItem = ++selectedItem % noOfItems;
            }

            // These are separate ifs, but only one index can match. The highlight as moved earlier
            // in this same Update decides which action a confirm press triggers.
            if (selectedItem == 0)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    ChangeMode(GameMode.Campaign);
                     ChangeState(GameState.CampaignMenu);
                }
            }
            if (selectedItem == 1)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    ChangeMode(GameMode.Arcade);
                    ChangeState(GameState.LevelSelect);
                }
            }
            if (selectedItem == 2)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
        
                    ChangeState(GameState.MiniGameSelect);
                }
            }
            if (selectedItem == 3)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {

                    ChangeState(GameState.Options);
                }
            }
            if (selectedItem == 4)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
     
                    ChangeState(GameState.Credits);
                }
            }
            if (selectedItem == 5)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    game.Exit();
                }
            }
            // In trial mode, this runs after the menu actions in the same Update.
            if (Guide.IsTrialMode == true && ControllerManager.yJustPressed1)
            {
                ChangeState(GameState.PurchaseScreen);
            }

        }
        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // The tint is set on every draw to 100 for red, green, blue and alpha.
            bgSprite.Tint = new Color(100, 100, 100, 100);
            bgSprite.Draw(spriteBatch);

            Vector2 menuLocation = new Vector2(500, 200);
            int menuSpacer = 75;


            SelColor = Color.Yellow;
            nonSelectedColor = Color.Green;


            for (int i = 0; i < menuItems.Count(); i++)
            {
                if (i == selectedItem)
                {
                    // The highlighted row is drawn 10 pixels higher. Every other row resets Y to
                    // 200, so the raise never carries over: row 0 highlighted draws at 190.
                    menuLocation.Y -= 10;
                }
                else
                {
                    menuLocation.Y = 200;
                }
                // Ten copies offset diagonally by 1 to 10 pixels form a solid black drop shadow
                // behind the label drawn next.
                for (int j = 0; j < 10; j++)
                {
                    spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(menuLocation.X + j + 1, menuLocation.Y + menuSpacer * i + 1 + j), Color.Black);
                }
                // Row 2 unhighlighted draws at (500, 350). Highlighted, it draws at (500, 340) in
                // the extra-large font.
                spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(menuLocation.X, menuLocation.Y + menuSpacer * i), i == selectedItem ? SelColor : nonSelectedColor);
            }

            if (Guide.IsTrialMode == true)
            {
                Vector2 trialLocation = new Vector2(250,660);
                SpriteFont trialFont = Fonts.kooten;
                // The same ten-copy shadow technique as the menu. "+ +i" is a unary plus, so the
                // offset is simply i.
                for (int i = 0; i < 10; i++)
                    spriteBatch.DrawString(trialFont, "Trial Game, Press Y to Purchase Full Game", new Vector2(trialLocation.X + i + 1, trialLocation.Y + +i + 1), Color.Black);
                //red
                spriteBatch.DrawString(trialFont, "Trial Game, Press Y to Purchase Full Game", trialLocation, Color.Red);
            }
        }
        public void Reset()
        {
            // Puts the highlight back on Campaign, index 0.
            selectedItem = 0;
        }
    }
}
