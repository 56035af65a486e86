using System.Collections.Generic;

namespace GameSetup
{
    /// <summary>
    /// Used for saving data for each purchased Weapon slot
    /// </summary>
    public struct WeaponSlotStruct
    {
        public string name;
        public bool slotAvailable;
        public List<int> availableWeapons;
        public List<int> purchasedWeapons;
        public int unlockCost;
        /// <summary>
        /// Scales the cost of purchases in this slot.
        /// </summary>
        public float CostModifier;
        public int powerLevel;
        public int currentWeapon;
        public List<int> weaponCost;

    }
}
