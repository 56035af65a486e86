namespace GameSetup
{
    /// <summary>
    /// Determines the current input state of the player equipment screen
    /// </summary>
    enum EquipmentMenuState
    {
        Main,
        WeaponSlotSelect,
        WeaponSelect,
        ArmorUpgrade,
        ShieldUpgrade,
        StartMission,
        ShipSelect,
    }
}
