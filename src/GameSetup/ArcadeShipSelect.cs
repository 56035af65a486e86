/*
 * The arcade ship-choice screen. The constructor copies the ship stored in the loaded save slot
 * into both this screen's PlayerEquipment and player one. Update moves a wrapping highlight over
 * five ships, saves a confirmed choice and switches to play, backs out to the main menu, or sets
 * currentLevel from number keys. Draw lists the five ShipSkins names, with the saved ship in blue
 * and the highlight in yellow. It also shows the highlighted ship's picture, description, health
 * and speed, all looked up by selectedShip.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Allure;
using Allure.XmlClasses;


namespace GameSetup
{
    class ArcadeShipSelect : StateManager
    {
        /// <summary>
        /// This index is shared by the ship texture, description, health and speed arrays, and the
        /// wrap helpers keep it between 0 and 4.
        /// </summary>
        int selectedShip = 0;
        Sprite bgSprite;
        Color nonSelectedTint = Color.White;
        Color SelColor = Color.Red;
        /// <summary>
        /// Update adds 3 to this, giving five choices that match the five ShipSkins members and the
        /// five-entry arrays in Draw.
        /// </summary>
        int noOfItems = 2;
        Game game;
        PlayerEquipment playerEquipment = new PlayerEquipment();
        Vector2 equipmentItemStartPos = new Vector2(380, 120);
        int equipmentItemSpacing = 35;
        EquipmentMenuState currentMenuState;
        /// <summary>
        /// The save slot index is read once, at construction, from SaveLoadXML.loadedSaveFile.
        /// </summary>
        int currentSaveFileSlot;

        public ArcadeShipSelect(Game game)
            : base(game)
        {
            
            bgSprite = new Sprite(ContentLoader.shopScreenBG, Vector2.Zero);
            this.game = game;
            currentSaveFileSlot = SaveLoadXML.loadedSaveFile;
            // A chained assignment: the saved ship goes into Player.Players[0].playerShip and then
            // into currentShip. selectedShip still starts at 0, not at the saved ship.
            playerEquipment.currentShip =  Player.Players[0].playerShip = SaveLoadXML.saveData.saveDataStruct[currentSaveFileSlot].playerShip;

        }
        public void SaveAndExit()
        {

            // The same field is assigned on each pass over the slot's entries, which has the
            // effect of one write. If the slot has zero entries, playerShip is not written at all.
            for (int i = 0; i < SaveLoadXML.saveData.saveDataStruct[currentSaveFileSlot].slot.Count(); i++)
            {
                SaveLoadXML.saveData.saveDataStruct[currentSaveFileSlot].playerShip = playerEquipment.currentShip;
            }
            // The save is written before the state changes to PlayingState.
            SaveLoadXML.SavePlayerDataXbox(ControllerManager.playerOne);
            ChangeState(GameState.PlayingState);
        }
        public void Update(GameTime gameTime)
        {
            #region Ship Selection Control
            if (ControllerManager.upJustPressed1 || ControllerManager.KeyJustPressed(Keys.Up))
            {
                // Wraps upward: with five items, Up from 0 goes to 4.
                selectedShip = SelectedUp(selectedShip, noOfItems + 3);
            }
            if (ControllerManager.downJustPressed1 || ControllerManager.KeyJustPressed(Keys.Down))
            {
                // Wraps downward: with five items, Down from 4 goes to 0.
                selectedShip = SelectedDown(selectedShip, noOfItems + 3);
            }


            // Confirm gives the highlighted ship to this menu's equipment and player one, then
            // writes it to the save and starts play.
            if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
            {
                playerEquipment.currentShip = Player.Players[0].playerShip = selectedShip;
                SaveAndExit();
            }

            #endregion
            #region Back Out
            // Any of these inputs returns to the main menu without saving, so the highlighted ship
            // is not kept.
            if ((ControllerManager.KeyJustPressed(Keys.B) || ControllerManager.backJustPressedAny || ControllerManager.bJustPressedAny || ControllerManager.bJustPressed1))
            {

                ChangeState(GameState.MainMenu);

            }
            #endregion
            #region DebugCode
            // The else-if chain honours only one digit per frame, and the lowest digit wins if
            // several are pressed. currentLevel is inherited from StateManager.
            if (ControllerManager.KeyJustPressed(Keys.D1))
            {
                currentLevel = 1;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D2))
            {
                currentLevel = 2;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D3))
            {
                currentLevel = 3;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D4))
            {
                currentLevel = 4;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D5))
            {
                currentLevel = 5;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D6))
            {
                currentLevel = 6;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D7))
            {
                currentLevel = 7;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D8))
            {
                currentLevel = 8;
            }
            else if (ControllerManager.KeyJustPressed(Keys.D9))
            {
                currentLevel = 9;
            }
            #endregion
        }

        /// <summary>
        /// Returns selected - 1, or count - 1 when selected is 0. The decrement changes only the
        /// parameter copy.
        /// </summary>
        private int SelectedUp(int selected, int count)
        { return selected == 0 ? count - 1 : --selected; }

        private int SelectedDown(int selected, int count)
        { return selected == count - 1 ? 0 : ++selected; }
        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Draw(spriteBatch);
            equipmentItemSpacing = 35;
            Vector2 menuLocation = new Vector2(90, 200);
            Vector2 optionsLocation = new Vector2(720, 480);

            Color shipTextColor = Color.White;

            // Five rows, one per ShipSkins member, with Enum.GetName giving the name for each
            // index from 0 to 4.
            for (int i = 0; i < 5; i++)
            {
                if (playerEquipment.currentShip == i)
                {
                    shipTextColor = Color.Blue;
                }
                else
                {
                    shipTextColor = Color.White;
                }
                  // Yellow takes precedence over blue, so the saved ship shows yellow while it is
                  // highlighted.
                  spriteBatch.DrawString(Fonts.kooten, Enum.GetName(typeof(PlayerEquipment.ShipSkins), i), new Vector2(equipmentItemStartPos.X, equipmentItemStartPos.Y + i * equipmentItemSpacing), i == selectedShip ? Color.Yellow : shipTextColor);
            }

            spriteBatch.Draw(ContentLoader.ship[selectedShip], new Vector2(360, 320), Color.White);

            // The description, health and speed arrays follow ShipSkins order. For example, index
            // 2, Spire, shows health 70 and speed 6.
            string[] descriptions = { "Our Newest Prototype \nShip Built With Cutting \nEdge Technology \nGood All Around", 
                                 "Light Fighter Captured \nDurring A Raid Of A \nPirate Encampment", 
                                 "Heavy Strike Fighter \nSmall In Size But Has \nA Nanotube Hull", 
                                 "Medium Intercepter \nFound Unmanned From \nUnknown Origins \nDurring A Scouting Patrol", 
                                 "No Information \nUnknown Origins" };

            spriteBatch.DrawString(Fonts.kootenSmall, descriptions[selectedShip], new Vector2(85, 570), Color.White);

            string[] speeds = {"10", "14", "6", "8", "12"};
            string[] health = { "50", "30", "70", "60", "40" };

            spriteBatch.DrawString(Fonts.kooten, "Health: " + health[selectedShip] + "    Speed: " + speeds[selectedShip], new Vector2(380, 480), Color.White);

            spriteBatch.DrawString(Fonts.kooten, "ARCADE: \nChoose A Ship", new Vector2(90, 220), Color.White);

            if (ControllerManager.bJustPressed1)
            {
                currentMenuState = EquipmentMenuState.Main;
            }

        }
    }
}
