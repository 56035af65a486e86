/*
 * Holds a ship loadout: armor and shield unlock flags with their costs, the selected ship, weapon
 * slot tables and weapon purchase costs. It also has a factory that turns a weapon number into a
 * Weapon. The cost tables, slot tables and ship skin are static, so every instance shares them.
 * Unlock flags, equipped indices and the playerWeapon array belong to each instance.
 */
using System.Collections.Generic;



namespace Allure
{
    public class PlayerEquipment
    {
        public enum ShipShield { None, Front, Normal, Enhanced}
        public enum ShipEngine { Normal, Medium, Heavy, VeryHeavy }
        public enum ShipSkins { Dragonbane, Loki, Spire, Wrath, Dragonship }
        /// <summary>
        /// The order matters because WeaponFromInt casts an int straight to this enum: 0 is
        /// MachineGun, 5 is Cannon and 6 is None.
        /// </summary>
        public enum PlayerWeaponType { MachineGun, Laser, SpreadGun, GatlingGun, HomingMissiles, Cannon,  None}

        public static int startingMoney = 500;

        //Armor
        public List<bool> unlockedArmor = new List<bool>(4) { true, false, false, false };
        public int equippedArmor = 0;
        /// <summary>
        /// These four costs line up by index with the four unlockedArmor flags. Index 0 costs
        /// nothing and starts unlocked.
        /// </summary>
        public static List<int> armorCost = new List<int>(4) {0, 3000, 5000, 10000};
        //Shields
        public ShipShield currentShield = 0;
        public List<bool> unlockedShields = new List<bool>(4) { true, false, false, false };
        public int equippedShield;
        public static List<int> shieldCost = new List<int>(4) { 0, 3000, 5000, 7500 };

        public int currentShip = 1;
        public static ShipSkins shipSkin = ShipSkins.Dragonbane;
        //*************SLOTS************        
        //Weapon Slots Available
        public static int[] slotAvailableWeapons1 = { 0,1,2,3,4,5};
        public static int[] slotAvailableWeapons2 = { 0, 1, 2, 3, 4, 5 };
        //buy and upgrade costs
        public static int[] weaponCost = { 500, 1000, 1000, 1000, 2000, 3000 };//for each weapon
        public static List<float[]> weaponCostModifier = new List<float[]>(6) {
            new float[] {1f, 1f, 1f, 1f, 1f, 1f},
            new float[] {2f, 2f, 2f, 2f, 2f, 2f},
            new float[] {2f, 2f, 2f, 2f, 2f, 2f},
            new float[] {2f, 2f, 2f, 2f, 2f, 2f},
            new float[] {2f, 2f, 2f, 2f, 2f, 2f},
            new float[] {3f, 3f, 3f, 3f, 3f, 3f}
        };
        
        //what weapons are equipped to slots
        public static int[] weaponInSlots = { 6, 6, 6, 6, 6, 6}; 
        public bool[] weaponSlotUnlocked = { true, true, true};
        /// <summary>
        /// All four entries start out null until something assigns them.
        /// </summary>
        public Weapon[] playerWeapon = new Weapon[4];

        /// <summary>
        /// Casting an int to an enum never throws. Any value outside 0 to 5, including 6 for None,
        /// matches no branch in WeaponFromEnum and comes back as null.
        /// </summary>
        public Weapon WeaponFromInt(int weaponNumber)
        {
            return WeaponFromEnum((PlayerWeaponType)weaponNumber);
        }
        /// <summary>
        /// Calls the Weapon factory that matches the type. For None or any unmatched value, weapon
        /// stays null and null is returned, so callers must check the result.
        /// </summary>
        public Weapon WeaponFromEnum(PlayerWeaponType weaponType)
        {
            Weapon weapon = null;

            if (weaponType == PlayerWeaponType.MachineGun)
            {
                weapon = Weapon.CampaignMachineGun();
            }
            else if (weaponType == PlayerWeaponType.Laser)
            {
                weapon = Weapon.CampaignLasers();
            }
            else if (weaponType == PlayerWeaponType.SpreadGun)
            {
                weapon = Weapon.CampaignSpread();
            }
            else if (weaponType == PlayerWeaponType.GatlingGun)
            {
                weapon = Weapon.CampaignGatlingGun();
            }
            else if (weaponType == PlayerWeaponType.HomingMissiles)
            {
                weapon = Weapon.CampaignHomingMissle();
            }
            else if (weaponType == PlayerWeaponType.Cannon)
            {
                weapon = Weapon.CampaignCannon();
            }

            return weapon;
        }
    }
}
