/*
 * Spawns pickups at given positions. A countdown in seconds is seeded by Initialize, and when it
 * expires RunWeaponPowerupSpawner drops a random weapon powerup. The random pickers map a uniform
 * roll to a powerup type and pass it to the spawn methods. All state is static, so every caller
 * shares one timer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using GameSetup;

namespace Allure
{
    class PowerupSpawner
    {
        /// <summary>
        /// Seconds left until the next timed weapon drop; it is 0 until Initialize sets it.
        /// </summary>
        static float weaponSpawnTimer;

        public static void Initialize(int min, int max)
        {
            // Random.Next excludes max, so Initialize(5, 10) gives a whole number of seconds from
            // 5 to 9.
            weaponSpawnTimer = Config.random.Next(min, max);
           
        }

        public static void Update(GameTime gameTime)
        {
            
        }

        /// <summary>
        /// Call once per frame; a timer at or below zero, including one never initialized, spawns
        /// on the first call.
        /// </summary>
        public static void RunWeaponPowerupSpawner(GameTime gameTime, Vector2 pos, int min, int max)
        {
            if (weaponSpawnTimer > 0)
                weaponSpawnTimer -= gameTime.ElapsedGameTime.Milliseconds / 1000f;
            if (weaponSpawnTimer <= 0)
            {
                SpawnRandomWeaponPowerup(pos);
                // After a drop the countdown restarts at a fixed 10 seconds, whatever min and max
                // were.
                weaponSpawnTimer = 10;
            }
        }

        public static void SpawnCoin(Vector2 position, int amount)
        {
            // The new Coin isn't kept here; position and amount go straight to its constructor.
            new Coin(position, amount);
        }
       
        static void SpawnPowerup(PowerupType powerup,Vector2 position)
        {
          
        }
        public static void SpawnRandomPowerup(Vector2 position)
        {

            // Next(0, 3) yields 0, 1 or 2, so each of the three types has a one-in-three chance.
            int rand = Config.random.Next(0, 3);
            if (rand == 0)
                SpawnPowerup(PowerupType.bomb, position);
            if (rand == 1)
                SpawnPowerup(PowerupType.FiveHundredPoints, position);
            if (rand == 2)
                SpawnPowerup(PowerupType.god, position);
        }

        public static void SpawnWeaponPowerup(WeaponPowerupType powerup, Vector2 position)
        {
            // Only Arcade and TankMayhem spawn anything. Both branches build the same pickups,
            // each with its own sprite, a weapon index from 0 to 3 and a 75 by 81 size.
            if (StateManager.currentGameMode == GameMode.Arcade)
            {
                if (powerup == WeaponPowerupType.SpreadGun)
                    new WeaponPowerup(ContentLoader.bluePowerup, 0, new Vector2(position.X, position.Y), new Vector2(75, 81));
                if (powerup == WeaponPowerupType.Missile)
                    new WeaponPowerup(ContentLoader.redPowerup, 1, new Vector2(position.X, position.Y), new Vector2(75, 81));
                if (powerup == WeaponPowerupType.Laser)
                    new WeaponPowerup(ContentLoader.yellowPowerup, 2, new Vector2(position.X, position.Y), new Vector2(75, 81));
                if (powerup == WeaponPowerupType.MachineGun)
                    new WeaponPowerup(ContentLoader.greenPowerup, 3, new Vector2(position.X, position.Y), new Vector2(75, 81));
            }

            if (StateManager.currentGameMode == GameMode.TankMayhem)
            {
                if (powerup == WeaponPowerupType.SpreadGun)
                    new WeaponPowerup(ContentLoader.bluePowerup, 0, new Vector2(position.X, position.Y), new Vector2(75, 81));
                if (powerup == WeaponPowerupType.Missile)
                    new WeaponPowerup(ContentLoader.redPowerup, 1, new Vector2(position.X, position.Y), new Vector2(75, 81));
                if (powerup == WeaponPowerupType.Laser)
                    new WeaponPowerup(ContentLoader.yellowPowerup, 2, new Vector2(position.X, position.Y), new Vector2(75, 81));
                if (powerup == WeaponPowerupType.MachineGun)
                    new WeaponPowerup(ContentLoader.greenPowerup, 3, new Vector2(position.X, position.Y), new Vector2(75, 81));
            }

           
        }

        public static void SpawnRandomWeaponPowerup(Vector2 position)
        {

            // Next(0, 4) yields 0 to 3, giving each weapon type a one-in-four chance.
            int rand = Config.random.Next(0, 4);
            if (rand == 0)
                SpawnWeaponPowerup(WeaponPowerupType.Laser, position);
            if (rand == 1)
                SpawnWeaponPowerup(WeaponPowerupType.Missile, position);
            if (rand == 2)
                SpawnWeaponPowerup(WeaponPowerupType.SpreadGun, position);
            if (rand == 3)
                SpawnWeaponPowerup(WeaponPowerupType.MachineGun, position);
        }

        
    }
}
