/*
 * A four-item main menu run once per frame. Update moves the selection with up and down on the
 * first controller or the arrow keys, wrapping at both ends with a sound, then changes game state
 * through StateManager when A or Start is pressed on any pad. Draw dims the background, draws the
 * items with the selected one raised and enlarged, and shows a description of that item. In trial
 * mode Y opens the purchase screen and a red banner is drawn. Reset returns the selection to the
 * first item.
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
    public class MainMenu : StateManager
    {
        /// <summary>
        /// Index into both menuItems and menuItemInfo; Update keeps it within 0 to 3.
        /// </summary>
        int selectedItem = 0;
        private string[] menuItems = { "Play","Options", "Credits", "Exit Game" };
        /// <summary>
        /// Draw replaces this array on every call, so these texts are never shown.
        /// </summary>
        private string[] menuItemInfo = { "Visit The Shop To Equip Your Ship The Way You Want It \n","Adjust Screen Size, Sound and FX Volumes", "See Who Helped Build This Game", "Exit the Game" };
        public static SpriteFont largeFont;
        private Sprite bgSprite;
        private Color nonSelectedColor = Color.Green;
        private Color SelColor = Color.Yellow;
        private Game game;

        public MainMenu(Game _game)
            : base(_game)
        {
            game = _game;
            // ContentLoader.mainMenuBG must already be loaded when the menu is built.
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            //Player chooses item with keyboard or controller keys
            if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
            {
                // Up from the first item wraps to the last; in the else branch the decremented
                // index is already in range, so the modulo leaves it unchanged.
                if (selectedItem == 0)
                    selectedItem = menuItems.Count() - 1;
                else
                    selectedItem = (--selectedItem) % menuItems.Count();
                AudioContent.ricochet5.Play();
            }
            if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
            {
                // Down wraps past the end: from 3, ++ gives 4 and 4 % 4 is 0.
                selectedItem = (++selectedItem) % menuItems.Count();
                AudioContent.ricochet5.Play();
            }
            // The selection is tested after the move, so A pressed in the same frame as up or down
            // acts on the newly selected item.
            if (selectedItem == 0) // Play
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeMode(GameMode.Campaign);
                    StateManager.ChangeState(GameState.CampaignMenu);
                }
            }
            
            if (selectedItem == 1)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeState(GameState.Options);
                }
            }
            if (selectedItem == 2)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    StateManager.ChangeState(GameState.Credits);
                }
            }
            if (selectedItem == 3)
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    game.Exit();
                }
            }
            // Any pad's Y reaches the purchase screen, and only in trial mode.
            if (Guide.IsTrialMode)
            {
                if (ControllerManager.ButtonJustPressedAny(Buttons.Y))
                {
                    StateManager.ChangeState(GameState.PurchaseScreen);
                }
            }
            // B goes back to the press-start screen whether or not the game is a trial.
            if (ControllerManager.ButtonJustPressedAny(Buttons.B))
            {
                if (Guide.IsTrialMode)
                {
                    StateManager.ChangeState(GameState.PressStartScreen);
                }
                else
                {
                    StateManager.ChangeState(GameState.PressStartScreen);
                }
            }
        }


        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // A tint of 100 in each channel darkens the background so the labels stand out.
            bgSprite.Tint = new Color(100,100,100,100);
            bgSprite.Draw(spriteBatch);
            Vector2 position = new Vector2(100, 250);
            int labelSpacing = 75;
            SelColor = Color.Yellow;
            nonSelectedColor = Color.Green;

            // Unselected items reset Y to 250 and the selected one subtracts 10 from that, so it
            // always draws at 240 + 75i; with item 2 selected it sits at y 390 while item 1 is at
            // 325.
            for (int i = 0; i < menuItems.Count(); i++)
            {
                if (i == selectedItem)
                {
                    position.Y = position.Y -10;
                }
                else
                    position.Y = 250;

                spriteBatch.DrawStringWithShadow(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(position.X, position.Y+ (labelSpacing * i)), (i == selectedItem) ? SelColor: nonSelectedColor);
            }
            menuItemInfo = new string[4] { "Earn Money As You Play To Buy Upgrades \nVisit The Shop To Choose Your Ship \n And Upgrade Your Ship", "Adjust Screen Size \nSound and FX Volumes", "See Who Helped Build This Game", "Exit the Game" };
            // position.X is still 100 here, so the description is drawn at x 400, y 250, beside
            // the labels.
            spriteBatch.DrawStringWithShadow(Fonts.kootenLarge, menuItemInfo[selectedItem], new Vector2(position.X+300, 250), SelColor);
            if (Guide.IsTrialMode)
            {
                Vector2 position2 = new Vector2(250, 660);
                SpriteFont bodyFont = Fonts.kooten;

                // Ten black copies offset 1 to 10 pixels down and right form a drop shadow under
                // the red text drawn after them.
                for (int k = 0; k < 10; k++)
                    spriteBatch.DrawString(bodyFont, "Trial Game, Press Y to Purchase Full Game", new Vector2(position2.X + k + 1, position2.Y + k + 1), Color.Black);
                spriteBatch.DrawString(bodyFont, "Trial Game, Press Y to Purchase Full Game", position2, Color.Red);
            }
        }

        public void Reset()
        {
            selectedItem = 0;
        }
    }
}
