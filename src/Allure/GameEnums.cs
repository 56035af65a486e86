/*
 * Declares shared enumerations for actor kinds, control styles, difficulty, game modes, screen
 * states, enemy kinds, power-ups, sounds and weapon power-ups, plus a small interface that gives
 * an enemy its kind and health. No enum sets explicit values, so each member's number is its
 * position counted from zero, and inserting or reordering members shifts every later number.
 */
using System;

namespace Allure
{
    public enum ActorType
    {
        Enemy,
        Player,
        Turret,
        Boss
    }
 
    /// <summary>
    /// The different control types
    /// </summary>
    public enum ControlStyle
    {
        style1,
        style2,
        style3
    }

    /// <summary>
    /// Members run from Easy at 0 to Insane at 3, so numeric comparisons between difficulties
    /// follow this order.
    /// </summary>
    public enum Difficulty
    {
        Easy,
        Medium,
        Hard,
        Insane
    }

    public enum GameMode
    {
        Campaign,
        Arcade,
        TankMayhem,
        MissleMadness,
        TestingMode
    }

    /// <summary>
    /// Sets the current game state
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// TitleScreen is the zero value, so a GameState field left at its default reads as
        /// TitleScreen.
        /// </summary>
        TitleScreen,
        MainMenu,
        CampaignMenu,
        WeaponPurchaseScreen,
        MiniGameSelect,
        LevelSelect,
        InstructionScreen,
        Gallery,
        PlayingState,
        PlayerSignIn,
        Options,
        GameOver,
        HighScores,
        PurchaseScreen,
        PressStartScreen,
        Credits,
        MapEditor,
        TileSafeSetting,
        LevelCompleted,
        JetGameOver,
        TankGameOver,
        TestingState,
        LoadScreen,
        VolumeAdjustScreen,
        CampaignInfoScreen,
        ArcadeInfoScreen,
        ArcadeShipSelect,
        ButtonInfoScreen,
    }
 
    /// <summary>
    /// Each numbered variant, such as Scyde1 to Scyde4, is its own member rather than a base kind
    /// plus a number.
    /// </summary>
    public enum EnemyType
    {
        CannonTank1,
        CannonTank2,
        CannonTank3,
        CannonTank4,
        Scyde1,
        Scyde2,
        Scyde3,
        Scyde4,
        Thopter1,
        Thopter2,
        Thopter3,
        Thopter4,
        DoubleTank1,
        DoubleTank2,
        DoubleTank3,
        DoubleTank4,
        Valkyre1,
        Valkyre2,
        Valkyre3,
        Valkyre4,
        Weaver1,
        Weaver2,
        Weaver3,
        Weaver4,
        Megas1,
        Megas2,
        Megas3,
        Megas4,
        Wrath1,
        Wrath2,
        Striker1,
        Striker2,
        RocketTank1,
        RocketTank2,
        RiffleTank1,
        RiffleTank2,
        LaserTank1,
        LaserTank2,
        Ship1,
        Ship2,
        Ship3,
        Ship4,
        Ship5,
        AlienCannon,
        AlienGun,
        SpaceStationBoss,
        TankBoss,
        TrainBoss,
        ShipBoss,
        SpinBoss,
        Luka1,
        Luka2,
        Luka3,
        Luka4,
        Loka1,
        Loka2,
        Loka3,
        Loka4,
        LaserTurret1,
        LaserTurret2,
        RocketTurret1,
        RocketTurret2,
        RiffleTurret1,
        RiffleTurret2,
        DoubleTurret1,
        DoubleTurret2,
        Rocket,
        /// <summary>
        /// NONE sits among the other members rather than first, so it is not the default;
        /// default(EnemyType) is CannonTank1, the zero value.
        /// </summary>
        NONE,
        DragonShipEnemyBoss,
        StrikeTankBoss,
        LukaBoss,
        TankBoss2,
        StrikeJetBoss2,
        Diver, GoldCarrier, GoldSkimmer, GoldTri, Skimmer, Tri, GoldBuzz, BlueDB, rShipFlipped_f2
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal to the assembly; implementers must
    /// provide both properties with get and set.
    /// </summary>
    interface IEnemy
    {
        /// <summary>
        /// Enemy Type
        /// </summary>
        EnemyType enemyType { get; set; }
        int health { get; set; }
    }

    public enum PowerupType
    {
        OneUp,
        FiveHundredPoints,
        bomb,
        god,
        power,
        repair,
        speed
    }

    public enum Sounds
    {
        collision1,
        collision2,
        collision3,
        collision4,
        explosion1,
        laser1,
        laser2,
        laser3,
        missle1,
        ricochet5,
        shot1,
        shot2
    }

    /// <summary>
    /// Used to find the current PowerUp type
    /// </summary>
    public enum WeaponPowerupType
    {
        /// <summary>
        /// None is the zero value, so an unset WeaponPowerupType reads as None.
        /// </summary>
        None,
        Laser,
        Missile,
        SpreadGun,
        MachineGun,
    }
}
