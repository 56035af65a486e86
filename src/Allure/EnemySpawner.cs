/*
 * Spawns enemies at a fixed position from a list of enemy type codes, driven by three timers that
 * Update advances on every call. Each spawn-timer tick triggers a roll to spawn. The interval
 * timer gradually shortens the time between rolls. The switch timer widens how many entries of the
 * list can be picked. StartSpawning starts the three timers.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace Allure
{
    public class EnemySpawner
    {
        Timer spawnTimer;
        Timer switchTimer;
        Timer intervalTimer;
        Vector2 position;

        float spawnInterval = 0.5f;
        float spawnTime = 0.5f;

        Vector2 switchTime = new Vector2(50, 80);
        Vector2 intervalTime = new Vector2(7, 13);

        int[] enemyType;
        int enemyToSpawn = 0;

        public EnemySpawner(Vector2 pos, int[] enemyTypes)
        {
            spawnTimer = new Timer(spawnTime);
            // Random.Next excludes its upper bound, so this value runs from 50.00 to 79.99 in
            // steps of 0.01; the interval timer below uses 7.00 to 12.99.
            switchTimer = new Timer(Config.random.Next((int)(switchTime.X * 100), (int)(switchTime.Y * 100))/100f);
            intervalTimer = new Timer(Config.random.Next((int)(intervalTime.X * 100), (int)(intervalTime.Y * 100)) / 100f);
            position = pos;
            enemyType = enemyTypes;
        }

        public void Update(GameTime gameTime)
        {
            spawnTimer.Update(gameTime);
            switchTimer.Update(gameTime);
            intervalTimer.Update(gameTime);

            if (intervalTimer.done)
            {
                // Each interval tick removes 0.005 from the spawn delay, so from 0.5 it takes
                // about 60 ticks to reach the 0.2 floor, where it is then held.
                if (spawnInterval > 0.2f)
                {
                    spawnInterval -= 0.005f;
                }
                else
                {
                    spawnInterval = 0.2f;
                }
                intervalTimer.ResetTimer(Config.random.Next((int)(intervalTime.X * 100), (int)(intervalTime.Y * 100)) / 100f);
            }

            if (switchTimer.done)
            {
                // The modulo binds to 1 first, so this adds 1 when the list has more than one
                // entry and 0 for a single-entry list, leaving enemyToSpawn at 0 there.
                enemyToSpawn += 1 % enemyType.Count();

                switchTimer.ResetTimer(Config.random.Next((int)(switchTime.X * 100), (int)(switchTime.Y * 100)) / 100f);
            }


            if (spawnTimer.done)
            {
                int chosenEnemy = 0;
                // Only one roll in 16 spawns anything; the spawn timer is reset either way.
                int randomSpawn = Config.random.Next(0, 16);
                if (randomSpawn == 0)
                {

                    // The cap of 8 keeps the index within the 8-entry tank list, since
                    // Random.Next(0, n) never returns n; it returns 0 while enemyToSpawn is 0.
                    if (enemyToSpawn > 8) enemyToSpawn = 8;

                    chosenEnemy = Config.random.Next(0, enemyToSpawn);

                    EnemyInit.SpawnType((EnemyType)enemyType[chosenEnemy], position);

                }
                spawnTimer.ResetTimer(spawnInterval);
            }
        }

        public void StartSpawning()
        {
            spawnTimer.StartTimer();
            switchTimer.StartTimer();
            intervalTimer.StartTimer();
        }

        public void SetSpawnInterval(float time)
        {
            spawnInterval = time;
        }

        /// <summary>
        /// Order matters: enemies are picked from the first enemyToSpawn entries, so earlier types
        /// become available before later ones.
        /// </summary>
        public static int[] TankGameEnemies()
        {
            int[] enemies =
                {
                    (int)EnemyType.Diver,
                    (int)EnemyType.GoldCarrier,
                    (int)EnemyType.GoldSkimmer,
                    (int)EnemyType.GoldTri,
                    (int)EnemyType.Skimmer,
                    (int)EnemyType.Tri,
                    (int)EnemyType.GoldBuzz,
                    (int)EnemyType.BlueDB
                };
            return enemies;
        }

        public static int[] MissileGameEnemies()
        {
            int[] enemies =
                {
                    (int)EnemyType.rShipFlipped_f2
                };
            return enemies;
        }
    }
}
