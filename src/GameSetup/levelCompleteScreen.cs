/*
 * Shows the end-of-level results, then a menu for choosing what to do next, as a StateManager
 * subclass driven each frame by Update and Draw. The constructor settles the outcome once. On
 * success it raises the saved highest completed level and pays a bonus scaled by the share of
 * enemies killed; on failure it records only the level before. Update starts on a stats page and
 * switches to the menu on A or Start. A second press saves, then changes state according to the
 * chosen entry's text. Reset returns to the stats page with the second entry selected.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Allure;

namespace GameSetup
{
    public class LevelCompleteScreen:StateManager
    {
      
        Sprite bgSprite;

        Microsoft.Xna.Framework.Game game;

        bool showMenuItems, showShop;

        /// <summary>
        /// Index 1 is Replay in the campaign list and Main Menu in the two-entry list.
        /// </summary>
        int selectedItem = 1;

        int bonusAmount;

        Color nonSelectedColor=Color.Green;

        Color SelColor = Color.Yellow;

        string mainString="level complete";
        int noOfItems = 6;
        /// <summary>
        /// Draw indexes these labels and its six values with the same counter, so both must stay
        /// the same length.
        /// </summary>
        string[] displayItems = new string[]
         { 
             "Level ",
             "Killed Enemies  ",
             "Accuracy  ",
             "% Cleared  ",
             "Money Collected  ",
             "Level Bonus  "
        };

        string[] menuItems = new string[] { 
            "Shop",
             "Replay",
             "Continue",
             "Main Menu"
        };


        public LevelCompleteScreen(Microsoft.Xna.Framework.Game _game):base(_game)
        {
            game = _game;

            // Setup menus
            if (currentGameMode == GameMode.Campaign)
            { 
                menuItems = new string[] { 
            "Shop",
             "Replay",
             "Continue",
             "Main Menu"
        };
            }
            else
            {
                // Modes other than campaign get no Shop or Replay entry.
                menuItems = new string[] { 

             "Continue",
             "Main Menu"
        };
            }

// Modify highest level savedata
            if (Config.levelFailed == false)
            {
                // The saved value is only ever raised, so replaying an earlier level never lowers
                // it.
                if (Allure.XmlClasses.SaveLoadXML.saveData.saveDataStruct[Allure.XmlClasses.SaveLoadXML.loadedSaveFile].levelSaveData.highestLevelCompleted < currentLevel)
                    Allure.XmlClasses.SaveLoadXML.saveData.saveDataStruct[Allure.XmlClasses.SaveLoadXML.loadedSaveFile].levelSaveData.highestLevelCompleted = currentLevel;

                // The bonus table is indexed from zero while levels start at 1. Example: a table
                // value of 1000 with 15 of 20 enemies killed gives 1000*15/20 = 750. Multiplying
                // first stops integer division from cutting the ratio to 0. An enemiesInRound of 0
                // throws.
                bonusAmount = Config.levelBonus[currentLevel - 1];

                bonusAmount = bonusAmount * Config.enemiesKilledInRound / Config.enemiesInRound;

                Player.Players[0].money += bonusAmount;
            }
            else
            {
                // On failure, only the previous level counts as completed.
                if (Allure.XmlClasses.SaveLoadXML.saveData.saveDataStruct[Allure.XmlClasses.SaveLoadXML.loadedSaveFile].levelSaveData.highestLevelCompleted < (currentLevel - 1))
                    Allure.XmlClasses.SaveLoadXML.saveData.saveDataStruct[Allure.XmlClasses.SaveLoadXML.loadedSaveFile].levelSaveData.highestLevelCompleted = currentLevel - 1;

                bonusAmount = 0;
            }
            
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
               
        }
        
        public void Update(GameTime gameTime)
        {
            // B goes to the main menu from either page, before any other input is handled.
            if (ControllerManager.bJustPressed1 == true)
            {
                StateManager.ChangeState(GameState.MainMenu);
            }

            if (currentGameMode == GameMode.Campaign)
            {
                showShop = true;
            }


            if (showMenuItems == true)
            {
                if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                {
                    // Moving up from the top entry wraps to the last one. Otherwise selectedItem
                    // is at least 1, so the modulo leaves selectedItem - 1 unchanged.
                    selectedItem = (selectedItem == 0) ? menuItems.Count() - 1 : (selectedItem - 1) % menuItems.Count();
                }
                if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                {
                    // Example with two entries: index 1 becomes (1+1)%2 = 0, wrapping to the top.
                    selectedItem = (selectedItem + 1) % menuItems.Count();
                }
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    // Saving happens before any state change, so progress is written whichever
                    // entry is chosen.
                    Save();

                    // Entries are matched by their text, so renaming a menu string breaks its
                    // branch.
                    if (menuItems[selectedItem] == "Shop")
                    {
                        StateManager.ChangeState(GameState.WeaponPurchaseScreen);
                    }
                    if (menuItems[selectedItem] == "Replay")
                    {
                        ChangeState(GameState.PlayingState);
                    }
                    if (menuItems[selectedItem] == "Continue")
                    {
                        if (currentGameMode == GameMode.Arcade)
                        {
                            // In arcade a failed level ends the run; otherwise the level number
                            // rises with no upper limit.
                            if (Config.levelFailed == true)
                            {
                                ChangeState(GameState.MainMenu);

                            }
                            else
                            {
                                currentLevel++;
                                ChangeState(GameState.PlayingState);
                            }
                        }
                        else
                        {
                            // The campaign stops advancing at level 9, and a failed level is
                            // replayed at the same number.
                            if (currentLevel < 9 && Config.levelFailed == false)
                            {
                                currentLevel++;
                            }
                            ChangeState(GameState.PlayingState);
                        }
                    }
                    if (menuItems[selectedItem] == "Main Menu")
                    {
                        StateManager.ChangeState(GameState.MainMenu);
                    }
                }
            }
            else
            {
                if (ControllerManager.aJustPressedAny || ControllerManager.startJustPressedAny)
                {
                    showMenuItems = true;
                }
            }

           
        }



        public void Draw(CustomSpriteBatch spriteBatch)
        {
            // A grey, partly transparent tint darkens the shared menu background.
            bgSprite.Tint = new Color(100,100,100,100);
            bgSprite.Draw(spriteBatch);

            Vector2 Pos = new Vector2(150, 360);
            int spacing =50;
if(currentGameMode==GameMode.Campaign||currentGameMode==GameMode.Arcade)
{
    if (!showMenuItems)
    {
        float shotsFiredFloat = Config.shotsfiredInRound;
        float HitsFloat = Config.shotsThatHitAnEnemyInRound;
        // No shots fired shows 0% rather than the NaN that 0/0 gives.
        float accuracy = shotsFiredFloat == 0 ? 0 : (HitsFloat / shotsFiredFloat) * 100;

        // Each value lines up with the label at the same index. Splitting the text on '.' keeps
        // only the whole-number part, so 66.67 shows as 66%. Arcade shows scores where the
        // campaign shows money and bonus.
        string[] displayParams = new string[]{
            currentLevel.ToString(),
            Config.enemiesKilledInRound.ToString() + '/' + Config.enemiesInRound.ToString(),
            (accuracy.ToString().Split('.')[0])+'%',
            (((float)Config.enemiesKilledInRound/(float)Config.enemiesInRound)*100).ToString().Split('.')[0]+'%',
            currentGameMode==Allure.GameMode.Campaign? Config.moneyCollectedInRound.ToString() : Config.highScore.ToString(),
            currentGameMode==Allure.GameMode.Campaign? bonusAmount.ToString() : Config.levelScore.ToString()
        };

        for (int cnt = 0; cnt < displayItems.Count(); cnt++)
        {
            spriteBatch.DrawString(Fonts.kootenLarge, displayItems[cnt], new Vector2(Pos.X,Pos.Y + (cnt * spacing)), Color.Yellow);



            // Each value is placed just after its label by measuring the label's width, with rows
            // 50 pixels apart starting at y 360.
            spriteBatch.DrawString(Fonts.kootenLarge, displayParams[cnt], new Vector2(Pos.X + Fonts.kootenLarge.MeasureString(displayItems[cnt]).X, Pos.Y + (cnt * spacing)), Color.White);
        }

        spriteBatch.DrawString(Fonts.kootenExtraLarge, "press start", new Vector2(600, 600), Color.Red);
    }
    else
    {
        for (int cnt = 0; cnt < menuItems.Count(); cnt++)
        {
            if (currentGameMode == Allure.GameMode.Campaign)
            {
                // Campaign rows are shifted up one slot, so Shop sits at y 260 and Replay at 360.
                spriteBatch.DrawString(Fonts.kootenLarge, menuItems[cnt], new Vector2(Pos.X, Pos.Y + ((cnt-1) * 100)), cnt == selectedItem ? SelColor : nonSelectedColor);
            }
            else if (menuItems[cnt] != "Shop")
            {
                // Other modes skip any Shop text and place rows from y 360.
                spriteBatch.DrawString(Fonts.kootenLarge, menuItems[cnt], new Vector2(Pos.X, Pos.Y + (cnt * 100)), cnt == selectedItem ? SelColor : nonSelectedColor);
            }

        }
    }

    if (Config.levelFailed == false)
    {
                mainString = "Level Complete";
    }
    else
    {
        mainString = "Level Failed";
    }
}
else
{
    // Modes outside campaign and arcade draw the Game Over heading, plus a time line in
    // TankMayhem.
    mainString = "Game Over";

    string timeSurvived;

    timeSurvived = "";

    if (currentGameMode == GameMode.TankMayhem)
        spriteBatch.DrawString(Fonts.kootenLarge, "Total Time Survived: " + timeSurvived, new Vector2(Pos.X, Pos.Y), Color.Green);
    

}


            spriteBatch.DrawString(Fonts.kootenExtraLarge, mainString, new Vector2(600, 250), Color.Yellow);
              

           
        }

        public void Save()
        {
            // Writes player one's data through the XML save routine.
            Allure.XmlClasses.SaveLoadXML.SavePlayerDataXbox(ControllerManager.playerOne);
        }
        public void Reset()
        {
            selectedItem = 1;
            showMenuItems = false;
        }
    }
}
