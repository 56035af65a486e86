/*
 * Game-wide mutable state held in static fields: control mode, per-round enemy, money, score and
 * shot counters, screen size, scroll speeds, shadow offsets, level bonuses and the high score.
 * Every reader and writer shares one copy of each value, and nothing in this class resets them
 * between rounds.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;


using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace Allure
{
    class Config
    {
        public static bool debug = false;

        public static int brightness = 0;
        
        #region Control Mode

        public static bool useMouse = true;

        #endregion
        #region Enemy Stats
        public static int enemiesInRound { get; set; }
        public static int enemiesKilledInRound { get; set; }
        #endregion
        #region Score and Money
        public static int moneyCollectedInRound { get; set; }
        public static int moneyStartingRound { get; set; }
        public static int levelScore = 0;

        #endregion
        #region random Number Stuff
        /// <summary>
        /// The fixed seed 23 makes the random sequence the same on every launch, so anything drawn
        /// from it repeats run to run.
        /// </summary>
        public static System.Random random = new System.Random(23);
        #endregion
        #region Screen Setup
        public static Rectangle screenRectangle = new Rectangle(0, 0, 1280, 720);
        /// <summary>
        /// These are copied once from screenRectangle when the type initialises, which works
        /// because static initializers run in textual order. Later changes to screenRectangle do
        /// not update them.
        /// </summary>
        public static int gameWidth = screenRectangle.Width, gameHeight = screenRectangle.Height;
        #endregion
        #region Game Play
        public static Vector2 sixtyFour = new Vector2(64, 64);
        public static Vector2 maxScrollSpeed = new Vector2(0, 1f);
        public static Vector2 currentScrollSpeed = new Vector2(0, 0);

        public static bool levelFailed = false;
        public static bool beatOnHard = false;

        #endregion
        #region Offsets
        public static Vector2 shadowOffsetGround = new Vector2(8, 8);
        public static Vector2 shadowOffsetAir = new Vector2(30, 30);
        #endregion
        #region Tutorials
        public static bool weaponTutorialOn = true;
        #endregion

        public static int[] levelBonus = {2000, 2000, 2000, 2000, 2000, 3000, 3000, 3000, 3000};

        #region TimeManagement
       
        public static System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
        public static long[] stopWatchTime = new long[5];
        #endregion
        #region rating stuff
        /// <summary>
        /// Because these are floats, dividing hits by shots gives a fraction, for example 3 / 4 =
        /// 0.75, instead of integer division's 0.
        /// </summary>
        public static float shotsfiredInRound = 0f;
        public static float shotsThatHitAnEnemyInRound = 0f;
        #endregion
      
        public static int highScore = 0;
    }
}
