/*
 * Level and difficulty picker with two phases switched by levelSelected: first a list of nine
 * levels, then four difficulties. Confirming a difficulty sets drawLoadScreen; the next Draw shows
 * the loading image and sets drawingLoadScreen. The Update after that stores the difficulty,
 * starts the level, resets player 0 and clears the menu, so the loading image is on screen before
 * the level begins. In Campaign mode with the weapon tutorial on, confirming a level shows a
 * purchase prompt that leads to the weapon purchase screen. Locking compares the 0-based selection
 * with the save file's highestLevelCompleted.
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
using Allure.XmlClasses;

namespace GameSetup
{
    public class LevelSelectMenu : StateManager
    {
        

       /// <summary>
       /// Must match the length of menuItems and of the locations array in Draw, since the
       /// selection wraps modulo this value.
       /// </summary>
       int noOfItems = 9;
        int selectedItem;
        /// <summary>
        /// Index into the Difficulty enum, 0 to 3; starts at 1 and is not cleared by Reset.
        /// </summary>
        int selectedDifficulty = 1;

        Color nonSelectedColor;
        Color SelColor;

        string[] menuItems = new string[] { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };

        public static SpriteFont largeFont;

        Sprite bgSprite;

        Game game;

       /// <summary>
       /// drawLoadScreen asks Draw to show the loading image; Draw then sets drawingLoadScreen,
       /// which Update acts on in the next frame.
       /// </summary>
       bool drawLoadScreen;
       bool drawingLoadScreen;

        /// <summary>
        /// False while choosing a level, true while choosing difficulty.
        /// </summary>
        bool levelSelected;

        Sprite loadingSprite;

        bool showWeaponNeedsToBePurchased;

        /// <summary>
        /// Set from the current selection on each level-phase Update; Draw uses it to show "Level
        /// Locked".
        /// </summary>
        bool canPlayLevel;

        public LevelSelectMenu(Game _game)
            : base(_game)
        {
            game = _game;

            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);

            loadingSprite = new Sprite(ContentLoader.loadingScreen, Vector2.Zero);

            // Arcade mode skips the level choice and goes straight to difficulty for level 1,
            // which is always open.
            if (StateManager.currentGameMode == GameMode.Arcade)
            {
                levelSelected = true;
                canPlayLevel = true;
                StateManager.currentLevel = 1;
            }
        }

        public void Update(GameTime gameTime)
        {


            // Checked before the confirm handling below, so the A press that raises the prompt
            // does not also dismiss it; the next press of Start, Back, A or B goes to the purchase
            // screen.
            if (showWeaponNeedsToBePurchased)
            {

                if (ControllerManager.ButtonJustPressedAny(Buttons.Start) ||
                        ControllerManager.ButtonJustPressedAny(Buttons.Back) ||
                        ControllerManager.ButtonJustPressedAny(Buttons.A) ||
                        ControllerManager.ButtonJustPressedAny(Buttons.B))
                {
                    StateManager.ChangeState(GameState.WeaponPurchaseScreen);
                }

            }

            if (!levelSelected)
            {
                if ((ControllerManager.upJustPressed1  && !ControllerManager.rightPressed1)  || (ControllerManager.rightJustPressed1 && !ControllerManager.upPressed1) || (ControllerManager.keyState.IsKeyDown(Keys.Up) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                {
                    // Steps back one with wrap: 0 goes to 8, otherwise to selectedItem - 1.
                    selectedItem = selectedItem == 0 ? noOfItems - 1 : (selectedItem = selectedItem - 1) % noOfItems;

                    AudioContent.ricochet5.Play();
                    
                }
                if ((ControllerManager.downJustPressed1 && !ControllerManager.leftPressed1) ||( ControllerManager.leftJustPressed1 && !ControllerManager.downPressed1) ||  (ControllerManager.keyState.IsKeyDown(Keys.Down) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                {
                    // Steps forward with wrap: from 8, 8 + 1 = 9 and 9 % 9 = 0.
                    selectedItem = (selectedItem = selectedItem + 1) % noOfItems;

                    AudioContent.ricochet5.Play();
                }
                // Levels unlock by index: with highestLevelCompleted 2, items 0 to 2 ("One" to
                // "Three") are playable and item 3 is locked.
                if (selectedItem <= SaveLoadXML.saveData.saveDataStruct[SaveLoadXML.loadedSaveFile].levelSaveData.highestLevelCompleted)
                {
                    canPlayLevel = true;
                }
                else
                {
                    canPlayLevel = false;
                }


                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    
                    AudioContent.ricochet5.Play();
                    // Without the weapon tutorial an unlocked level goes straight to difficulty.
                    // In every other case Campaign shows the purchase prompt only for an unlocked
                    // level, while other modes go to difficulty whether or not the level is
                    // unlocked.
                    if (!Config.weaponTutorialOn && canPlayLevel)
                    {
                        levelSelected = true;
                    }
                    else
                    {
                        if (StateManager.currentGameMode == GameMode.Campaign)
                        {
                            if (canPlayLevel)
                            {
                                showWeaponNeedsToBePurchased = true;
                            }
                        }
                        else
                        {
                            levelSelected = true;
                        }
                    }
                   
                    
                    
                }


                // B clears the menu and returns to whichever state was active before.
                if (ControllerManager.bJustPressedAny)
                {
                    Reset();
                    AudioContent.ricochet5.Play();
                    StateManager.ChangeState(StateManager.previousState);
                }
            }
            else
            {
                

                if ((ControllerManager.upJustPressed1 ||ControllerManager.rightJustPressed1) || (ControllerManager.keyState.IsKeyDown(Keys.Up) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                {
                    // Same wrap as the level list, over four values: 0 goes to 3.
                    selectedDifficulty = selectedDifficulty == 0 ? 3 : (selectedDifficulty = selectedDifficulty - 1) % 4;

                    AudioContent.ricochet5.Play();
                }
                if ((ControllerManager.downJustPressed1 || ControllerManager.leftJustPressed1) || (ControllerManager.keyState.IsKeyDown(Keys.Down) &&
                ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                {
                    selectedDifficulty = (selectedDifficulty = selectedDifficulty + 1) % 4;

                    AudioContent.ricochet5.Play();
                }

                // Leaves the difficulty phase and hands over to the load-screen sequence that Draw
                // and the drawingLoadScreen check complete.
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    AudioContent.ricochet5.Play();
                    levelSelected = false;
                    drawLoadScreen = true;
                }


                if (ControllerManager.bJustPressedAny)
                {
                        AudioContent.ricochet5.Play();
                    // Arcade has no level phase to go back to, so B leaves the menu; otherwise it
                    // returns to the level list.
                    if (StateManager.currentGameMode == GameMode.Arcade)
                    {
                        Reset();
                        StateManager.ChangeState(StateManager.previousState);
                    }
                    else
                    {
                        levelSelected = false;
                    }
                }
            }

            // Runs one Update after Draw has shown the loading image. Levels are numbered from 1,
            // so selection 0 starts level 1. Reset comes last and clears this flag, so the level
            // starts once.
            if (drawingLoadScreen)
            {
                StateManager.difficulty = (Difficulty)selectedDifficulty;
                StartLevel(selectedItem + 1);
                Player.Players[0].ResetPlayer();
                Reset();
                
            }
            
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Tint = new Color(100, 100, 100, 100);
            bgSprite.Draw(spriteBatch);

            if (!levelSelected)
            {

                // One hand-placed screen spot per level, in menuItems order; there must be at
                // least as many spots as items.
                Vector2[] locations = new Vector2[]{
                new Vector2(1100,200f),
            new Vector2(900,300f),
            new Vector2(670f,220f),
            new Vector2(600f,350f),
            new Vector2(650,470),
            new Vector2(1050,450),
            new Vector2(820,530),
            new Vector2(500,570),
            new Vector2(200f,600f)
                                    };

                nonSelectedColor = Color.Green;
                SelColor = Color.Yellow;

                if (!showWeaponNeedsToBePurchased)
                {
                    // Level names are hidden while the purchase prompt is up.
                    for (int i = 0; i < menuItems.Count(); i++)
                    {
                        // Ten one-pixel steps of black text make the drop shadow; the selected
                        // level uses the extra-large font for both shadow and text.
                        for (int k = 0; k < 10; k++)
                        {
                            spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(locations[i].X + k + 1, locations[i].Y + k + 1), Color.Black);
                        }

                        Color textColor = Color.Red;

                        // Colour order: red for locked, green for unlocked, then yellow for the
                        // selection whatever its lock state.
                        if (i <= SaveLoadXML.saveData.saveDataStruct[SaveLoadXML.loadedSaveFile].levelSaveData.highestLevelCompleted)
                        {
                            textColor = Color.Green;
                        }

                        if (selectedItem == i)
                        {
                            textColor = Color.Yellow;
                        }

                        spriteBatch.DrawString(i == selectedItem ? Fonts.kootenExtraLarge : Fonts.kootenLarge, menuItems[i], new Vector2(locations[i].X , locations[i].Y ),
                           textColor );


                    }
                }

            }
            else
            {
                // Labels come from the Difficulty enum names for values 0 to 3, one row every 75
                // pixels from Y 300.
                for (int i = 0; i < 4; i++)
                {
                    spriteBatch.DrawString(Fonts.kootenExtraLarge, ((Difficulty)i).ToString(), new Vector2(100, 300+(i*75)), 
                        selectedDifficulty == i ? Color.Yellow : Color.Green);
                }
                
            }

            if (showWeaponNeedsToBePurchased)
            {
                spriteBatch.DrawStringWithShadow(Fonts.kootenExtraLarge, "You must purchase a weapon \nfrom the Equipment Menu first. \nPress A or Start to go to \nthe Purchase Menu", new Vector2(200, 300), Color.White);
            }


            // canPlayLevel is refreshed only in the level phase, so during the difficulty choice
            // it keeps the value from the confirmed level.
            if (!canPlayLevel)
            {
                spriteBatch.DrawString(Fonts.kootenExtraLarge, "Level Locked", new Vector2(200, 300), Color.Red);
            }

            // Sets drawingLoadScreen only after the loading sprite has been drawn, so Update
            // starts the level on the following frame.
            if (drawLoadScreen)
            {
                loadingSprite.Draw(spriteBatch);
                drawingLoadScreen = true;
                
            }
             
        }

        /// <summary>
        /// Records the 1-based level and moves to the button info screen rather than straight into
        /// play.
        /// </summary>
        public void StartLevel(int levelNumber)
        {
            StateManager.currentLevel = levelNumber;

            StateManager.ChangeState(GameState.ButtonInfoScreen);
        }

        /// <summary>
        /// Clears the selection and every phase flag; selectedDifficulty and canPlayLevel keep
        /// their values.
        /// </summary>
        public void Reset()
        {
            showWeaponNeedsToBePurchased = false;
            selectedItem = 0;
            drawingLoadScreen = false;
            drawLoadScreen = false;
            levelSelected = false;
        }
    }
}
