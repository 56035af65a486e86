/*
 * Describes one gun: its fire rate, damage, bullet speed, projectile texture and how a volley of
 * bullets is spread. A caller passes a muzzle position to Fire. If the gun is not cooling down,
 * Fire spawns bulletCount projectiles, each shifted sideways or turned by the spread rules, plays
 * one shot sound and marks the weapon as fired. Update must then run every frame, because only it
 * advances the cooldown timer and clears weaponFired; without it Fire never spawns again. Static
 * factories build preset enemy, arcade and campaign guns, and the enemy and arcade ones return a
 * shallow clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Allure
{
    public class Weapon
    {
        public enum WeaponType
        {
            Spread,
            Sides,
            Forward,
            Reverse,
            Still,
            Missile,
        }

        public string name = "";
        /// <summary>
        /// Seconds counted since the last volley; it grows only while weaponFired is true and goes
        /// back to 0 once it reaches coolDownTime.
        /// </summary>
        public float weaponTimer;
        /// <summary>
        /// Seconds between volleys; the constructor and every Update overwrite it with 0.5 /
        /// rateOfFire, so this initial value does not outlast construction.
        /// </summary>
        public float coolDownTime = 1f;
        public int damage = 1;
        public float speed = 6f;
        public Texture2D texture;
        public float origAnglePerRatio;
        public WeaponType weaponType = WeaponType.Forward;

        /// <summary>
        /// True from a volley until its cooldown ends; while it is set, Fire spawns nothing.
        /// </summary>
        public bool weaponFired;
        public bool canFire;
        /// <summary>
        /// Spread step: half the gap between neighbouring bullets, applied to X or to
        /// directionOffset depending on angleSpread, or the bound of a random X offset when
        /// randomFireSpread is set.
        /// </summary>
        public float spreadFactor;
        public ActorType actorType;
        public int actorIndex;
        public Vector2 position;
        public bool homing;
        public SoundEffect sound;
        /// <summary>
        /// Added to firePos for every spawned projectile; it stays the zero vector unless a caller
        /// sets it.
        /// </summary>
        public Vector2 posOffset;
        public SoundEffect soundEffect;

        /// <summary>
        /// Rebuilt with bulletCount entries of -1 by the constructor and by every Fire call.
        /// </summary>
        public List<float> angles = new List<float>();
        public float rateOfFire;
        public int bulletCount = 1;
        /// <summary>
        /// Turn handed to each projectile; only angle spread changes it, so in other cases the last
        /// value stays in place for later volleys.
        /// </summary>
        public float directionOffset;
        public bool spread;
        public bool angleSpread;
        /// <summary>
        /// Spawn position of the bullet being built; Fire's parameter of the same name keeps the
        /// unshifted muzzle point, so offsets never add up across bullets.
        /// </summary>
        public Vector2 firePos;
        public float randomOffset = 0;
        public bool randomFireSpread;
        public float rotationOffset;

        /// <summary>
        /// Derives the cooldown as 0.5 / rateOfFire seconds: a rate of 4 gives 0.125 s between
        /// volleys, and a rate of 0.4 gives 1.25 s. A rate of 0 gives positive infinity in float
        /// arithmetic.
        /// </summary>
        public Weapon(string name, Texture2D texture, ActorType actorType, int actorIndex, float rateOfFire, int damage,
                        float bulletSpeed, bool spread, bool angleSpread, float spreadFactor, int bulletCount, bool homing)
        {
            this.name = name;
            this.texture = texture;
            this.actorType = actorType;

            this.coolDownTime = 0.5f / rateOfFire;
            this.damage = damage;
            this.speed = bulletSpeed;
            this.soundEffect = AudioContent.collision1;
            this.rateOfFire = rateOfFire;
            this.bulletCount = bulletCount;
            this.spread = spread;
            this.angleSpread = angleSpread;
            this.spreadFactor = spreadFactor;
            this.homing = homing;

            this.angles = new List<float>(bulletCount);

            for (int i = 0; i < bulletCount; i++)
            {
                angles.Add(-1);
            }
        }
        /// <summary>
        /// Same as the main constructor, plus randomSpread, which makes non-angle spread pick a
        /// random X offset per bullet instead of the even pattern.
        /// </summary>
        public Weapon(string name, Texture2D texture, ActorType actorType, int actorIndex, float rateOfFire, int damage,
                        float bulletSpeed, bool spread, bool angleSpread, float spreadFactor, int bulletCount, bool homing, bool randomSpread)
            : this(name, texture, actorType, actorIndex, rateOfFire, damage,
                        bulletSpeed, spread, angleSpread, spreadFactor, bulletCount, homing)
        {
            this.randomFireSpread = randomSpread;
        }

        public virtual void Update(GameTime gameTime)
        {
            // Recomputed each frame so that a changed rateOfFire takes effect on the running
            // cooldown.
            coolDownTime = 0.5f / rateOfFire;

            if (weaponFired)
            {
                // Uses the milliseconds component of the frame time, converted to seconds.
                weaponTimer += (gameTime.ElapsedGameTime.Milliseconds / 1000f);
            }
            // Once enough seconds have passed, the timer and the fired flag reset, which lets the
            // next Fire spawn a volley.
            if (weaponTimer >= coolDownTime)
            {
                weaponTimer = 0;
                weaponFired = false;
            }
        }
        public virtual void Fire(Vector2 firePos)
        {
            this.firePos = firePos;

            // The list is replaced before the cooldown check, so it is rebuilt even when this call
            // spawns nothing.
            angles = new List<float>(bulletCount);

            for (int i = 0; i < bulletCount; i++)
            {
                angles.Add(-1);
            }

            // Skips the whole volley, sound included, while the previous volley is still cooling
            // down.
            if (!weaponFired)
            {
                for (int i = 0; i < bulletCount; i++)
                {
                    if (spread)
                    {
                        if (!angleSpread)
                        {
                            if (randomFireSpread)
                            {
                                // Random.Next excludes its upper bound, so with spreadFactor 30
                                // the offset is an integer from -30 to 29; the cast drops any
                                // fraction of spreadFactor.
                                float offsetX = Config.random.Next(-(int)spreadFactor, (int)spreadFactor);
                                this.firePos.X = firePos.X + offsetX;
                            }
                            else
                            {
                                // Spaces bullets 2 * spreadFactor apart, centred on the muzzle.
                                // With 3 bullets and spreadFactor 50, i = 0, 1 and 2 give -100, 0
                                // and 100; a single bullet gets 0.
                                float offsetX = spreadFactor + (i) * spreadFactor * 2f - (bulletCount * spreadFactor);
                                this.firePos.X = firePos.X + offsetX;
                            }
                        }
                        else
                        {
                            // Applies the same centred pattern to the direction: 4 bullets with
                            // spreadFactor 0.1 give -0.3, -0.1, 0.1 and 0.3.
                            this.directionOffset = spreadFactor + (i) * spreadFactor * 2 - (bulletCount * spreadFactor);
                        }
                    }

                    SpawnProjectile();
                    // Counts every bullet, not every volley.
                    Config.shotsfiredInRound++;
                }

                // Plays one sound per volley, chosen by whether the texture's asset name contains
                // "laser"; the check is case-sensitive.
                if (this.texture.Name.Contains("laser"))
                {
                    AudioContent.laser1.Play();
                }
                else
                {
                    AudioContent.shot1.Play();
                }

                // Starts the cooldown that Update counts down.
                weaponFired = true;
            }
        }
        /// <summary>
        /// Creates one projectile from the weapon's current fields: firePos plus posOffset, speed,
        /// directionOffset, damage, homing and rotationOffset, with the owner taken from actorType
        /// and actorIndex.
        /// </summary>
        public void SpawnProjectile()
        {
            List<int> ProjectilesToDie = new List<int>();

            for (int i = 0; i < Projectile.projectileList.Count(); i++)
            {
                if (!Projectile.projectileList[i].Alive)
                {
                    ProjectilesToDie.Add(i);
                }
            }

            // The created Projectile is neither stored nor returned by this method.
            new Projectile(texture, firePos + posOffset, actorType, actorIndex, speed, 
                                                    directionOffset, damage, homing, rotationOffset);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the texture, the sounds and the angles list are
        /// shared with the original until Fire gives the copy its own angles list.
        /// </summary>
        public Weapon Clone()
        {
            return (Weapon)this.MemberwiseClone();
        }

        /// <summary>
        /// Enemy presets build a fresh weapon and return a clone of it, so the caller gets a
        /// shallow copy with the same settings.
        /// </summary>
        public static Weapon EnemyNormalGun(Texture2D texture, ActorType actorType, int actorIndex)
        {
            return new Weapon("Enemy Normal Gun", texture, actorType, actorIndex, 0.4f, 10, 10f, false, false, 0f, 1, false).Clone();
        }

        public static Weapon EnemySpreadGun(Texture2D texture, ActorType actorType, int actorIndex)
        {
            return new Weapon("Enemy Spread Gun", texture, actorType, actorIndex, 0.3f, 10, 10f, true, true, 0.1f, 4, false).Clone();
        }

        public static Weapon EnemySpreadGun(Texture2D texture, ActorType actorType, int actorIndex, int bulletCount)
        {
            return new Weapon("Enemy Spread Gun", texture, actorType, actorIndex, 0.3f, 10, 10f, true, true, 0.1f, bulletCount, false).Clone();
        }

        public static Weapon EnemyHomingMissile(Texture2D texture, ActorType actorType, int actorIndex)
        {
            return new Weapon("Enemy Homing Missile", texture, actorType, actorIndex, 0.3f, 25, 6f, false, false, 0f, 1, true).Clone();
        }

        public static Weapon EnemyGatlingGun(Texture2D texture, ActorType actorType, int actorIndex)
        {
            // Sets randomOffset on the original before cloning, so the copy carries the value too.
            Weapon weap = new Weapon("Enemy Gatling Gun", texture, actorType, actorIndex, 7f, 10, 10f, false, false, 0, 1, false);
            weap.randomOffset = 5;
            return weap.Clone();
        }

        public static Weapon EnemyLaser(Texture2D texture, ActorType actorType, int actorIndex, int bulletCount)
        {
            return new Weapon("Enemy Laser", texture, actorType, actorIndex, 0.3f, 10, 8f, true, false, 50f, bulletCount, false).Clone();
        }

        public static Weapon EnemyBossCannon(Texture2D texture, ActorType actorType, int actorIndex, int bulletCount)
        {
            // A rate of 1000 gives a cooldown of 0.0005 s, and the projectiles are created with
            // speed 0.
            return new Weapon("Enemy Boss Laser", texture, actorType, actorIndex, 1000f, 20, 0f, true, false, 0f, bulletCount, false).Clone();
        }

        public static Weapon ArcadePlayerMachineGun(ActorType actorType, PlayerIndex playerIndex)
        {
            // Arcade presets pass the player index minus one as actorIndex and return a clone.
            return new Weapon("Arcade Player Machine Gun", ContentLoader.pBullet1, actorType, (int)playerIndex - 1, 4f, 10, 10, false, false, 1f, 1, false).Clone();
        }
        public static Weapon ArcadePlayerSpread(ActorType actorType, PlayerIndex playerIndex)
        {
            return new Weapon("Arcade Player Spread Gun", ContentLoader.pBullet1, actorType, (int)playerIndex - 1, 2f, 10, 9f, true, true, 0.1f, 2, false).Clone();
        }
        public static Weapon ArcadePlayerLaser(ActorType actorType, PlayerIndex playerIndex)
        {
            return new Weapon("Arcade Player Laser", ContentLoader.pLaser1, actorType, (int)playerIndex - 1, 1f, 45, 10f, true, false, 30f, 1, false).Clone();
        }
        public static Weapon ArcadePlayerHomingMissile(ActorType actorType, PlayerIndex playerIndex)
        {
            return new Weapon("Arcade Player Homing Missile", ContentLoader.pMissile, actorType, (int)playerIndex - 1, 0.8f, 25, 9f, false, false, 1f, 1, true).Clone();
        }

        /// <summary>
        /// Campaign presets return the new weapon directly, without cloning, always as
        /// ActorType.Player with actorIndex 0.
        /// </summary>
        public static Weapon CampaignMachineGun()
        {
            return new Weapon("Campaign Machine Gun", ContentLoader.pBullet1, ActorType.Player, 0, 4f, 10, 10f, false, false, 0f, 1, false);
        }
        public static Weapon CampaignLasers()
        {
            return new Weapon("Campaign Lasers", ContentLoader.pLaser1, ActorType.Player, 0, 1f, 50, 14f, true, false, 1f, 1, false);
        }
        public static Weapon CampaignSpread()
        {
            return new Weapon("Campaing Spread Gun", ContentLoader.pBullet2, ActorType.Player, 0, 1f, 8, 9f, true, true, 0.1f, 5, false);
        }
        public static Weapon CampaignHomingMissle()
        {
            return new Weapon("Campaign Homing Missile", ContentLoader.pMissile, ActorType.Player, 0, 0.4f, 75, 9f, false, false, 0, 1, true);
        }
        public static Weapon CampaignGatlingGun()
        {
            // The only preset that uses the randomSpread overload: the single bullet of each
            // volley gets a random X offset from -30 to 29.
            return new Weapon("Campaing Gatling Gun", ContentLoader.pBullet2, ActorType.Player, 0, 1.4f, 4, 9f, true, false, 30f, 1, false, true);
        }
        public static Weapon CampaignCannon()
        {
            return new Weapon("Campaing Cannon", ContentLoader.pLaser2, ActorType.Player, 0, 3f, 20, 10f, false, false, 0, 1, false);
        }
    }
}
