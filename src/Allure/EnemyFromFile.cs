/*
 * Holds one enemy's placement data and keeps a shared static list of every instance built with the
 * full constructor. The empty constructor creates an object that is not added to that list.
 * Callers read the list to get the recorded enemies in construction order.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Allure
{
    public class EnemyFromFile
    {
        public static List<EnemyFromFile> enemies = new List<EnemyFromFile>();

        public int spriteNumber { get; private set; }
        public string enemytype { get; private set; }
        public Vector2 pos;
        public Vector2 movedPos { get; private set; }
        public int aiScript { get; private set;}
        public int health { get; private set; }
        public int weaponPowerup { get; private set; }

        public int flag { get; private set; }

        public EnemyFromFile()
        {

        }

        public EnemyFromFile(int spriteNumber, string enemytype, Vector2 pos, Vector2 movedPos, int aiScript,int health, int weaponPowerup, int flag)
        {
            this.spriteNumber = spriteNumber;
            this.enemytype = enemytype;
            this.pos = pos;
            this.movedPos = movedPos;
            this.aiScript = aiScript;
            this.health = health;
            this.weaponPowerup = weaponPowerup;
            this.flag = flag;

            // Each call to this constructor adds an entry, even when its values match an existing
            // one.
            enemies.Add(this);
        }
    }
}
