/*
 * Runs the equipment shop shown before a mission, as a small state machine. The constructor copies
 * weapon slots, armor, shields and ship from the loaded save entry into this object. Update reads
 * gamepad and keyboard input to move cursors, buy and equip items. Draw renders the screen for
 * whichever sub-menu currentMenuState names. Purchases subtract from Player.Players[0].money and
 * change unlock flags here; SaveAndExit later copies this state back into the save entry, writes
 * the save and changes game state. Draw reads the cursors and the insufficient-funds timer that
 * Update changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Allure;
using XmlClasses = Allure.XmlClasses;

namespace GameSetup
{
    /// <summary>
    /// Uses currentState and ChangeState from its StateManager base. The cursors persist across
    /// sub-menus, so returning to one keeps its last position. The exception is selectedWeapon,
    /// which resets when a weapon list is opened.
    /// </summary>
    public class EquipmentMenu : StateManager
    {
        /// <summary>
        /// Cursor into mainItems. Its value picks the branch taken on confirm in Main, and the
        /// description and red highlight that Draw shows in the sub-menus.
        /// </summary>
        private int selectedItem = 0;
        /// <summary>
        /// Cursor into weaponSlotStructs, which has two entries. It also picks the slot description
        /// and the slot whose weapon list WeaponSelect shows.
        /// </summary>
        private int selectedWeaponSlot = 0;
        /// <summary>
        /// A position within the selected slot's availableWeapons, not a weapon type.
        /// purchasedWeapons stores these positions, while currentWeapon stores the type value found
        /// at the position.
        /// </summary>
        private int selectedWeapon = 0;
        /// <summary>
        /// Cursor over the four armor tiers. It is also used directly as the equipped armor index
        /// and as the index into PlayerEquipment.armorCost.
        /// </summary>
        private int selectedArmor = 0;
        /// <summary>
        /// Plays the same role as selectedArmor for the four shield tiers and
        /// PlayerEquipment.shieldCost.
        /// </summary>
        private int selectedShield = 0;
        /// <summary>
        /// Cursor over five ship entries. Confirming copies it into playerEquipment.currentShip,
        /// and Draw uses it to index ContentLoader.ship and the stat arrays.
        /// </summary>
        private int selectedShip = 0;
        private bool startMission = false;
        private Sprite bgSprite;
        private Color nonSelectedTint = Color.White;
        private Color SelColor = Color.Red;
        /// <summary>
        /// Row count that the Main and WeaponSlotSelect cases recompute each frame before wrapping
        /// their cursors. The initial 2 is overwritten on the first Update, because the menu starts
        /// in Main.
        /// </summary>
        private int noOfItems = 2;
        private Game game;
        /// <summary>
        /// Selects which sub-menu Update handles and Draw renders. It is changed by Update's
        /// confirm and B branches and by the back check inside Draw's ship case.
        /// </summary>
        private EquipmentMenuState currentMenuState = EquipmentMenuState.Main;

        /// <summary>
        /// Starts running after a failed purchase, and while it runs Draw shows the
        /// insufficient-funds message. It is built with 2, but each failed purchase restarts it
        /// with 1.5.
        /// </summary>
        private Timer showNotEnoughMoney;

        private bool surePurchase = false;
        private bool doPurchase = false;

        private Sprite shipWeaponSprite;

        //Weapon Slot Fields
        private WeaponSlotStruct [] weaponSlotStructs = new WeaponSlotStruct[2];

        /// <summary>
        /// Holds the unlock flags, equipped indexes and current ship for this session. The
        /// constructor fills it from the save, and SaveAndExit encodes it back.
        /// </summary>
        private PlayerEquipment playerEquipment = new PlayerEquipment();

        /// <summary>
        /// The order is fixed by Update's confirm branches (0 Weapons through 5 Back) and by the
        /// six main descriptions in Draw. The 5 is only an initial capacity; the list holds six
        /// entries.
        /// </summary>
        private List<string> mainItems = new List<string>(5)
        {
            "Weapons",
            "Armor",
            "Shield",
            "Ship",
            "Start Mission",
            "Back"
        };

        /// <summary>
        /// Top-left corner of the right-hand lists for weapons, armor, shields and ships. Row i
        /// sits at Y 120 + 35·i, so row 3 is at Y 225.
        /// </summary>
        private Vector2 equipmentItemStartPos = new Vector2(380, 120);
        /// <summary>
        /// Vertical step between rows in every list. Draw sets it back to 35 at the start of each
        /// frame.
        /// </summary>
        private int equipmentItemSpacing = 35;
        private Sprite selectorRedBox1;
        private Sprite selectorRedBox2;
        private Sprite selectorRedBox3;

        private Vector2 redBox1pos;
        private Vector2 redBox2pos;
        private Vector2 redBox3pos;

        /// <summary>
        /// Every value read here comes from saveDataStruct at SaveLoadXML.loadedSaveFile, so that
        /// index must point at a valid entry before the menu is built.
        /// </summary>
        public EquipmentMenu(Game game)
            : base(game)
        {
            bgSprite = new Sprite(ContentLoader.shopScreenBG, Vector2.Zero);
            this.game = game;

            selectorRedBox1 = new Sprite(ContentLoader.nullTexture, Vector2.Zero);
            selectorRedBox2 = selectorRedBox3 = selectorRedBox1;

            selectorRedBox1.Tint = selectorRedBox2.Tint = selectorRedBox3.Tint = new Color(255, 0, 0, 50);

            showNotEnoughMoney = new Timer(2);

            // Copies exactly two slots, the length of weaponSlotStructs, so the saved slot array
            // needs at least two entries.
            for (int i = 0; i < weaponSlotStructs.Count(); i++)
            {
                weaponSlotStructs[i] = XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].slot[i];
            }

            // Saved shield unlocks are stored as integers. Here they become the bool list that the
            // shield menu indexes, and GetUnlockedShields converts them back as 1 for true and 0
            // for false.
            playerEquipment.unlockedShields = StringHelper.GetBoolFromInt(XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].unlockedShields);
            playerEquipment.equippedShield = XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].equippedShield;

            // The chained assignment sets both the session's current ship and
            // Player.Players[0].playerShip to the saved value. In this class, ship changes made
            // later in the menu touch only playerEquipment.currentShip.
            playerEquipment.currentShip = Player.Players[0].playerShip = XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].playerShip;

            // Armor unlocks are replaced only when the converted saved list has entries. With an
            // empty saved array, PlayerEquipment's own unlockedArmor stays in place, and the armor
            // menu then indexes it from 0 to 3.
            if (StringHelper.GetBoolFromInt(XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].unlockedArmor).Count() > 0 )
            {
                playerEquipment.unlockedArmor = StringHelper.GetBoolFromInt(XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].unlockedArmor);
            }
            
            playerEquipment.equippedArmor = XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].equippedArmor;
        }

        /// <summary>
        /// Copies the session back into the loaded save entry, writes it through SavePlayerDataXbox
        /// for player one, and requests GameState.CampaignMenu. It is reached from the Back and
        /// Start Mission entries, from B in Main, and from the StartMission state.
        /// </summary>
        public void SaveAndExit()
        {
            // The loop runs to the save's slot count and indexes weaponSlotStructs with the same
            // i, so both arrays must be the same length. The money, shield, ship and armor fields
            // are rewritten on every pass, and they are written only when the save has at least
            // one slot.
            for (int i = 0; i < XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].slot.Count(); i++)
            {
                XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].slot[i] = weaponSlotStructs[i];
                XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].playerMoney = Player.Players[0].money;
                XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].unlockedShields = GetUnlockedShields();
                XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].equippedShield = playerEquipment.equippedShield;

                XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].playerShip = playerEquipment.currentShip;

                XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].unlockedArmor = GetUnlockedArmor();
                XmlClasses.SaveLoadXML.saveData.saveDataStruct[XmlClasses.SaveLoadXML.loadedSaveFile].equippedArmor = playerEquipment.equippedArmor;
            }

            // The write comes after every field has been copied, so the stored entry holds the
            // finished session.
            XmlClasses.SaveLoadXML.SavePlayerDataXbox(ControllerManager.playerOne);

            ChangeState(GameState.CampaignMenu);
        }

        /// <summary>
        /// Encodes each shield flag as 1 or 0, keeping the order. For example, [true, false, true,
        /// false] gives [1, 0, 1, 0], and an empty flag list gives an empty array.
        /// </summary>
        private int[] GetUnlockedShields()
        {
            List<int> unlockedShields = new List<int>();

            for (int i = 0; i < playerEquipment.unlockedShields.Count(); i++)
            {
                if (playerEquipment.unlockedShields[i])
                    unlockedShields.Add(1);
                else
                    unlockedShields.Add(0);
            }

            return unlockedShields.ToArray();
        }

        /// <summary>
        /// Uses the same encoding for armor: true becomes 1, false becomes 0, and the order is
        /// kept.
        /// </summary>
        private int[] GetUnlockedArmor()
        {
            List<int> unlockedArmor = new List<int>();

            for (int i = 0; i < playerEquipment.unlockedArmor.Count(); i++)
            {
                if (playerEquipment.unlockedArmor[i])
                    unlockedArmor.Add(1);
                else
                    unlockedArmor.Add(0);
            }

            return unlockedArmor.ToArray();
        }

        /// <summary>
        /// Runs once per frame. It advances the funds timer, applies the money key, then handles
        /// input only for the current sub-menu. Most cases check movement, then confirm, then B, so
        /// confirm and B in one frame both take effect in that order; ShipSelect checks B before
        /// confirm.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            UpdateTimers(gameTime);

            //Cheat
            if (ControllerManager.KeyJustPressed(Keys.M))
            {
                // Each M press adds 20000 to player one's money, whatever the sub-menu. This runs
                // before the state switch, so a purchase in the same frame already sees the new
                // total.
                Player.Players[0].money += 20000;
            }
            
            switch (currentMenuState)
            {
                case EquipmentMenuState.Main:

                    // The count comes from mainItems and is 6, so the wrap below runs between 0
                    // and 5.
                    noOfItems = mainItems.Count();

                    // Up comes either from the gamepad flag or from a keyboard edge: the key is
                    // down now and was up in the previous frame. Holding the key therefore moves
                    // the cursor only once.
                    if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                    {
                        // Wraps upward: from 0 the cursor jumps to 5, otherwise it decrements, so
                        // 3 becomes 2. The pre-decrement changes the field, and the assignment
                        // then stores that same value.
                        selectedItem = (selectedItem == 0) ? noOfItems - 1 : --selectedItem;

                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                    {
                        // Wraps downward: from 5 the cursor returns to 0, otherwise it increments,
                        // so 2 becomes 3.
                        selectedItem = (selectedItem == noOfItems - 1) ? 0 : ++selectedItem;

                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.startJustPressed1 || ControllerManager.aJustPressed1)
                    {
                        // The mapping from index to action follows the order of mainItems.
                        if (selectedItem == 0)
                        {
                            currentMenuState = EquipmentMenuState.WeaponSlotSelect;
                        }

                        else if (selectedItem == 1)
                        {
                            currentMenuState = EquipmentMenuState.ArmorUpgrade;
                        }

                        else if (selectedItem == 2)
                        {
                            currentMenuState = EquipmentMenuState.ShieldUpgrade;
                        }

                        else if (selectedItem == 3)
                        {
                            currentMenuState = EquipmentMenuState.ShipSelect;
                        }

                        else if (selectedItem == 4)
                        {
                            // SaveAndExit calls ChangeState with CampaignMenu, and the assignment
                            // that follows sets currentState to LevelSelect. That assignment is
                            // the only difference between this entry and Back.
                            SaveAndExit();

                            currentState = GameState.LevelSelect;
                        }
                        else if (selectedItem == 5)
                        {
                            SaveAndExit();
                        }
                    }

                    // B from the main list saves and leaves, the same as choosing Back.
                    if (ControllerManager.bJustPressed1)
                    {
                        SaveAndExit();

                    }
                break;

                case EquipmentMenuState.WeaponSlotSelect:

                    // There are two slots, so the cursor toggles between 0 and 1.
                    noOfItems = weaponSlotStructs.Count();

                    if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                    {
                        selectedWeaponSlot = SelectedUp(selectedWeaponSlot, noOfItems);
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                    {
                        selectedWeaponSlot = SelectedDown(selectedWeaponSlot, noOfItems);
                        AudioContent.ricochet5.Play();
                    }

                    selectorRedBox1.Position = redBox1pos;
                    selectorRedBox2.Position = redBox2pos;
                    selectorRedBox3.Position = redBox3pos;

                    if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
                    {
                        // An available slot opens its weapon list with the cursor reset to 0, so a
                        // cursor left from the other slot cannot point past a shorter list. A slot
                        // that is not available goes to PurchaseWeaponSlot.
                        if (weaponSlotStructs[selectedWeaponSlot].slotAvailable)
                        {
                            selectedWeapon = 0;
                            currentMenuState = EquipmentMenuState.WeaponSelect;
                        }

                        else
                        {
                            PurchaseWeaponSlot();
                        }
                    }
                    
                    if (ControllerManager.bJustPressed1)
                    {
                        currentMenuState = EquipmentMenuState.Main;
                    }
                break;

                case EquipmentMenuState.WeaponSelect:

                    if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                    {
                        // The cursor wraps within the length of the current slot's
                        // availableWeapons.
                        selectedWeapon = SelectedUp(selectedWeapon, weaponSlotStructs[selectedWeaponSlot].availableWeapons.Count());
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                    {
                        selectedWeapon = SelectedDown(selectedWeapon, weaponSlotStructs[selectedWeaponSlot].availableWeapons.Count());
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
                    {
                        //Select weapon
                        if (weaponSlotStructs[selectedWeaponSlot].purchasedWeapons.Contains(selectedWeapon))
                        {
                            // Ownership is checked by list position. An owned weapon is equipped
                            // by copying the type value at that position into currentWeapon.
                            weaponSlotStructs[selectedWeaponSlot].currentWeapon = weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon];
                        }
                        else
                        {
                            // The weapon is equipped only when PurchaseWeapon reports that the
                            // money was taken. On failure the current weapon stays and the funds
                            // timer restarts.
                            if (PurchaseWeapon())
                                weaponSlotStructs[selectedWeaponSlot].currentWeapon = weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon];
                        }
                    }

                    if (ControllerManager.bJustPressed1)
                    {
                        // B goes back one level to the slot list and keeps selectedWeaponSlot.
                        currentMenuState = EquipmentMenuState.WeaponSlotSelect;
                    }
                break;

                case EquipmentMenuState.ArmorUpgrade:

                    if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                    {
                        // Armor has four fixed tiers, matching the four rows and four descriptions
                        // that Draw shows.
                        selectedArmor = SelectedUp(selectedArmor, 4);
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                    {
                        selectedArmor = SelectedDown(selectedArmor, 4);
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
                    {
                        // There are three outcomes. Owned tiers are equipped for free. Affordable
                        // tiers are paid for, unlocked and equipped in one press. Otherwise only
                        // the funds timer restarts: with 500 money and a tier costing 800, nothing
                        // else changes.
                        if (playerEquipment.unlockedArmor[selectedArmor])
                        {
                            playerEquipment.equippedArmor = selectedArmor;
                        }
                        else if(Player.Players[0].money >= PlayerEquipment.armorCost[selectedArmor])
                        {
                            Player.Players[0].money -= PlayerEquipment.armorCost[selectedArmor];
                            playerEquipment.unlockedArmor[selectedArmor] = true;
                            playerEquipment.equippedArmor = selectedArmor;
                        }
                        else
                        {
                            showNotEnoughMoney.ResetTimer(1.5f);
                        }
                    }

                    if (ControllerManager.bJustPressed1)
                    {
                        currentMenuState = EquipmentMenuState.Main;
                    }
                break;

                case EquipmentMenuState.ShieldUpgrade:

                    if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                    {
                        // There are four shield tiers, wrapped the same way as armor.
                        selectedShield = SelectedUp(selectedShield, 4);
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                    {
                        selectedShield = SelectedDown(selectedShield, 4);
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
                    {
                        // Gives the same three outcomes as armor. Here the unlock and equip come
                        // before the money is taken, which leaves the same end state because all
                        // three happen in one frame.
                        if (playerEquipment.unlockedShields[selectedShield])
                        {
                            playerEquipment.equippedShield = selectedShield;
                        }
                        else if(Player.Players[0].money >= PlayerEquipment.shieldCost[selectedShield])
                        {
                            playerEquipment.unlockedShields[selectedShield] = true;
                            playerEquipment.equippedShield = selectedShield;
                            Player.Players[0].money -= PlayerEquipment.shieldCost[selectedShield];
                        }
                        else
                        {
                            showNotEnoughMoney.ResetTimer(1.5f);
                        }
                    }

                    if (ControllerManager.bJustPressed1)
                    {
                        currentMenuState = EquipmentMenuState.Main;
                    }
                break;

                case EquipmentMenuState.ShipSelect:

                    if (ControllerManager.upJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Up) && ControllerManager.keyStateOld.IsKeyUp(Keys.Up)))
                    {
                        // There are five ship entries, matching the ContentLoader.ship indexes and
                        // the five stat strings in Draw.
                        selectedShip = SelectedUp(selectedShip, 5);
                        AudioContent.ricochet5.Play();
                    }

                    if (ControllerManager.downJustPressed1 || (ControllerManager.keyState.IsKeyDown(Keys.Down) && ControllerManager.keyStateOld.IsKeyUp(Keys.Down)))
                    {
                        selectedShip = SelectedDown(selectedShip, 5);
                        AudioContent.ricochet5.Play();
                    }

                    // B is checked before confirm here, so pressing both in one frame still sets
                    // the ship while the menu returns to Main.
                    if (ControllerManager.bJustPressed1)
                    {
                        currentMenuState = EquipmentMenuState.Main;
                    }

                    if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
                    {
                        // Only the session's currentShip changes, and SaveAndExit writes it to the
                        // save. Within this class, Player.Players[0].playerShip is set only in the
                        // constructor.
                        playerEquipment.currentShip = selectedShip;
                    }
                break;

                case EquipmentMenuState.StartMission:

                    // Saves first, then requests LevelSelect after SaveAndExit's own CampaignMenu
                    // request.
                    if (ControllerManager.startJustPressed1 || ControllerManager.aJustPressed1)
                    {
                        SaveAndExit();
                        ChangeState(GameState.LevelSelect);
                        AudioContent.ricochet5.Play();
                    }
                break;
            }
        }

        /// <summary>
        /// Update calls this first, so the funds timer counts down every frame in every sub-menu,
        /// not only while the message is drawn.
        /// </summary>
        private void UpdateTimers(GameTime gameTime)
        {
            //** Timers for showing insufficient funds
            showNotEnoughMoney.Update(gameTime);
        }

        /// <summary>
        /// Charges for the weapon under the cursor in the selected slot. It returns true only when
        /// the money covered the price and the purchase was recorded. The tutorial flag is cleared
        /// on every attempt, whether it is paid or not.
        /// </summary>
        private bool PurchaseWeapon()
        {
            Config.weaponTutorialOn = false;

            bool couldPurchase = false;

            // Price = weaponCost of the type at the cursor × the modifier for this slot and list
            // position, then cast to int. For example, a cost of 1000 and a modifier of 1.5 give
            // 1500. The cast drops any fractional part of the product.
            int price = (int)(PlayerEquipment.weaponCost[weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon]] * PlayerEquipment.weaponCostModifier [selectedWeaponSlot] [selectedWeapon]);

            if (Player.Players[0].money >= price)
            {
                // Records the list position, not the type, as purchased, matching the Contains
                // checks in Update and Draw.
                weaponSlotStructs[selectedWeaponSlot].purchasedWeapons.Add(selectedWeapon);

                Player.Players[0].money -= price;

                couldPurchase = true;
            }
            else
            {
                showNotEnoughMoney.ResetTimer(1.5f);
            }

            return couldPurchase;
        }

        private void PurchaseWeaponSlot()
        {

        }

        #region Navigation

        /// <summary>
        /// Wraps to count − 1 from 0, otherwise steps back one. With count 4, selected 0 gives 3
        /// and selected 2 gives 1. The decrement changes only the parameter, and count must be at
        /// least 1 for the result to be a valid index.
        /// </summary>
        private int SelectedUp(int selected, int count)
        {
            return (selected == 0) ? count - 1 : --selected;
        }

        /// <summary>
        /// Wraps to 0 from count − 1, otherwise steps forward. With count 4, selected 3 gives 0 and
        /// selected 1 gives 2.
        /// </summary>
        private int SelectedDown(int selected, int count)
        {
            return (selected == count - 1) ? 0 : ++selected;
        }

        #endregion

        /// <summary>
        /// Draws the background, then the screen for the current sub-menu, then the colour legend
        /// and money shared by every sub-menu. Text colours follow the legend: white purchased, red
        /// unaffordable, blue equipped, green buyable, yellow cursor.
        /// </summary>
        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Draw(spriteBatch);

            equipmentItemSpacing = 35;

            // Origin of the left column for the main and slot lists, with row i at Y 200 + 35·i.
            // Sub-menus reuse it to keep the chosen main entry or slot highlighted in red.
            Vector2 selectGeneralPos = new Vector2(90, 200);
            // Where prices are drawn; the "Owned" text goes at (700, 480) instead.
            Vector2 costPosition = new Vector2(720, 480);

            switch (currentMenuState)
            {
                case EquipmentMenuState.Main:

                    for (int i = 0; i < mainItems.Count(); i++)
                    {
                        spriteBatch.DrawString(Fonts.kooten, mainItems[i],
                            new Vector2(selectGeneralPos.X, selectGeneralPos.Y + (equipmentItemSpacing * i)),
                            (selectedItem == i) ? Color.Red : Color.White);
                    }

                    // Six entries indexed by selectedItem, so they must stay in step with
                    // mainItems.
                    string[] mainDescription = new string[6];
                    mainDescription[0] = "Buy And Equip Weapons \nFor Your Ship";
                    mainDescription[1] = "Select And Updgrade \nYour Ship's Armor To \nReduce Damage Taken";
                    mainDescription[2] = "Shields Absorb Damage \nFor A Short Time";
                    mainDescription[3] = "Choose Your Ship";
                    mainDescription[4] = "Save And Go To Level \nSelect";
                    mainDescription[5] = "Retrun To Main Menu";

                    spriteBatch.DrawString(Fonts.kootenSmall, mainDescription[selectedItem], new Vector2(85, 570), Color.White);

                    // Loadout summary: the two weapon slot names, then fixed labels for shield,
                    // armor and ship.
                    string[] loadoutItems = new string[5];
                    loadoutItems[0] = weaponSlotStructs[0].name;
                    loadoutItems[1] = weaponSlotStructs[1].name;
                    loadoutItems[2] = "Shield ";
                    loadoutItems[3] = "Armor ";
                    loadoutItems[4] = "Ship Color ";

                    string[] gearItems = new string[5];
                    // The stored integers are cast to enums so that ToString gives names. Armor
                    // uses the ShipEngine enum, the same one the armor list draws from.
                    gearItems[0] = ((PlayerEquipment.PlayerWeaponType)weaponSlotStructs[0].currentWeapon).ToString();
                    gearItems[1] = ((PlayerEquipment.PlayerWeaponType)weaponSlotStructs[1].currentWeapon).ToString();
                    gearItems[2] = ((PlayerEquipment.ShipShield)playerEquipment.equippedShield).ToString();
                    gearItems[3] = ((PlayerEquipment.ShipEngine)playerEquipment.equippedArmor).ToString();
                    gearItems[4] = ((PlayerEquipment.ShipSkins)playerEquipment.currentShip).ToString();

                   for (int i = 0; i < loadoutItems.Count(); i++)
                   {
                       float textX = 850;

                       spriteBatch.DrawString(Fonts.kooten,
                           loadoutItems[i],
                           new Vector2(600, 140 + (i * equipmentItemSpacing)),
                           Color.Yellow);

                       // The first two rows are weapon slots. A slot that is not available shows
                       // "Locked" in red instead of its weapon.
                       if (i < 2)
                       {
                           spriteBatch.DrawString(Fonts.kooten,
                              (weaponSlotStructs[i].slotAvailable) ? gearItems[i] : "Locked",
                              new Vector2(textX, 140 + (i * equipmentItemSpacing)),
                              (weaponSlotStructs[i].slotAvailable) ? Color.White : Color.Red);
                        }
                        else
                        {
                            spriteBatch.DrawString(Fonts.kooten,
                            gearItems[i],
                            new Vector2(textX, 140 + (i * equipmentItemSpacing)),
                            Color.White);
                        }
                    }                  

                    break;

                case EquipmentMenuState.WeaponSlotSelect:

                    for (int i = 0; i < weaponSlotStructs.Count(); i++)
                    {
                        // A locked slot is green when its unlockCost fits current money and red
                        // otherwise. Available slots stay white, and the cursor row is yellow over
                        // both.
                        Color slotStatusColor = Color.White; 

                        if (!weaponSlotStructs[i].slotAvailable)
                        {
                            if(weaponSlotStructs[i].unlockCost <= Player.Players[0].money)
                            {
                                slotStatusColor = Color.Green;
                            }
                            else
                            {
                                slotStatusColor = Color.Red;
                            }
                        }

                        spriteBatch.DrawString(Fonts.kooten, weaponSlotStructs[i].name,
                            new Vector2(selectGeneralPos.X, selectGeneralPos.Y + (equipmentItemSpacing * i)),
                            (selectedWeaponSlot == i) ? Color.Yellow : slotStatusColor);
                    }

                    // Two descriptions, one per slot, indexed by selectedWeaponSlot.
                    string[] slotDescriptions = new string[2];
                    slotDescriptions[0] = "Single Gun On The \nNose Of The Ship";
                    slotDescriptions[1] = "Dual Guns On The \nWings Of The Ship";

                    spriteBatch.DrawString(Fonts.kootenSmall,slotDescriptions[selectedWeaponSlot], new Vector2(85, 570), Color.White);

                    Color costColor = Color.Green;

                    // The cost colour is worked out for every slot but is shown only when the slot
                    // is locked.
                    if (weaponSlotStructs[selectedWeaponSlot].unlockCost > Player.Players[0].money)
                        costColor = Color.Red;

                    if (!weaponSlotStructs[selectedWeaponSlot].slotAvailable)
                    {
                        spriteBatch.DrawString(Fonts.kooten, weaponSlotStructs[selectedWeaponSlot].unlockCost.ToString(),
                        costPosition, costColor);
                    }
                    else
                    {
                        spriteBatch.DrawString(Fonts.kooten, "Owned",
                        new Vector2(700, 480), Color.Blue);
                    }
                    
                    // Shows the name of the slot's current weapon under the list.
                    spriteBatch.DrawString(Fonts.kooten, ((PlayerEquipment.PlayerWeaponType)weaponSlotStructs[selectedWeaponSlot].currentWeapon).ToString(), 
                        new Vector2(380, 480), Color.Yellow);

                    ShowInsufficientFunds(spriteBatch);

                    break;

                case EquipmentMenuState.WeaponSelect:

                    // Colours are layered, with later checks overriding earlier ones: green by
                    // default, red if the price exceeds money, white if owned, blue if equipped,
                    // yellow at the cursor. So an owned, equipped weapon away from the cursor
                    // shows blue.
                    for (int i = 0; i < weaponSlotStructs[selectedWeaponSlot].availableWeapons.Count(); i++)
                    {
                        Color textColor = Color.Green;

                        // Compares the product with money without the int cast that PurchaseWeapon
                        // applies to the price.
                        if (PlayerEquipment.weaponCost[weaponSlotStructs[selectedWeaponSlot].availableWeapons[i]] * PlayerEquipment.weaponCostModifier[selectedWeaponSlot] [i] > Player.Players[0].money)
                            textColor = Color.Red;

                        if(weaponSlotStructs[selectedWeaponSlot].purchasedWeapons.Contains(i))
                            textColor = Color.White;

                        if (weaponSlotStructs[selectedWeaponSlot].currentWeapon == weaponSlotStructs[selectedWeaponSlot].availableWeapons[i])
                            textColor = Color.Blue;

                        if (i == selectedWeapon)
                            textColor = Color.Yellow;

                        spriteBatch.DrawString(Fonts.kooten, 
                            ((PlayerEquipment.PlayerWeaponType)weaponSlotStructs[selectedWeaponSlot].availableWeapons[i]).ToString(),
                            new Vector2(equipmentItemStartPos.X, equipmentItemStartPos.Y + (equipmentItemSpacing * i)), textColor);
                    }

                    // Keeps the chosen slot's name highlighted in red in the left column.
                    spriteBatch.DrawString(Fonts.kooten, weaponSlotStructs[selectedWeaponSlot].name, new Vector2(selectGeneralPos.X, selectGeneralPos.Y + (equipmentItemSpacing * selectedWeaponSlot)), Color.Red);

                    //Weapon info
                    string rofDisplay = "";

                    // When the selected weapon's name equals this literal, the rate of fire shown
                    // is the fixed text "10" instead of its rateOfFire value.
                    if (playerEquipment.WeaponFromEnum((PlayerEquipment.PlayerWeaponType)weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon]).name == "Campaing Gatling Gun")
                    {
                        rofDisplay = "10";
                    }
                    else
                    {
                        rofDisplay = playerEquipment.WeaponFromEnum((PlayerEquipment.PlayerWeaponType)weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon]).rateOfFire.ToString();
                    }

                    // Stats line at (380, 480), showing damage and the rate-of-fire text chosen
                    // above.
                    spriteBatch.DrawString(Fonts.kooten, "Dmg " + playerEquipment.WeaponFromEnum((PlayerEquipment.PlayerWeaponType)weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon]).damage.ToString() + "  " + 
                        "Rof " + rofDisplay,
                        new Vector2(380, 480), Color.Yellow);

                    Color weaponCostColor = Color.Green;

                    if (PlayerEquipment.weaponCost[weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon]] * PlayerEquipment.weaponCostModifier[selectedWeaponSlot] [selectedWeapon]> Player.Players[0].money)
                            weaponCostColor = Color.Red;

                    // Weapons not yet owned show their price; owned ones show "Owned".
                    if(!weaponSlotStructs[selectedWeaponSlot].purchasedWeapons.Contains(selectedWeapon))
                        spriteBatch.DrawString(Fonts.kooten, (PlayerEquipment.weaponCost[weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon]] * PlayerEquipment.weaponCostModifier[selectedWeaponSlot] [selectedWeapon]).ToString(),
                            costPosition, weaponCostColor);
                    else
                    {
                        ShowOwned(spriteBatch);
                    }

                    // Draws the weapon's texture beside the cursor row at Y 120 +
                    // 35·selectedWeapon, so row 2 is drawn at Y 190.
                    spriteBatch.Draw(playerEquipment.WeaponFromEnum((PlayerEquipment.PlayerWeaponType) weaponSlotStructs[selectedWeaponSlot].availableWeapons[selectedWeapon]).texture,
                        new Vector2(900, 120 + (equipmentItemSpacing * selectedWeapon)),
                        Color.White);



                    // Indexed by selectedWeapon's list position, so this lookup stays in range
                    // only while a slot's availableWeapons has at most six entries.
                    string[] descriptions = new string[6];
                    descriptions[0] = "Rapid Fire Striaght Ahead";
                    descriptions[1] = "Laser Fires Straight Ahead";
                    descriptions[2] = "Fires 5 Bullets Spread Out";
                    descriptions[3] = "Fire Rate Increases \nWhile Firing";
                    descriptions[4] = "Missile That Locks Onto \nTargets In Range";
                    descriptions[5] = "Large Cannon Blast";

                    spriteBatch.DrawString(Fonts.kootenSmall, descriptions[selectedWeapon], new Vector2(85, 570), Color.White);

                    ShowInsufficientFunds(spriteBatch);
                    break;

                case EquipmentMenuState.ArmorUpgrade:
                
                    // Colours the four tiers in layers: unlocked white, locked red or green by
                    // cost, equipped blue, cursor yellow.
                    for (int i = 0; i < 4; i++)
                    {
                        Color textColor = Color.White;
                        
                        if (!playerEquipment.unlockedArmor[i])
                        {
                            if (PlayerEquipment.armorCost[i] > Player.Players[0].money)
                            {
                                textColor = Color.Red;
                            }
                            else
                            {
                                textColor = Color.Green;
                            }
                        }

                        if (playerEquipment.equippedArmor == i)
                        {
                            textColor = Color.Blue;
                        }

                        if (selectedArmor == i)
                        {
                            textColor = Color.Yellow;
                        }

                        spriteBatch.DrawString(Fonts.kooten, ((PlayerEquipment.ShipEngine)i).ToString(), 
                            new Vector2(equipmentItemStartPos.X, equipmentItemStartPos.Y  + (i * equipmentItemSpacing)), 
                            textColor);
                    }

                    // The white start value is always replaced: red when the tier costs more than
                    // current money, green otherwise.
                    Color armorCostColor = Color.White;

                    if(PlayerEquipment.armorCost[selectedArmor] > Player.Players[0].money)
                    {
                        armorCostColor = Color.Red;
                    }
                    else
                    {
                        armorCostColor = Color.Green;

                    }

                    // A price is shown only for tiers that are still locked.
                    if (!playerEquipment.unlockedArmor[selectedArmor])
                    {
                        spriteBatch.DrawString(Fonts.kooten, PlayerEquipment.armorCost[selectedArmor].ToString(), costPosition, armorCostColor);
                    }
                    else
                    {
                        ShowOwned(spriteBatch);
                    }


                    // Four entries indexed by selectedArmor.
                    string[] armorDesc = new string[4];
                    armorDesc[0] = "Take Full Damage";
                    armorDesc[1] = "20% Damage Reduction";
                    armorDesc[2] = "40% Damage Reduction";
                    armorDesc[3] = "60% Damage Reduction";

                    spriteBatch.DrawString(Fonts.kootenSmall, armorDesc[selectedArmor], new Vector2(85, 570), Color.White);

                    ShowInsufficientFunds(spriteBatch);

                    // Keeps "Armor" highlighted in the left column at Y 200 + 35·1 = 235, since
                    // selectedItem is 1 while this sub-menu is open.
                    spriteBatch.DrawString(Fonts.kooten, mainItems[selectedItem], new Vector2(selectGeneralPos.X, selectGeneralPos.Y + (equipmentItemSpacing * selectedItem)), Color.Red);

                    break;

                case EquipmentMenuState.ShieldUpgrade:

                    // Uses the same colour layering as armor for the four shield tiers.
                    for (int i = 0; i < 4; i++)
                    {
                        Color textColor = Color.White;
                        
                        if (!playerEquipment.unlockedShields[i])
                        {
                            if (PlayerEquipment.shieldCost[i] > Player.Players[0].money)
                            {
                                textColor = Color.Red;
                            }
                            else
                            {
                                textColor = Color.Green;
                            }
                        }

                        else
                        {
                            textColor = Color.White;
                        }

                        if (i == playerEquipment.equippedShield)
                        {
                            textColor = Color.Blue;
                        }

                        if(selectedShield == i)
                        {
                            textColor = Color.Yellow;
                        }

                        spriteBatch.DrawString(Fonts.kooten, ((PlayerEquipment.ShipShield)i).ToString(), 
                            new Vector2(equipmentItemStartPos.X, equipmentItemStartPos.Y  + (i * equipmentItemSpacing)), 
                            textColor);
                    }

                    // The shield screen draws its own funds message at (700, 500) instead of
                    // calling ShowInsufficientFunds, which draws at (860, 480).
                    if (showNotEnoughMoney.running)
                    {
                        spriteBatch.DrawString(Fonts.kootenLarge, "Insufficient Funds", new Vector2(700, 500), Color.Red);
                    }

                    Color shieldCostColor = Color.White;

                    if (PlayerEquipment.shieldCost[selectedShield] > Player.Players[0].money)
                    {
                        shieldCostColor = Color.Red;
                    }
                    else
                    {
                        shieldCostColor = Color.Green;
                    }

                    if (!playerEquipment.unlockedShields[selectedShield])
                    {
                        spriteBatch.DrawString(Fonts.kooten, PlayerEquipment.shieldCost[selectedShield].ToString(), costPosition, shieldCostColor);
                    }
                    else
                    {
                        ShowOwned(spriteBatch);
                    }

                    // Four entries indexed by selectedShield.
                    string[] shieldDesc = new string[4];
                    shieldDesc[0] = "No Shield";
                    shieldDesc[1] = "Front Shield for 5 Seconds";
                    shieldDesc[2] = "Full Shield For 5 Seconds";
                    shieldDesc[3] = "Full Shield For 10 Seconds";

                    spriteBatch.DrawString(Fonts.kootenSmall, shieldDesc[selectedShield], new Vector2(85, 570), Color.White);

                    spriteBatch.DrawString(Fonts.kooten, mainItems[selectedItem], new Vector2(selectGeneralPos.X, selectGeneralPos.Y + (equipmentItemSpacing * selectedItem)), Color.Red);

                    break;

                case EquipmentMenuState.ShipSelect:
                    Color shipTextColor = Color.White;

                    // The current ship is blue, others white, and the cursor row yellow. There is
                    // no cost colouring because ships are not bought here.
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

                        spriteBatch.DrawString(Fonts.kooten,
                            ((PlayerEquipment.ShipSkins)i).ToString(),
                            new Vector2(equipmentItemStartPos.X, equipmentItemStartPos.Y + (equipmentItemSpacing * i)),
                            (i == selectedShip) ? Color.Yellow : shipTextColor);
                    }

                    // Previews the ship under the cursor, which may differ from the current ship.
                    spriteBatch.Draw(ContentLoader.ship[selectedShip], new Vector2(360, 320), Color.White);

                    string[] shipDescription = new string[5];
                    shipDescription[0] = "Our Newest Prototype \nShip Built With Cutting \nEdge Technology \nGood All Around";
                    shipDescription[1] = "Light Fighter Captured \nDurring A Raid Of A \nPirate Encampment";
                    shipDescription[2] = "Heavy Strike Fighter \nSmall In Size But Has \nA Nanotube Hull";
                    shipDescription[3] = "Medium Intercepter \nFound Unmanned From \nUnknown Origins \nDurring A Scouting Patrol";
                    shipDescription[4] = "No Information \nUnknown Origins";

                    spriteBatch.DrawString(Fonts.kootenSmall, shipDescription[selectedShip], new Vector2(85, 570), Color.White);

                    // Stats used only for display, indexed by selectedShip along with the five
                    // descriptions.
                    string[] shipSpeed = new string[5];
                    shipSpeed[0] = "10";
                    shipSpeed[1] = "14";
                    shipSpeed[2] = "6";
                    shipSpeed[3] = "8";
                    shipSpeed[4] = "12";

                    string[] shipHealth = new string[5];
                    shipHealth[0] = "50";
                    shipHealth[1] = "30";
                    shipHealth[2] = "70";
                    shipHealth[3] = "60";
                    shipHealth[4] = "40";

                    spriteBatch.DrawString(Fonts.kooten, "Health: " + shipHealth[selectedShip] + "    Speed: " + shipSpeed[selectedShip],
                        new Vector2(380, 480), Color.White);

                     spriteBatch.DrawString(Fonts.kooten, mainItems[selectedItem], new Vector2(selectGeneralPos.X, selectGeneralPos.Y + (equipmentItemSpacing * selectedItem)), Color.Red);

                     // Repeats Update's B check, so a B press returns to Main through either path.
                     if (ControllerManager.bJustPressed1)
                     {
                         currentMenuState = EquipmentMenuState.Main;
                     }

                    break;
            }

            // Legend drawn over every sub-menu at x 850, listing what each text colour means.
            spriteBatch.DrawString(Fonts.kooten, "Purchased", new Vector2(850, 480), Color.White);
            spriteBatch.DrawString(Fonts.kooten, "Insufficient funds", new Vector2(850, 510), Color.Red);
            spriteBatch.DrawString(Fonts.kooten, "Equipped", new Vector2(850, 540), Color.Blue);
            spriteBatch.DrawString(Fonts.kooten, "Not Purchased", new Vector2(850, 570), Color.Green);
            spriteBatch.DrawString(Fonts.kooten, "Cursor Index", new Vector2(850, 600), Color.Yellow);

            // Player one's money, drawn in every sub-menu.
            spriteBatch.DrawString(Fonts.kootenLarge, Player.Players[0].money.ToString(), new Vector2(90, 472), Color.Yellow);
        }

        /// <summary>
        /// Static, so it reads no instance state. It draws at a fixed spot to the left of
        /// costPosition.
        /// </summary>
        static private void ShowOwned(CustomSpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Fonts.kooten, "Owned", new Vector2(700, 480), Color.Blue);
        }

        /// <summary>
        /// Draws the funds warning only while the timer that Update advances is running.
        /// </summary>
        private void ShowInsufficientFunds(CustomSpriteBatch spriteBatch)
        {
            if (this.showNotEnoughMoney.running)
            {
                spriteBatch.DrawString(Fonts.kootenLarge, "Insufficient Funds", new Vector2(860, 480), Color.Red);
            }
        }

        /// <summary>
        /// Returns every cursor to its first entry and clears the flags. It leaves
        /// currentMenuState, the equipment, the slots and the funds timer as they are.
        /// </summary>
        public void Reset()
        {
            selectedItem = 0;

            selectedWeaponSlot = 0;
            selectedWeapon = 0;

            selectedArmor = 0;
            selectedShield = 0;

            selectedShip = 0;

            startMission = false;

            surePurchase = false;
            doPurchase = false;
        }
    }
}
