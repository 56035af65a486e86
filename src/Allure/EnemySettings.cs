/*
 * A static table of starting health and a speed vector for each enemy kind and tier, read directly
 * by field name rather than through any lookup. Each entry pairs an int health with a Vector2
 * speed. The fields are public and mutable, so a change made at runtime is seen by every later
 * reader. Within a kind, tiers numbered 1 to 4 mostly rise in health, while speed stays the same
 * or shifts by one in a component.
 */
using Microsoft.Xna.Framework;

namespace Allure
{
    class EnemySettings
    {
        /// <summary>
        /// All four cannon tank tiers share the speed (3,4). Only tier 1 differs in health, with 20
        /// against 40 for the others.
        /// </summary>
        public static int cannonTank1Health = 20;
        public static Vector2 cannonTank1Speed = new Vector2(3, 4);
        public static int cannonTank2Health = 40;
        public static Vector2 cannonTank2Speed = new Vector2(3, 4);
        public static int cannonTank3Health = 40;
        public static Vector2 cannonTank3Speed = new Vector2(3, 4);
        public static int cannonTank4Health = 40;
        public static Vector2 cannonTank4Speed = new Vector2(3, 4);

        /// <summary>
        /// Scyde health climbs steeply (10, 30, 120, 200), and tiers 3 and 4 raise the first speed
        /// component from 3 to 4.
        /// </summary>
        public static int scyde1Health = 10;
        public static Vector2 scyde1Speed = new Vector2(3, 5);
        public static int scyde2Health = 30;
        public static Vector2 scyde2Speed = new Vector2(3, 5);
        public static int scyde3Health = 120;
        public static Vector2 scyde3Speed = new Vector2(4, 5);
        public static int scyde4Health = 200;
        public static Vector2 scyde4Speed = new Vector2(4, 5);

        /// <summary>
        /// Thopter health roughly doubles per tier, while tiers 3 and 4 drop from (4,5) to the
        /// lower speed (3,4).
        /// </summary>
        public static int thopter1Health = 40;
        public static Vector2 thopter1Speed = new Vector2(4, 5);
        public static int thopter2Health = 80;
        public static Vector2 thopter2Speed = new Vector2(4, 5);
        public static int thopter3Health = 160;
        public static Vector2 thopter3Speed = new Vector2(3, 4);
        public static int thopter4Health = 300;
        public static Vector2 thopter4Speed = new Vector2(3, 4);

        /// <summary>
        /// Every double tank tier keeps the speed (2,3) and varies only in health.
        /// </summary>
        public static int doubleTank1Health = 80;
        public static Vector2 doubleTank1Speed = new Vector2(2, 3);
        public static int doubleTank2Health = 120;
        public static Vector2 doubleTank2Speed = new Vector2(2, 3);
        public static int doubleTank3Health = 200;
        public static Vector2 doubleTank3Speed = new Vector2(2, 3);
        public static int doubleTank4Health = 300; 
        public static Vector2 doubleTank4Speed = new Vector2(2, 3);

        /// <summary>
        /// The single-argument Vector2 constructor sets both components to the same value, so this
        /// speed is (3,3). The health is far above any tiered enemy.
        /// </summary>
        public static int spaceStation1Health = 10000;
        public static Vector2 spaceStation1Speed = new Vector2(3);

        /// <summary>
        /// At 15000 this is the largest health in the table, and the speed is (2,2).
        /// </summary>
        public static int TankBoss1Health = 15000;
        public static Vector2 TankBoss1Speed = new Vector2(2);

        public static int valkye1Health = 100;
        public static Vector2 valkye1Speed = new Vector2(2, 3);
        public static int valkye2Health = 200;
        public static Vector2 valkye2Speed = new Vector2(2, 3);
        public static int valkye3Health = 300;
        public static Vector2 valkye3Speed = new Vector2(2, 3);
        public static int valkye4Health = 400;
        public static Vector2 valkye4Speed = new Vector2(2, 3);

        public static int weaver1Health = 40;
        public static Vector2 weaver1Speed = new Vector2(3, 5);
        public static int weaver2Health = 80;
        public static Vector2 weaver2Speed = new Vector2(3, 5);
        public static int weaver3Health = 150;
        public static Vector2 weaver3Speed = new Vector2(3, 5);
        public static int weaver4Health = 250;
        public static Vector2 weaver4Speed = new Vector2(3, 5);

        /// <summary>
        /// Megas speed (2,1) is the only entry whose first component is larger than its second.
        /// </summary>
        public static int megas1Health = 200;
        public static Vector2 megas1Speed = new Vector2(2, 1);
        public static int megas2Health = 280;
        public static Vector2 megas2Speed = new Vector2(2, 1);
        public static int megas3Health = 350;
        public static Vector2 megas3Speed = new Vector2(2, 1);
        public static int megas4Health = 450;
        public static Vector2 megas4Speed = new Vector2(2, 1);

        /// <summary>
        /// Wrath health does not rise steadily with tier: tier 3 drops back to 80, the same as tier
        /// 1, and tiers 3 and 4 switch to speed (3,5).
        /// </summary>
        public static int wrath1Health = 80;
        public static Vector2 wrath1Speed = new Vector2(3,4);
        public static int wrath2Health = 300;
        public static Vector2 wrath2Speed = new Vector2(3, 4);
        public static int wrath3Health = 80;
        public static Vector2 wrath3Speed = new Vector2(3,5);
        public static int wrath4Health = 350;
        public static Vector2 wrath4Speed = new Vector2(3, 5);

        public static int rocketTank1Health = 30;
        public static Vector2 rocketTank1Speed = new Vector2(3, 5);
        public static int rocketTank2Health = 100;
        public static Vector2 rocketTank2Speed = new Vector2(3, 5);

        public static int riffleTank1Health = 150;
        public static Vector2 riffleTank1Speed = new Vector2(3, 5);
        public static int riffleTank2Health = 300;
        public static Vector2 riffleTank2Speed = new Vector2(3, 5);

        public static int laserTank1Health = 80;
        public static Vector2 laserTank1Speed = new Vector2(3, 5);
        public static int laserTank2Health = 150;
        public static Vector2 laserTank2Speed = new Vector2(3, 5);

        public static int luka1Health = 40;
        public static Vector2 luka1Speed = new Vector2(2, 5);
        public static int luka2Health = 80;
        public static Vector2 luka2Speed = new Vector2(2, 5);
        public static int luka3Health = 150;
        public static Vector2 luka3Speed = new Vector2(3, 5);
        public static int luka4Health = 300;
        public static Vector2 luka4Speed = new Vector2(3, 5);

        /// <summary>
        /// Loka health also dips at tier 3, which has 50 against 100 for tier 2.
        /// </summary>
        public static int loka1Health = 40;
        public static Vector2 loka1Speed = new Vector2(3, 5);
        public static int loka2Health = 100;
        public static Vector2 loka2Speed = new Vector2(3, 5);
        public static int loka3Health = 50;
        public static Vector2 loka3Speed = new Vector2(3, 5);
        public static int loka4Health = 100;
        public static Vector2 loka4Speed = new Vector2(3, 5);

        /// <summary>
        /// Turret speeds are zero. Vector2(0, 0) and Vector2(0) give the same value, and both forms
        /// appear below.
        /// </summary>
        public static int laserTurret1Health = 20;
        public static Vector2 laserTurret1Speed = new Vector2(0, 0);
        public static int laserTurret2Health = 60;
        public static Vector2 laserTurret2Speed = new Vector2(0, 0);

        public static int rocketTurret1Health = 30;
        public static Vector2 rocketTurret1Speed = new Vector2(0, 0);
        public static int rocketTurret2Health = 70;
        public static Vector2 rocketTurret2Speed = new Vector2(0, 0);

        public static int riffleTurret1Health = 30;
        public static Vector2 riffleTurret1Speed = new Vector2(0);
        public static int riffleTurret2Health = 70;
        public static Vector2 riffleTurret2Speed = new Vector2(0);

        public static int doubleTurret1Health = 40;
        public static Vector2 doubleTurret1Speed = new Vector2(0);
        public static int doubleTurret2Health = 80;
        public static Vector2 doubleTurret2Speed = new Vector2(0);


        /// <summary>
        /// At 5, the rocket has the lowest health in the table, and its speed is (5,5).
        /// </summary>
        public static int rocketHealt = 5;
        public static Vector2 rocketSpeed= new Vector2(5);
    }
}
