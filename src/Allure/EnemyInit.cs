/*
 * Builds Enemy objects for the spawner and script system by turning a type name into a fully
 * set-up enemy. SpawnType resolves the name to an EnemyType value and walks a long chain of
 * per-type branches. Each regular branch passes a texture, EnemySettings health and speed, an AI
 * script and a weapon from a Weapon factory into the general SetupEnemy overload. That overload
 * constructs the Enemy, tags its type, sets ground shadows on the body and any turret when
 * HasGroundShadow says so, and stores a clone of the weapon. Boss types go straight to Boss
 * loaders instead. The Rocket type uses a weaponless overload that adjusts its collision
 * rectangle, and the only shared state read here is the global Enemy.Enemies collection, counted
 * each time a weapon is made.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Linq;

namespace Allure
{
    /// <summary>
    /// Every member is static, so callers reach it as EnemyInit.SpawnType(...) or
    /// EnemyInit.SetupEnemy(...) and no instance state exists between calls.
    /// </summary>
    class EnemyInit
    {
        /// <summary>
        /// Minimum distance away from a player for a new object to spawn. (m)
        /// </summary>
        public static int defaultPlayerRadius = 500;

        /// <summary>
        /// This class defines how an enemy is setup. This class is used by the spawner and script to create enemy.
        /// </summary>
        public static Enemy SetupEnemy(Texture2D texture, Vector2 position, int health, Vector2 speed, Enemy.AIScript ai, Weapon weapon, EnemyType enemyType, bool hasTurret, Texture2D turretTexture, Vector2 turretOriginOffset, Vector2 turretPosOffset)
        {
            // The size given to the constructor is the texture's own width and height in pixels,
            // so texture must be non-null because Width and Height are read first. The seventh
            // argument is fixed to true in this overload, and hasTurret, the turret texture and
            // both turret offsets are forwarded unchanged from the caller.
            Enemy e = new Enemy(texture, position, new Vector2(texture.Width, texture.Height), speed, health, ai, true, hasTurret, turretTexture, turretOriginOffset, turretPosOffset);
            // SpawnType supplies the value found by its name search here, which is AlienCannon
            // when the name matched no enum member.
            e.enemyType = enemyType;
            // HasGroundShadow is asked on the new instance with the type passed in. When it
            // returns false, both shadow flags stay as the constructor left them.
            if (e.HasGroundShadow(enemyType))
            {
                e.groundShadow = true;
                // Guarded so an enemy built with hasTurret false, as the CannonTank branches do,
                // does not fail here when it has no turret object. The flag is copied to the
                // turret only when one exists.
                if (e.turret != null)
                {
                    e.turret.groundShadow = true;
                }
            }
            // weapon must not be null, because Clone is called on it with no check and a null
            // argument throws NullReferenceException. The enemy keeps the result of this Clone,
            // not the passed reference. Branches that already call Clone therefore clone twice,
            // and branches that pass the factory result directly still get this one Clone.
            e.weapon = weapon.Clone();
            // The enemy is returned without being added to Enemy.Enemies here, so any registration
            // in that collection is up to the caller.
            return e;
        }

        /// <summary>
        /// This class defines how an enemy is setup. This class is used by the spawner and script to create enemy.
        /// </summary>
        public static Enemy SetupEnemy(Texture2D texture, Vector2 position, int health, Vector2 speed, Enemy.AIScript ai, EnemyType enemyType, Texture2D turretTexture)
        {
            // Same construction as the eleven-argument overload, but hasTurret is fixed to false
            // and no offsets are passed. No weapon is assigned or cloned, so the weapon is
            // whatever the Enemy constructor leaves. Within this class, only the Rocket branch of
            // SpawnType calls it, and it passes a null turret texture.
            Enemy e = new Enemy(texture, position, new Vector2(texture.Width, texture.Height), speed, health, ai, true, false, turretTexture);
            // Unlike the other overload, no HasGroundShadow check follows, so ground-shadow flags
            // are never set by this path.
            e.enemyType = enemyType;
            // Compares by reference against the shared ContentLoader texture. For SpawnType's
            // Rocket branch this is true, because that branch passes ContentLoader.eRocket itself.
            if (e.texture == ContentLoader.eRocket)
            {
                // Calls ChangeCollisionRectangle with the factors 0.75 and 0.4, whose effect is
                // defined by that method. Enemies with any other texture keep the rectangle set up
                // by the constructor.
                e.ChangeCollisionRectangle(0.75f, 0.4f);
            }
            // The enemy is returned as built, with no registration or further setup in this
            // method.
            return e;
        }

        /// <summary>
        /// This sets up the basic weapon an enemy will have.
        /// </summary>
        public static Weapon SetupEnemyWeapon(Weapon.WeaponType type, Texture2D texture, float rof, int dmg, float speed, float spreadAmount, int bulletCount)
        {
            // Starts as null and is returned as null when type is none of the four handled values,
            // so a caller passing another WeaponType gets null back.
            Weapon weapon = null;
            // Each branch calls one Weapon factory with ActorType.Enemy and the current
            // Enemy.Enemies.Count(), then clones its result. The texture argument is the only
            // caller value forwarded to the factory.
            if (type == Weapon.WeaponType.Forward)
            {
                // Forward maps to EnemyNormalGun. The third argument is the number of items in
                // Enemy.Enemies at the moment of the call, counted through LINQ's Count().
                weapon = Weapon.EnemyNormalGun(texture, ActorType.Enemy, Enemy.Enemies.Count()).Clone();
            }
            else if (type == Weapon.WeaponType.Missile)
            {
                // Missile maps to the homing missile factory, the same one the RocketTank branches
                // of SpawnType use.
                weapon = Weapon.EnemyHomingMissile(texture, ActorType.Enemy, Enemy.Enemies.Count()).Clone();
            }
            else if (type == Weapon.WeaponType.Spread)
            {
                // Spread maps to EnemySpreadGun.
                weapon = Weapon.EnemySpreadGun(texture, ActorType.Enemy, Enemy.Enemies.Count()).Clone();
            }
            else if (type == Weapon.WeaponType.Sides)
            {
                // Sides maps to EnemyGatlingGun.
                weapon = Weapon.EnemyGatlingGun(texture, ActorType.Enemy, Enemy.Enemies.Count()).Clone();
            }
            // Any WeaponType outside the four checked values reaches here still null.
            return weapon;
        }

        /// <summary>
        /// Sets up the a basic enemy. Quick Spawn for the script system.
        /// </summary>
        public static Enemy SpawnType(EnemyType enemyType, Vector2 position)
        {
            // Converts the enum to its name and hands it to the string overload, which searches
            // the name back into an enum value. The branch is chosen by the name string. If the
            // member's underlying value is 100 or more, the search misses it and the stored
            // enemyType becomes AlienCannon, even though the matching branch still runs.
            return SpawnType(enemyType.ToString(), position);
        }

        /// <summary>
        /// Sets up the a basic enemy. Quick Spawn for the script system.
        /// </summary>
        public static Enemy SpawnType(string enemyTypeString, Vector2 position)
        {
            // Default used when no underlying value from 0 to 99 has this name. The final fallback
            // also tags its enemy with this value. For example, the name "Foo" leaves value as
            // AlienCannon and produces the plain cannon at the end of the method.
            EnemyType value = EnemyType.AlienCannon;
            // Linear search over underlying values 0 through 99. Each integer is cast to EnemyType
            // and its ToString compared with the input. For an integer with no defined member,
            // ToString yields its digits, so a numeric string like "57" can match the cast value
            // 57 when no member named for that value exists.
            for (int i = 0; i < 100; i++)
            {
                // String == is an ordinal, case-sensitive comparison, so "cannontank1" matches no
                // member and keeps the AlienCannon default.
                if (((EnemyType)i).ToString() == enemyTypeString)
                {
                    value = (EnemyType)i;
                    // Stops at the first index whose name matches. Any later index is not checked,
                    // and value keeps that first match.
                    break;
                }
            }

            // Branches compare enemyTypeString directly, not value, so which branch runs does not
            // depend on the search above. Each branch returns at once. Enum member names are
            // distinct, so at most one branch can match, and the order only sets how many
            // comparisons run before a match.
            if (enemyTypeString == EnemyType.CannonTank1.ToString())
            {
                // The CannonTank tiers share the eBullet2 normal gun and the MoveDown script, and
                // differ only in texture and EnemySettings fields. They pass hasTurret false with
                // a null turret texture, yet still forward a turret origin offset of (0,-30) and a
                // position offset of (0,-5) to the constructor.
                return SetupEnemy(ContentLoader.cannonTank, position, EnemySettings.cannonTank1Health, EnemySettings.cannonTank1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, -30), new Vector2(0, -5));
            }
            else if (enemyTypeString == EnemyType.CannonTank2.ToString())
            {
                // Tier 2 uses cannonTank2 and the cannonTank2 settings. Weapon, AI and offsets are
                // identical to tier 1.
                return SetupEnemy(ContentLoader.cannonTank2, position, EnemySettings.cannonTank2Health, EnemySettings.cannonTank2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, -30), new Vector2(0, -5));
            }
            else if (enemyTypeString == EnemyType.CannonTank3.ToString())
            {
                return SetupEnemy(ContentLoader.cannonTank3, position, EnemySettings.cannonTank3Health, EnemySettings.cannonTank3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, -30), new Vector2(0, -5));
            }
            else if (enemyTypeString == EnemyType.CannonTank4.ToString())
            {
                // Tier 4 follows the same pattern with cannonTank4 and its settings.
                return SetupEnemy(ContentLoader.cannonTank4, position, EnemySettings.cannonTank4Health, EnemySettings.cannonTank4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, -30), new Vector2(0, -5));
            }
            else if (enemyTypeString == EnemyType.Scyde1.ToString())
            {
                // The Scyde tiers use the eBullet1 normal gun, MoveDown and zero turret offsets.
                // Only the scyde texture and settings index change from tier to tier.
                return SetupEnemy(ContentLoader.scyde, position, EnemySettings.scyde1Health, EnemySettings.scyde1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Scyde2.ToString())
            {
                return SetupEnemy(ContentLoader.scyde2, position, EnemySettings.scyde2Health, EnemySettings.scyde2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Scyde3.ToString())
            {
                return SetupEnemy(ContentLoader.scyde3, position, EnemySettings.scyde3Health, EnemySettings.scyde3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Scyde4.ToString())
            {
                return SetupEnemy(ContentLoader.scyde4, position, EnemySettings.scyde4Health, EnemySettings.scyde4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Thopter1.ToString())
            {
                // The Thopter tiers are the only branches in this chain that use the GotoRange AI
                // script. The rest of their setup matches the Scyde pattern.
                return SetupEnemy(ContentLoader.thopter, position, EnemySettings.thopter1Health, EnemySettings.thopter1Speed, Enemy.AIScript.GotoRange, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Thopter2.ToString())
            {
                return SetupEnemy(ContentLoader.thopter2, position, EnemySettings.thopter2Health, EnemySettings.thopter2Speed, Enemy.AIScript.GotoRange, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Thopter3.ToString())
            {
                return SetupEnemy(ContentLoader.thopter3, position, EnemySettings.thopter3Health, EnemySettings.thopter3Speed, Enemy.AIScript.GotoRange, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Thopter4.ToString())
            {
                return SetupEnemy(ContentLoader.thopter4, position, EnemySettings.thopter4Health, EnemySettings.thopter4Speed, Enemy.AIScript.GotoRange, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.DoubleTank1.ToString())
            {
                // The DoubleTank tiers are the branches here that pass hasTurret true, each with
                // its own doubleTurret texture and a turret origin offset of (0,-15). They use
                // MoveWithScroll and an eLaser1 normal gun. Because a turret exists, SetupEnemy
                // copies the ground-shadow flag to it when HasGroundShadow is true.
                return SetupEnemy(ContentLoader.doubleTank, position, EnemySettings.doubleTank1Health, EnemySettings.doubleTank1Speed, Enemy.AIScript.MoveWithScroll, Weapon.EnemyNormalGun(ContentLoader.eLaser1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, true, ContentLoader.doubleTurret, new Vector2(0, -15), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.DoubleTank2.ToString())
            {
                return SetupEnemy(ContentLoader.doubleTank2, position, EnemySettings.doubleTank2Health, EnemySettings.doubleTank2Speed, Enemy.AIScript.MoveWithScroll, Weapon.EnemyNormalGun(ContentLoader.eLaser1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, true, ContentLoader.doubleTurret2, new Vector2(0, -15), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.DoubleTank3.ToString())
            {
                return SetupEnemy(ContentLoader.doubleTank3, position, EnemySettings.doubleTank3Health, EnemySettings.doubleTank3Speed, Enemy.AIScript.MoveWithScroll, Weapon.EnemyNormalGun(ContentLoader.eLaser1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, true, ContentLoader.doubleTurret3, new Vector2(0, -15), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.DoubleTank4.ToString())
            {
                // Tier 4 pairs the doubleTank4 body with the doubleTurret4 turret. Each DoubleTank
                // tier pairs its body and turret by matching number in this way.
                return SetupEnemy(ContentLoader.doubleTank4, position, EnemySettings.doubleTank4Health, EnemySettings.doubleTank4Speed, Enemy.AIScript.MoveWithScroll, Weapon.EnemyNormalGun(ContentLoader.eLaser1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, true, ContentLoader.doubleTurret4, new Vector2(0, -15), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.SpaceStationBoss.ToString())
            {
                // Boss types are built entirely by a Boss loader from the position alone and
                // returned as is. None of SetupEnemy's steps run here: no enemyType assignment
                // from value, no HasGroundShadow check and no weapon Clone.
                return Boss.LoadSpaceStationBoss(position);
            }
            else if (enemyTypeString == EnemyType.TankBoss.ToString())
            {
                // The remaining boss branches follow the same pattern, each mapping one boss name
                // to one loader call.
                return  Boss.LoadTankBoss(position);
            }
            else if (enemyTypeString == EnemyType.ShipBoss.ToString())
            {
                return Boss.LoadShipBoss(position);
            }
            else if (enemyTypeString == EnemyType.SpinBoss.ToString())
            {
                return Boss.LoadSpinBoss(position);
            }
            else if (enemyTypeString == EnemyType.StrikeTankBoss.ToString())
            {
                return Boss.LoadStrikeTankBoss(position);
            }
            else if (enemyTypeString == EnemyType.DragonShipEnemyBoss.ToString())
            {
                return  Boss.LoadDragonShipEnemyBoss(position);
            }
            else if (enemyTypeString == EnemyType.LukaBoss.ToString())
            {
                return Boss.LoadLukaBoss(position);
            }
            else if (enemyTypeString == EnemyType.StrikeJetBoss2.ToString())
            {
                // The StrikeJetBoss2 name is served by LoadStrikeJetBoss.
                return Boss.LoadStrikeJetBoss(position);
            }
            else if (enemyTypeString == EnemyType.TankBoss2.ToString())
            {
                // The TankBoss2 name is served by LoadTank2Boss.
                return Boss.LoadTank2Boss(position);
            }
            else if (enemyTypeString == EnemyType.Valkyre1.ToString())
            {
                // The Valkyre tiers read the valkye1Health and valkye1Speed style fields from
                // EnemySettings, and use an EnemyNormalGun built with the eLaser2 texture.
                return SetupEnemy(ContentLoader.valkyre, position, EnemySettings.valkye1Health, EnemySettings.valkye1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Valkyre2.ToString())
            {
                return SetupEnemy(ContentLoader.valkyre2, position, EnemySettings.valkye2Health, EnemySettings.valkye2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Valkyre3.ToString())
            {
                return SetupEnemy(ContentLoader.valkyre3, position, EnemySettings.valkye3Health, EnemySettings.valkye3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Valkyre4.ToString())
            {
                return SetupEnemy(ContentLoader.valkyre4, position, EnemySettings.valkye4Health, EnemySettings.valkye4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Weaver1.ToString())
            {
                // The Weaver tiers are the branches that use the EnemyLaser factory, with eBullet1
                // and a fourth argument of 2 whose meaning is set by that factory.
                return SetupEnemy(ContentLoader.weaver, position, EnemySettings.weaver1Health, EnemySettings.weaver1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyLaser(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count(), 2).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Weaver2.ToString())
            {
                return SetupEnemy(ContentLoader.weaver2, position, EnemySettings.weaver2Health, EnemySettings.weaver2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyLaser(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count(), 2).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Weaver3.ToString())
            {
                return SetupEnemy(ContentLoader.weaver3, position, EnemySettings.weaver3Health, EnemySettings.weaver3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyLaser(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count(), 2).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Weaver4.ToString())
            {
                return SetupEnemy(ContentLoader.weaver4, position, EnemySettings.weaver4Health, EnemySettings.weaver4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyLaser(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count(), 2).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Megas1.ToString())
            {
                // The Megas tiers share the eLaser2 normal gun with the Valkyre tiers.
                return SetupEnemy(ContentLoader.megas, position, EnemySettings.megas1Health, EnemySettings.megas1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Megas2.ToString())
            {
                return SetupEnemy(ContentLoader.megas2, position, EnemySettings.megas2Health, EnemySettings.megas2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Megas3.ToString())
            {
                return SetupEnemy(ContentLoader.megas3, position, EnemySettings.megas3Health, EnemySettings.megas3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Megas4.ToString())
            {
                return SetupEnemy(ContentLoader.megas4, position, EnemySettings.megas4Health, EnemySettings.megas4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eLaser2, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Wrath1.ToString())
            {
                // The Wrath tiers use the eBullet1 normal gun with MoveDown and zero offsets.
                return SetupEnemy(ContentLoader.wrath, position, EnemySettings.wrath1Health, EnemySettings.wrath1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Wrath2.ToString())
            {
                return SetupEnemy(ContentLoader.wrath2, position, EnemySettings.wrath2Health, EnemySettings.wrath2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Striker1.ToString())
            {
                return SetupEnemy(ContentLoader.striker, position, EnemySettings.wrath3Health, EnemySettings.wrath3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Striker2.ToString())
            {
                return SetupEnemy(ContentLoader.striker2, position, EnemySettings.wrath4Health, EnemySettings.wrath4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()).Clone(), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RocketTank1.ToString())
            {
                // The RocketTank tiers use the homing missile factory with the eRocket texture and
                // pass its result without calling Clone, so only SetupEnemy's Clone runs. The tank
                // body has the rocketTank texture and goes through the eleven-argument overload,
                // so the eRocket collision adjustment does not apply to it.
                return SetupEnemy(ContentLoader.rocketTank, position, EnemySettings.rocketTank1Health, EnemySettings.rocketTank1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyHomingMissile(ContentLoader.eRocket, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RocketTank2.ToString())
            {
                return SetupEnemy(ContentLoader.rocketTank2, position, EnemySettings.rocketTank2Health, EnemySettings.rocketTank2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyHomingMissile(ContentLoader.eRocket, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RiffleTank1.ToString())
            {
                // From here through the DoubleTurret branches, every type passes the factory
                // result without its own Clone and uses MoveDown with zero offsets. The RiffleTank
                // tiers are the ones in this run with eBullet2 instead of eBullet1.
                return SetupEnemy(ContentLoader.riffleTank, position, EnemySettings.riffleTank1Health, EnemySettings.riffleTank1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet2, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RiffleTank2.ToString())
            {
                return SetupEnemy(ContentLoader.riffleTank2, position, EnemySettings.riffleTank2Health, EnemySettings.riffleTank2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet2, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.LaserTank1.ToString())
            {
                return SetupEnemy(ContentLoader.laserTank, position, EnemySettings.laserTank1Health, EnemySettings.laserTank1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.LaserTank2.ToString())
            {
                return SetupEnemy(ContentLoader.laserTank2, position, EnemySettings.laserTank2Health, EnemySettings.laserTank2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Luka1.ToString())
            {
                // Luka1 to Luka4 are regular enemies built through SetupEnemy. They are separate
                // from the LukaBoss name, which goes to a Boss loader.
                return SetupEnemy(ContentLoader.luka1, position, EnemySettings.luka1Health, EnemySettings.luka1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Luka2.ToString())
            {
                return SetupEnemy(ContentLoader.luka2, position, EnemySettings.luka2Health, EnemySettings.luka2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Luka3.ToString())
            {
                return SetupEnemy(ContentLoader.luka3, position, EnemySettings.luka3Health, EnemySettings.luka3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Luka4.ToString())
            {
                return SetupEnemy(ContentLoader.luka4, position, EnemySettings.luka4Health, EnemySettings.luka4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Loka1.ToString())
            {
                // The Loka tiers mirror the Luka tiers with their own loka textures and settings.
                return SetupEnemy(ContentLoader.loka1, position, EnemySettings.loka1Health, EnemySettings.loka1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Loka2.ToString())
            {
                return SetupEnemy(ContentLoader.loka2, position, EnemySettings.loka2Health, EnemySettings.loka2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Loka3.ToString())
            {
                return SetupEnemy(ContentLoader.loka3, position, EnemySettings.loka3Health, EnemySettings.loka3Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Loka4.ToString())
            {
                return SetupEnemy(ContentLoader.loka4, position, EnemySettings.loka4Health, EnemySettings.loka4Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.LaserTurret1.ToString())
            {
                // The turret-named types are spawned as standalone enemies with hasTurret false.
                // LaserTurret, RocketTurret and RiffleTurret all get the eBullet1 normal gun.
                return SetupEnemy(ContentLoader.laserTurret, position, EnemySettings.laserTurret1Health, EnemySettings.laserTurret1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.LaserTurret2.ToString())
            {
                return SetupEnemy(ContentLoader.laserTurret2, position, EnemySettings.laserTurret2Health, EnemySettings.laserTurret2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RocketTurret1.ToString())
            {
                return SetupEnemy(ContentLoader.rocketTurret, position, EnemySettings.rocketTurret1Health, EnemySettings.rocketTurret1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RocketTurret2.ToString())
            {
                return SetupEnemy(ContentLoader.rocketTurret2, position, EnemySettings.rocketTurret2Health, EnemySettings.rocketTurret2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RiffleTurret1.ToString())
            {
                return SetupEnemy(ContentLoader.riffleTurret, position, EnemySettings.riffleTurret1Health, EnemySettings.riffleTurret1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.RiffleTurret2.ToString())
            {
                return SetupEnemy(ContentLoader.riffleTurret2, position, EnemySettings.riffleTurret2Health, EnemySettings.riffleTurret2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.DoubleTurret1.ToString())
            {
                // The DoubleTurret types use the doubleTurret textures as their body texture, the
                // same textures the DoubleTank branches pass as turret textures. Ground shadows
                // for these bodies depend only on HasGroundShadow for the DoubleTurret enemy
                // types.
                return SetupEnemy(ContentLoader.doubleTurret, position, EnemySettings.doubleTurret1Health, EnemySettings.doubleTurret1Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.DoubleTurret2.ToString())
            {
                return SetupEnemy(ContentLoader.doubleTurret2, position, EnemySettings.doubleTurret2Health, EnemySettings.doubleTurret2Speed, Enemy.AIScript.MoveDown, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));
            }
            else if (enemyTypeString == EnemyType.Rocket.ToString())
            {
                // Rocket is the branch that uses the seven-argument overload and the Flock script,
                // with health and speed from rocketHealt and rocketSpeed. It gets no weapon from
                // this method. Its collision rectangle is adjusted because its texture is
                // ContentLoader.eRocket.
                return SetupEnemy(ContentLoader.eRocket, position, EnemySettings.rocketHealt, EnemySettings.rocketSpeed, Enemy.AIScript.Flock, value, null);
            }

            // Reached for any name no branch matched, including defined enum names that have no
            // branch of their own, such as AlienCannon. The result is a cannon-textured enemy with
            // fixed health 100, speed (1,1), MoveWithScroll and an eBullet1 normal gun, tagged
            // with value. For the name "Foo", value is AlienCannon, so the enemy is tagged
            // AlienCannon.
            return SetupEnemy(ContentLoader.cannon, position, 100, new Vector2(1, 1), Enemy.AIScript.MoveWithScroll, Weapon.EnemyNormalGun(ContentLoader.eBullet1, ActorType.Enemy, Enemy.Enemies.Count()), value, false, null, new Vector2(0, 0), new Vector2(0, 0));

        }
    }
}
