/*
 * Runs scripted boss fights. The constructor registers each boss in a static list and starts two
 * countdown timers. Each Update ticks the timers and calls UpdateBoss. While entering, UpdateBoss
 * slides the boss down to activePos as scrolling continues. Once active, it holds scrolling at
 * zero, calls SwitchAI, updates weapons and child enemies, and removes the boss at zero health.
 * SwitchAI uses the timers to pick movement and weapon script numbers and applies them in a branch
 * chosen by texture name, retuning weapon slots 0 to 3 every frame before firing. Static Load
 * methods pair a texture, a health value and those four weapons.
 */
using Allure.ParticleEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Allure
{
    /// <summary>
    /// Bosses go through Enemy's update and draw path but replace its movement with scripted
    /// patterns. A boss exists in Boss.bosses from construction until Remove. Its canTakeDamage
    /// flag stays false until UpdateBoss sees it active with an empty children list.
    /// </summary>
    public class Boss : Enemy
    {
        /// <summary>
        /// Countdown that decides when SwitchAI changes the weapon script. The constructor replaces
        /// this initial instance with one started at 3.
        /// </summary>
        private Timer weaponTimer = new Timer(5);
        /// <summary>
        /// Weapon pattern index read by the per-texture switch in SwitchAI. The value 15 is a short
        /// pause between patterns, and random picks come from 0 to 5.
        /// </summary>
        private int weaponScriptNumber;
        /// <summary>
        /// Countdown for movement script changes. When it reaches zero, SwitchAI picks a different
        /// movement script and resets it to a whole number from 3 to 9.
        /// </summary>
        private Timer moveScriptTimer = new Timer(5f);
        /// <summary>
        /// Movement pattern index from 0 to 3. Cases 0, 2 and 3 are handled in every texture
        /// branch. Number 1 has no case in any branch, so while it is selected the boss holds its X
        /// position.
        /// </summary>
        private int movementScriptNumber;
        /// <summary>
        /// Holds the movement number seen on the previous SwitchAI call. It is used both to detect
        /// an unchanged script and, after being overwritten, to force the random pick to differ
        /// from the current script.
        /// </summary>
        private int previousMovementScriptNumber = -1;
        /// <summary>
        /// Holds the weapon number seen on the previous SwitchAI call. It drives the offset reset
        /// after a change and, at timer expiry, tells whether the boss is currently in the pause
        /// script 15.
        /// </summary>
        private int previousWeaponScriptNumber = -1;
        Random random = new Random();
        /// <summary>
        /// Every constructed Boss adds itself here and Remove takes it out, so the list holds the
        /// bosses not yet removed. The 10 is only the initial capacity, not a limit.
        /// </summary>
        public static List<Boss> bosses = new List<Boss>(10);
        /// <summary>
        /// The constructor fills this with ten null slots so loaders can assign by index. SwitchAI
        /// reads slots 0 to 3 without null checks, and every loader in this class fills all four.
        /// </summary>
        public List<Weapon> weapons = new List<Weapon>(10);
        bool onLeft;
        /// <summary>
        /// Direction flag shared by all movement scripts: true moves the boss toward smaller X. It
        /// is not reset when the script changes, so a new script starts in whichever direction the
        /// last one left off.
        /// </summary>
        bool bossMovingLeft = true;
        bool bossMovingRight = true;
        public bool explosionFinished;

        /// <summary>
        /// While the boss is active, UpdateBoss counts element 0 down in seconds.
        /// LoadSpaceStationBoss starts elements 0 and 1 at 0.1.
        /// </summary>
        private float[] fireTimer = new float[10];
        private int[] tracker = new int[10];
        public float hitTime = 0.03f;
        public float hitTimer = default;
        /// <summary>
        /// Y coordinate the boss must reach while entering. UpdateBoss moves it down with the
        /// scroll speed until Position.Y is at least this value, then sets active.
        /// </summary>
        public int activePos = 175;
        /// <summary>
        /// False while the boss is entering. Once true, UpdateBoss runs the scripts, holds
        /// scrolling at zero and enables damage when there are no children.
        /// </summary>
        public bool active;

        /// <summary>
        /// Enemies attached to the boss, such as the space station ring. UpdateBoss pins each
        /// living child to the boss position and drops dead ones. The boss itself becomes
        /// damageable only when this list is empty.
        /// </summary>
        public List<Enemy> children = new List<Enemy>();


        /// <summary>
        /// Passes false and null to Enemy and sets Speed to the given value on both axes. It then
        /// reserves ten null weapon slots, registers the boss in Boss.bosses, starts the weapon
        /// timer at 3 and the movement timer at 5, and selects the boss AI script. Damage stays off
        /// until UpdateBoss turns it on.
        /// </summary>
        public Boss(Texture2D texture, Vector2 position, float speed, int health, EnemyType type)
            : base(texture, position, false, null)
        {
            this.Alive = true;
            this.Speed = new Vector2(speed);

            this.health = health;
            this.enemyType = type;

            // Without these placeholders, the weapons[i] = ... assignments in the loaders would
            // throw ArgumentOutOfRangeException, because a List indexer cannot set an index at or
            // beyond Count.
            for (int i = 0; i < 10; i++) //Max boss guns = 10
            {
                this.weapons.Add(null);
            }

            // Registration happens in the constructor, so any Load call adds a boss to the static
            // list even if the caller drops the returned object.
            Boss.bosses.Add(this);

            // Until this first expires, weaponScriptNumber keeps its default 0, so script 0 runs
            // from the first active frame. The change after that is to the pause 15. The timers
            // tick in Update even while the boss is still entering, so entry time counts against
            // this first period.
            weaponTimer = new Timer(3);
            weaponTimer.StartTimer();

            moveScriptTimer = new Timer(5);
            moveScriptTimer.StartTimer();

            aiScript = Enemy.AIScript.BossScript;

            // UpdateBoss switches this on once the boss is active and its children list is empty.
            canTakeDamage = false;
        }

        /// <summary>
        /// Called once per active frame from UpdateBoss. It first compares the script numbers with
        /// the previous call and resets the rotating offsets after a weapon change. It then lets
        /// the two timers pick new numbers. Finally it applies the movement and weapon scripts of
        /// the branch whose label matches texture.Name.
        /// </summary>
        private void SwitchAI() //Having 2 different scripts at one time out will cause vectors to conflict
        {
            bool sameMovement = false;
            bool weaponChanged = false;

            // sameMovement is true when the movement script is the same as on the previous frame.
            // It is read only by the "Station Core Glow" weapon script 0.
            if (this.previousMovementScriptNumber == movementScriptNumber)
            {
                sameMovement = true;
            }

            this.previousMovementScriptNumber = movementScriptNumber;

            // weaponChanged is true only on the frame the weapon script differs from the previous
            // frame. Both previous fields start at -1, so the very first frame always counts as a
            // change.
            if (this.previousWeaponScriptNumber != weaponScriptNumber)
            {
                weaponChanged = true;
            }

            this.previousWeaponScriptNumber = weaponScriptNumber;

            // The reset sees a change one call late. A number chosen further down is used in the
            // same call with the old offset, and the offset returns to 0 on the next call.
            // Example: an offset of 1.3 when script 1 is picked becomes 1.4 that frame; the next
            // call resets it to 0 and then adds 0.1.
            if (weaponChanged == true)
            {
                this.weaponOffset = 0;
                foreach (Weapon w in weapons)
                {
                    if (w != null)
                    {
                        w.directionOffset = 0;
                        w.rotationOffset = 0;
                    }
                }
            }


            if (moveScriptTimer.timer <= 0)
            {
                // Next(3, 10) returns a whole number from 3 to 9, which becomes the length of the
                // new movement script.
                moveScriptTimer.ResetTimer(Config.random.Next(3, 10));

                while (movementScriptNumber == this.previousMovementScriptNumber)
                {
                    movementScriptNumber = Config.random.Next(0, 4);
                }
            }

            if (weaponTimer.timer <= 0)
            {

                if (this.previousWeaponScriptNumber != 15)
                {
                    weaponScriptNumber = 15;
                    weaponTimer.ResetTimer(0.5f);
                }
                else
                {
                    weaponTimer.ResetTimer(Config.random.Next(3, 10));
                    weaponScriptNumber = Config.random.Next(0, 6);
                }
            }

            // Each case label must equal the Name of the texture the boss was built with. Every
            // branch moves first, then fires, and reads weapons[0] to weapons[3] directly. A name
            // that matches no case skips both movement and firing, though UpdateBoss still updates
            // the weapons.
            switch (texture.Name)
            {
                case "Tank Boss":
                    switch (movementScriptNumber)
                    {
                        // Sweeps back and forth between X 100 and 1180, flipping bossMovingLeft at
                        // each bound. At 0.6 per call, a full crossing of 1080 takes 1800 calls.
                        case 0: //Move left to center screen and back
                            {
                            // Writing Speed here on every call overrides the 2.5 the loaders pass
                            // in. All scripted moves therefore step 0.6 per frame, regardless of
                            // elapsed time.
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1180)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                                break;
                            }
                            // Keeps the boss in the left band from 100 to half the screen width
                            // minus 100, using integer division on Width. If the boss is moving
                            // right and already past the right bound, the first call only flips
                            // the flag, and it then walks left into the band. Example: a width of
                            // 1280 gives a band from 100 to 540.
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 100)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        // Mirrors case 2 on the right side, between half the width plus 100 and
                        // 1180. If the boss is moving left from a point already left of that
                        // bound, the first call flips the flag, and it walks right into the band.
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1180)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    // Every script rewrites the tuning it needs and calls Fire on each call.
                    // Fields a script leaves alone keep whatever the loader or an earlier script
                    // set.
                    switch (this.weaponScriptNumber)
                    {
                        case 0: //Triple spreadShot 
                            // Only count, spread and rate are set here, so weapons[0] keeps its
                            // loader posOffset and speed in this branch.
                            weapons[0].bulletCount = 10;
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 1.2f;
                            weapons[0].Fire(this.Position);
                            break;
                        case 1: //Rotating lazer left
                            weapons[1].rateOfFire = 5f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 8;
                            // weaponOffset grows 0.1 per frame. While positive, % Pi keeps it in
                            // [0, Pi), and subtracting Pi/2 centres it, so directionOffset sweeps
                            // up from -Pi/2 and jumps back after each half turn. Example: after 20
                            // frames, 2.0 - 1.571 = 0.429; after 32 frames, 3.2 % 3.1416 = 0.058,
                            // giving -1.512.
                            weaponOffset = weaponOffset + 0.1f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.Pi - MathHelper.PiOver2;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 2: //Rotating lazer right
                            weapons[1].rateOfFire = 5f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 8;
                            // Here the offset falls, and C# % keeps the sign of the dividend, so
                            // the result lies in (-Pi, 0]. Adding Pi/2 gives (-Pi/2, Pi/2], the
                            // same span swept the other way. Example: an offset of -0.5 gives
                            // 1.071.
                            weaponOffset = weaponOffset - 0.1f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.Pi + MathHelper.PiOver2;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 3: //Wait
                            // The weapon timer was reset to 3 to 9 at the moment this script was
                            // picked. A value above 3 is cut to 2.5, so this wait lasts 2.5, or 3
                            // when 3 was drawn. Later frames see at most 2.5 and leave the timer
                            // alone.
                            if (weaponTimer.timer > 3)
                            {
                                weaponTimer.ResetTimer(2.5f);
                                break;
                            }
                            break;
                        case 4: //Spread Shot
                            // weapons[2] fires from 60 below the boss with both direction and
                            // rotation offsets zeroed, so any aim left by a rotating script is
                            // cleared.
                            weapons[2].rateOfFire = 3f;
                            weapons[2].posOffset = new Vector2(0, 0);
                            weapons[2].spreadFactor = 70;
                            weapons[2].speed = 10;
                            weapons[2].directionOffset = 0;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y + 60));
                            break;
                        case 5: //Double rotating lazer left
                            weapons[3].rateOfFire = 7f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 6;
                            // Same falling sweep as case 2, but on weapons[3] at speed 6 and rate
                            // 7.
                            weaponOffset = weaponOffset - 0.1f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi + MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 6: //Double rotating lazer right
                            weapons[3].rateOfFire = 7f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 6;
                            weaponOffset = weaponOffset + 0.1f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi - MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        // The pause script sets and fires nothing. The weapons still receive their
                        // Update calls from UpdateBoss during the pause.
                        case 15://Reset Weapons
                            break;
                    }
                    
                    break;
                case "StrikeTankBoss":
                    
                    // Uses the same movement bounds as the Tank Boss branch; only the weapon
                    // tuning below differs.
                    switch (movementScriptNumber)
                    {
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1180)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                            }
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 100)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1180)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    
                    switch (this.weaponScriptNumber)
                    {
                        case 0: //Triple spreadShot 
                            // Unlike the Tank Boss branch, weapons[0] gets a posOffset of 0 across
                            // and 60 down here, rewritten on every call.
                            weapons[0].posOffset = new Vector2(0, 60);
                            weapons[0].bulletCount = 10;
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 1.3f;
                            weapons[0].Fire(this.Position);
                            break;
                        case 1: //Rotating lazer left
                            weapons[1].rateOfFire = 5f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 8;
                            weaponOffset = weaponOffset + 0.3f;
                            // Steps of 0.3, wrapped by Pi/2 and shifted by -Pi/4, keep
                            // directionOffset in [-Pi/4, Pi/4), a narrower and faster sweep.
                            // Example: 0.3 gives -0.485; at 1.8 the wrap gives 0.229, so -0.556.
                            weapons[1].directionOffset = weaponOffset % MathHelper.PiOver2 - MathHelper.PiOver4;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 2: //Rotating lazer right
                            weapons[1].rateOfFire = 5f;
                            weapons[1].posOffset = new Vector2(0, 0);
                            weapons[1].speed = 8;
                            // Falling steps of 0.4: % Pi/2 gives (-Pi/2, 0], and adding Pi/4 gives
                            // (-Pi/4, Pi/4]. Example: -0.4 gives 0.385, and -0.8 gives -0.015.
                            weaponOffset = weaponOffset - 0.4f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.PiOver2 + MathHelper.PiOver4;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 3: //Wait
                            if (weaponTimer.timer > 3)
                            {
                                weaponTimer.ResetTimer(2.5f);
                                break;
                            }
                            break;
                        case 4: //Spread Shot
                            // weapons[2] gets a count of 3 here, with a spread of 30 and an offset
                            // of 30 down, fired from 60 below the boss.
                            weapons[2].bulletCount = 3;
                            weapons[2].rateOfFire = 3f;
                            weapons[2].posOffset = new Vector2(0, 30);
                            weapons[2].spreadFactor = 30;
                            weapons[2].speed = 10;
                            weapons[2].directionOffset = 0;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y + 60));
                            break;
                        case 5: //Double rotating lazer left
                            weapons[3].rateOfFire = 7f;
                            weapons[3].posOffset = new Vector2(0, 0);
                            weapons[3].speed = 6;
                            weaponOffset = weaponOffset - 0.1f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi + MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 6: //Double rotating lazer right
                            weapons[3].rateOfFire = 7f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 6;
                            weaponOffset = weaponOffset + 0.1f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi - MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 15://Reset Weapons
                            break;
                    }
                    
                    break;
                case "Ship Boss":
                    
                    switch (movementScriptNumber)
                    {
                        // Ship Boss bounds are measured from half the boss Width rather than fixed
                        // numbers. Case 0 runs from half Width to the screen width minus half
                        // Width. Example: a Width of 300 on a 1280-wide screen gives 150 to 1130.
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > this.Width / 2)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width - this.Width / 2)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                            }
                            // The left band runs from half Width to half the screen width minus
                            // half Width. With the same example numbers, that is 150 to 490.
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > this.Width / 2)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - this.Width / 2)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        // The right band runs from half the screen width plus half Width to the
                        // screen width minus half Width. Example: 790 to 1130 for a Width of 300
                        // on a 1280 screen.
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + this.Width / 2)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < Config.screenRectangle.Width - this.Width / 2)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    switch (this.weaponScriptNumber)
                    {
                        // No script in this branch sets weapons[0].speed except case 4, which sets
                        // it to 6. Once case 4 has run, this script also fires at speed 6.
                        case 0: //Triple spreadShot 
                            weapons[0].posOffset = new Vector2(0, 80);
                            weapons[0].bulletCount = 10;
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 3f;
                            weapons[0].Fire(this.Position);
                            break;
                        case 1: //Rotating lazer left
                            // Case 1 sets a bulletCount of 2, but case 2 does not. Case 2
                            // therefore fires with whatever count weapons[3] last had: 2 after
                            // case 1, 3 after case 3, or the loader's count.
                            weapons[3].bulletCount = 2;
                            weapons[3].rateOfFire = 5f;
                            weapons[3].posOffset = new Vector2(0, 0);
                            weapons[3].speed = 7;
                            weapons[3].spreadFactor = 75;
                            weaponOffset = weaponOffset + 0.1f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi - MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 0));
                            break;
                        case 2: //Rotating lazer right
                            weapons[3].rateOfFire = 3f;
                            weapons[3].posOffset = new Vector2(0, 0);
                            weapons[3].speed = 7;
                            weapons[3].spreadFactor = 75;
                            weaponOffset = weaponOffset - 0.2f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi + MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 10));
                            break;
                        // Fires three shots at a fixed aim, passing Fire a point 75 left of the
                        // boss while posOffset is set to 75 on X.
                        case 3:
                            weapons[3].bulletCount = 3;
                            weapons[3].spreadFactor = 75;
                            weapons[3].rateOfFire = 4f;
                            weapons[3].posOffset = new Vector2(75, 0);
                            weapons[3].speed = 10;
                            weapons[3].directionOffset = 0;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X - 75, this.Position.Y + 40));
                            break;
                        // Three guns fire at once: the centre spread plus two five-shot spreads
                        // from 175 left and right of the boss. directionOffset of weapons 1 and 2
                        // is not set here, so it keeps its last value. After a weapon change, the
                        // reset at the top of SwitchAI has made that 0.
                        case 4: //Offset and spread shot 
                            weapons[0].posOffset = new Vector2(0, 80);
                            weapons[0].bulletCount = 10;
                            weapons[0].spreadFactor = 0.3f;
                            weapons[0].speed = 6;
                            weapons[0].rateOfFire = 3f;
                            weapons[0].Fire(this.Position);

                            weapons[1].bulletCount = 5;
                            weapons[1].rateOfFire = 2f;
                            weapons[1].spreadFactor = 0.3f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 6;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X - 175, this.Position.Y + 10));

                            weapons[2].bulletCount = 5;
                            weapons[2].rateOfFire = 2f;
                            weapons[2].spreadFactor = 0.3f;
                            weapons[2].posOffset = Vector2.Zero;
                            weapons[2].speed = 6;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X + 175, this.Position.Y + 10));
                            break;
                        // Same side pair as case 4 without the centre gun, at a faster rate of 6.
                        case 5: //Offset shot 
                            weapons[1].bulletCount = 5;
                            weapons[1].rateOfFire = 6f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].spreadFactor = 0.3f;
                            weapons[1].speed = 6;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X - 175, this.Position.Y + 10));

                            weapons[2].bulletCount = 5;
                            weapons[2].rateOfFire = 6f;
                            weapons[2].posOffset = Vector2.Zero;
                            weapons[2].spreadFactor = 0.3f;
                            weapons[2].speed = 6;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X + 175, this.Position.Y + 10));
                            break;
                    }
                    break;
                case "Spin Boss":
                    
                    switch (movementScriptNumber)
                    {
                        // Spin Boss uses bounds of 175 and 1105 instead of 100 and 1180. Its
                        // half-screen bands are shifted by 175 from the centre.
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 175)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1105)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                                break;
                            }
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 175)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 175)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 175)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1105)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    // After movement, RotationDegrees rises by 0.1 per call, so 3600 calls make a
                    // full turn. Direction is zeroed on every call.
                    this.RotationDegrees += 0.1f;
                    this.Direction = new Vector2(0);
                    this.facingDirection += new Vector2(0);
                    this.weapons[1].posOffset = new Vector2(0, 80);
                    this.weapons[2].posOffset = new Vector2(0, 80);
                    switch (this.weaponScriptNumber)
                    {
                        case 0: //Triple spreadShot 
                            weapons[0].bulletCount = 15;
                            weapons[0].spreadFactor = 2.12f;
                            weapons[0].rateOfFire = 3f;
                            weapons[0].Fire(this.Position);
                            break;
                        case 1: //Rotating lazer left
                            weapons[1].rateOfFire = 10f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            weaponOffset = weaponOffset + 0.1f;
                            // Without a modulo, the offset reaches the weapon unbounded. It grows
                            // 0.1 per frame while the script runs and returns to 0 only through
                            // the reset after a weapon change. Example: 50 frames give 5.0.
                            weapons[1].directionOffset = weaponOffset;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 2: //Rotating lazer right
                            weapons[1].rateOfFire = 10f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            weaponOffset = weaponOffset - 0.1f;
                            weapons[1].directionOffset = weaponOffset;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 3: //Single spread
                            // The clamp and the ternary make spreadFactor creep up from 0.5 by
                            // 0.001 per frame and snap back to 0.5 once it reaches 0.8, about 300
                            // frames per cycle. After case 0 leaves 2.12, the clamp does nothing
                            // because 2.12 is not below 0.5, and the ternary sets it to 0.5.
                            if (weapons[0].spreadFactor < 0.5f)
                            {
                                weapons[0].spreadFactor = 0.5f;
                            }
                            weapons[0].bulletCount = 12;
                            weapons[0].spreadFactor = weapons[0].spreadFactor < 0.8f ? weapons[0].spreadFactor + 0.001f : 0.5f;
                            weapons[0].rateOfFire = 3f;
                            weapons[0].Fire(this.Position);
                            break;
                        case 4: //Spread Shot
                            weapons[2].rateOfFire = 3f;
                            weapons[2].posOffset = new Vector2(75, 0);
                            weapons[2].speed = 10;
                            weapons[2].directionOffset = 0;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X - 75, this.Position.Y + 40));
                            break;
                        case 5: //Double rotating lazer left
                            weapons[3].rateOfFire = 20f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 6;
                            // Falls 0.3 per frame, unwrapped, a faster turn than cases 1 and 2.
                            weaponOffset = weaponOffset - 0.3f;
                            weapons[3].directionOffset = weaponOffset;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                    }
                    break;
                case "LukaBoss":
                    
                    switch (this.movementScriptNumber)
                    {
                        // Uses the same bounds as the Spin Boss branch, and the same per-call
                        // rotation below.
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 175)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1105)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                                break;
                            }
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 175)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 175)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 175)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1105)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    this.RotationDegrees += 0.1f;
                    this.Direction = new Vector2(0);
                    this.facingDirection += new Vector2(0);
                    switch (this.weaponScriptNumber)
                    {
                        case 0: //Triple spreadShot 
                            weapons[0].bulletCount = 8;
                            weapons[0].spreadFactor = 0.008f;
                            weapons[0].rateOfFire = 3f;
                            weapons[0].Fire(this.Position);
                            break;
                        // weapons[2] is switched to spread mode here. Nothing in this class sets
                        // it back, so later scripts that fire weapons[2] keep spread set to true.
                        case 1: //Rotating lazer left
                            weapons[2].bulletCount = 2;
                            weapons[2].spread = true;
                            weapons[2].rateOfFire = 10f;
                            weapons[2].posOffset = new Vector2(0, 60);
                            weapons[2].spreadFactor = 30;
                            weapons[2].speed = 10;
                            weaponOffset = weaponOffset + 0.2f;
                            weapons[2].directionOffset = weaponOffset;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y));
                            break;
                        case 2: //Rotating lazer right
                            weapons[1].bulletCount = 1;
                            weapons[1].rateOfFire = 10f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            weaponOffset = weaponOffset - 0.1f;
                            weapons[1].directionOffset = weaponOffset;
                            weapons[1].rotationOffset = 0;
                            // This gun fires from 40 less on Y than the boss position, while the
                            // other scripts add to Y.
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y - 40));
                            break;
                        // Same creeping spread as the Spin Boss script 3, at rate 2. Example: case
                        // 0 leaves 0.008, the clamp lifts it to 0.5, and the ternary makes it
                        // 0.501.
                        case 3: //Single spread circle
                            if (weapons[0].spreadFactor < 0.5f)
                            {
                                weapons[0].spreadFactor = 0.5f;
                            }
                            weapons[0].bulletCount = 12;
                            weapons[0].spreadFactor = weapons[0].spreadFactor < 0.8f ? weapons[0].spreadFactor + 0.001f : 0.5f;
                            weapons[0].rateOfFire = 2f;
                            weapons[0].Fire(this.Position);
                            break;
                        case 4: //Spread Shot
                            weapons[2].bulletCount = 2;
                            weapons[2].spreadFactor = 25;
                            weapons[2].rateOfFire = 3f;
                            weapons[2].posOffset = new Vector2(0, 0);
                            weapons[2].speed = 10;
                            weapons[2].directionOffset = 0;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y + 80));
                            break;
                        case 5: //Double rotating lazer left
                            weapons[3].rateOfFire = 15f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 6;
                            weaponOffset = weaponOffset - 0.4f;
                            weapons[3].directionOffset = weaponOffset;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                    }
                    break;
                case "Tank Boss2":
                    
                    switch (movementScriptNumber)
                    {
                        // Uses the same movement bounds as the Tank Boss branch.
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1180)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                                break;
                            }
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 100)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1180)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    switch (this.weaponScriptNumber)
                    {
                        case 0:
                            //Triple spreadShot 

                            if (weapons[0].weaponTimer <= 0)
                            {
                                if (weapons[0].bulletCount == 10)
                                {
                                    weapons[0].bulletCount = 9;
                                }
                                else
                                {
                                    weapons[0].bulletCount = 10;
                                }
                            }
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 2f;

                            weapons[0].Fire(this.Position);

                            break;
                        case 1: //Rotating lazer left
                            // weapons[0] keeps a slow nine-shot spread while the two lasers below
                            // sweep as a mirrored pair.
                            weapons[0].bulletCount = 9;
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 1f;
                            weapons[0].Fire(this.Position);

                            weapons[1].rateOfFire = 8f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            // The offset falls 0.06 per frame, and % Pi/2 keeps it in (-Pi/2, 0].
                            // weapons[3] takes the negated value, so the lasers 80 right and 80
                            // left of the boss swing in opposite directions. Example: after 10
                            // frames, -0.6 and 0.6; after 27 frames, -1.62 wraps to -0.049.
                            weaponOffset = weaponOffset - 0.06f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.PiOver2;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X + 80, this.Position.Y + 80));

                            weapons[3].rateOfFire = 8f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 10;
                            weapons[3].directionOffset = -weapons[1].directionOffset;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X - 80, this.Position.Y + 80));
                            break;
                        case 2: //Rotating lazer right
                            // bulletCount climbs by one on each frame where weapons[0].weaponTimer
                            // is at or below zero: 5, 6 and on up to 15, then back to 5. Example:
                            // a count of 10 from case 0 continues at 11.
                            if (weapons[0].weaponTimer <= 0)
                            {
                                if (weapons[0].bulletCount < 15)
                                {
                                    weapons[0].bulletCount = weapons[0].bulletCount + 1;
                                }
                                else
                                {
                                    weapons[0].bulletCount = 5;
                                }
                            }
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 2f;
                            weapons[0].Fire(this.Position);

                            break;
                        // Two guns fire two-shot spreads from 75 left and right of the boss and
                        // 120 below it, with aim offsets zeroed.
                        case 3: //Single spread circle
                            weapons[1].bulletCount = 2;
                            weapons[1].rateOfFire = 3f;
                            weapons[1].posOffset = new Vector2(0, 0);
                            weapons[1].speed = 10;
                            weapons[1].spreadFactor = 20;
                            weapons[1].directionOffset = 0;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X - 75, this.Position.Y + 120));

                            weapons[3].bulletCount = 2;
                            weapons[3].rateOfFire = 3f;
                            weapons[3].posOffset = new Vector2(0, 0);
                            weapons[3].speed = 10;
                            weapons[3].spreadFactor = 20;
                            weapons[3].directionOffset = 0;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X + 75, this.Position.Y + 120));
                            break;
                        case 4: //Spread Shot
                            weapons[0].bulletCount = 10;
                            weapons[0].spreadFactor = 0.25f;
                            weapons[0].posOffset = Vector2.Zero;
                            weapons[0].rateOfFire = 2f;
                            weapons[0].Fire(new Vector2(this.Position.X, this.Position.Y));

                            // Both guns fire from the boss position with posOffset zeroed, which
                            // replaces the -100 the loader gave weapons[2].
                            weapons[2].bulletCount = 9;
                            weapons[2].spreadFactor = 0.25f;
                            weapons[2].posOffset = Vector2.Zero;
                            weapons[2].rateOfFire = 2f;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y));
                            break;
                        case 5: //Rotating lazers
                            weapons[3].rateOfFire = 16f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 6;
                            // Falls 0.05 per frame, and the wrap plus Pi/2 keeps directionOffset
                            // in (-Pi/2, Pi/2]. A full sweep takes about 63 frames (3.1416 /
                            // 0.05).
                            weaponOffset = weaponOffset - 0.05f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi + MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                    }
                    break;
                case "DragonShipEnemyBoss":
                    // This branch's movement and weapon scripts match the Tank Boss2 branch line
                    // for line. An edit to one does not carry over to the other.
                    switch (movementScriptNumber)
                    {
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1180)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                                break;
                            }
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 100)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1180)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    switch (this.weaponScriptNumber)
                    {
                        case 0:
                            //Triple spreadShot 

                            if (weapons[0].weaponTimer <= 0)
                            {
                                if (weapons[0].bulletCount == 10)
                                {
                                    weapons[0].bulletCount = 9;
                                }
                                else
                                {
                                    weapons[0].bulletCount = 10;
                                }
                            }
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 2f;

                            weapons[0].Fire(this.Position);

                            break;
                        case 1: //Rotating lazer left
                            weapons[0].bulletCount = 9;
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 1f;
                            weapons[0].Fire(this.Position);

                            weapons[1].rateOfFire = 8f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            weaponOffset = weaponOffset - 0.06f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.PiOver2;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X + 80, this.Position.Y + 80));

                            weapons[3].rateOfFire = 8f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 10;
                            weapons[3].directionOffset = -weapons[1].directionOffset;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X - 80, this.Position.Y + 80));
                            break;
                        case 2: //Rotating lazer right
                            if (weapons[0].weaponTimer <= 0)
                            {
                                if (weapons[0].bulletCount < 15)
                                {
                                    weapons[0].bulletCount = weapons[0].bulletCount + 1;
                                }
                                else
                                {
                                    weapons[0].bulletCount = 5;
                                }
                            }
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 2f;
                            weapons[0].Fire(this.Position);

                            break;
                        case 3: //Single spread circle
                            weapons[1].bulletCount = 2;
                            weapons[1].rateOfFire = 3f;
                            weapons[1].posOffset = new Vector2(0, 0);
                            weapons[1].speed = 10;
                            weapons[1].spreadFactor = 20;
                            weapons[1].directionOffset = 0;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X - 75, this.Position.Y + 120));

                            weapons[3].bulletCount = 2;
                            weapons[3].rateOfFire = 3f;
                            weapons[3].posOffset = new Vector2(0, 0);
                            weapons[3].speed = 10;
                            weapons[3].spreadFactor = 20;
                            weapons[3].directionOffset = 0;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X + 75, this.Position.Y + 120));
                            break;
                        case 4: //Spread Shot
                            weapons[0].bulletCount = 10;
                            weapons[0].spreadFactor = 0.25f;
                            weapons[0].posOffset = Vector2.Zero;
                            weapons[0].rateOfFire = 2f;
                            weapons[0].Fire(new Vector2(this.Position.X, this.Position.Y));

                            weapons[2].bulletCount = 9;
                            weapons[2].spreadFactor = 0.25f;
                            weapons[2].posOffset = Vector2.Zero;
                            weapons[2].rateOfFire = 2f;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y));
                            break;
                        case 5: //Rotating lazers
                            weapons[3].rateOfFire = 16f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 6;
                            weaponOffset = weaponOffset - 0.05f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi + MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                    }
                    break;
                case "Station Core Glow":
                    
                    // Uses the same movement bounds as the Tank Boss branch.
                    switch (movementScriptNumber)
                    {
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1180)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                                break;
                            }
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 100)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1180)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    switch (this.weaponScriptNumber)
                    {
                        case 0: //Triple spreadShot 
                            // sameMovement is true on every call except the one right after a
                            // movement change. While this script runs, the movement timer is
                            // therefore set back to 3 on nearly every frame and cannot reach zero.
                            // The movement script changes only after the weapon script moves on.
                            // weaponOffset is held at Pi/2 during the same frames.
                            if (sameMovement == true)
                            {
                                this.moveScriptTimer.timer = 3;
                                weaponOffset = MathHelper.PiOver2;
                            }

                            weapons[0].bulletCount = 10;
                            weapons[0].spreadFactor = 0.2f;
                            weapons[0].rateOfFire = 4f;
                            weapons[0].Fire(this.Position);
                            break;
                        case 1: //Rotating lazer left
                            weapons[1].rateOfFire = 10f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            weaponOffset = weaponOffset + 0.1f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.Pi - MathHelper.PiOver2;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 2: //Rotating lazer right
                            weapons[1].rateOfFire = 10f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            weaponOffset = weaponOffset - 0.1f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.Pi + MathHelper.PiOver2;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 3: //Single spread circle
                            weapons[1].bulletCount = 1;
                            weapons[1].rateOfFire = 3f;
                            weapons[1].posOffset = new Vector2(0, 0);
                            weapons[1].speed = 7;
                            weapons[1].spreadFactor = 75;
                            // weaponOffset falls by 0.008 twice per frame, once per gun, and %
                            // Pi/4 keeps it in (-Pi/4, 0]. weapons[2] takes that value minus 0.05,
                            // and weapons[1] the negation, for the guns 20 left and 20 right.
                            // Example: first frame after the reset, -0.008 gives weapons[1] 0.058,
                            // then -0.016 gives weapons[2] -0.066.
                            weaponOffset = weaponOffset - 0.008f;
                            weapons[1].directionOffset = -(weaponOffset % MathHelper.PiOver4 - 0.05f);
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X - 20, this.Position.Y));

                            weapons[2].bulletCount = 1;
                            weapons[2].rateOfFire = 3f;
                            weapons[2].posOffset = new Vector2(0, 0);
                            weapons[2].speed = 7;
                            weapons[2].spreadFactor = 75;
                            weaponOffset = weaponOffset - 0.008f;
                            weapons[2].directionOffset = weaponOffset % MathHelper.PiOver4 - 0.05f;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X + 20, this.Position.Y));

                            break;
                        case 4: //Spread Shot
                            weapons[2].bulletCount = 2;
                            weapons[2].rateOfFire = 3f;
                            weapons[2].posOffset = new Vector2(0, 0);
                            weapons[2].spreadFactor = 25;
                            weapons[2].speed = 10;
                            weapons[2].directionOffset = 0;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        // Repeats the case 1 sweep on weapons[1].
                        case 5: //Double rotating lazer left
                            weapons[1].rateOfFire = 10f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 10;
                            weaponOffset = weaponOffset + 0.1f;
                            weapons[1].directionOffset = weaponOffset % MathHelper.Pi - MathHelper.PiOver2;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                    }
                    break;
                case "StrikeJetBoss2":
                    // Uses the same movement bounds as the Tank Boss branch.
                    switch (movementScriptNumber)
                    {
                        case 0: //Move left to center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < 1180)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                                break;
                            }
                            case 2: //Move left of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else
                            {
                                if (this.Position.X < Config.screenRectangle.Width / 2 - 100)
                                {
                                    this.Position.X += Speed.X;
                                }
                                else
                                    bossMovingLeft = true;
                            }
                            break;
                        }
                        case 3: //Move right of center screen and back
                            {
                            Speed = new Vector2(0.6f);

                            if (bossMovingLeft == true)
                            {
                                if (this.Position.X > Config.screenRectangle.Width / 2 + 100)
                                {
                                    this.Position.X -= Speed.X;
                                }
                                else
                                    bossMovingLeft = false;
                            }
                            else if (this.Position.X < 1180)
                            {
                                this.Position.X += Speed.X;
                            }
                            else
                                bossMovingLeft = true;
                            }
                            break;
                    }
                    // No script in this branch sets directionOffset on weapons 0 or 1. Those guns
                    // keep the 0 written by the reset after each weapon change.
                    switch (this.weaponScriptNumber)
                    {
                        case 0: //Triple spreadShot 
                            weapons[2].bulletCount = 11;
                            weapons[2].spreadFactor = 0.3f;
                            weapons[2].rateOfFire = 1.5f;
                            weapons[2].posOffset = Vector2.Zero;
                            weapons[2].Fire(this.Position);
                            break;
                        case 1: //Rotating lazer left
                            weapons[3].rateOfFire = 10f;
                            weapons[3].posOffset = Vector2.Zero;
                            weapons[3].speed = 10;
                            weaponOffset = weaponOffset + 0.1f;
                            weapons[3].directionOffset = weaponOffset % MathHelper.Pi - MathHelper.PiOver2;
                            weapons[3].rotationOffset = 0;
                            weapons[3].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 2: //Rotating lazer right
                            // A six-shot narrow spread from weapons[1] at speed 5, fired 40 below
                            // the boss.
                            weapons[1].bulletCount = 6;
                            weapons[1].spreadFactor = 0.13f;
                            weapons[1].rateOfFire = 5f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 5;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        // Three guns fire together: weapons[1] 40 left, weapons[0] 40 right, and
                        // weapons[2] 40 below, each at speed 7.
                        case 3: //Single spread circle
                            weapons[1].bulletCount = 4;
                            weapons[1].rateOfFire = 1.4f;
                            weapons[1].posOffset = new Vector2(0, 0);
                            weapons[1].speed = 7;
                            weapons[1].spreadFactor = 75;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X - 40, this.Position.Y));

                            weapons[0].bulletCount = 4;
                            weapons[0].rateOfFire = 1.4f;
                            weapons[0].posOffset = new Vector2(0, 0);
                            weapons[0].speed = 7;
                            weapons[0].spreadFactor = 75;
                            weapons[0].rotationOffset = 0;
                            weapons[0].Fire(new Vector2(this.Position.X + 40, this.Position.Y));

                            weapons[2].bulletCount = 5;
                            weapons[2].rateOfFire = 1f;
                            weapons[2].posOffset = new Vector2(0, 0);
                            weapons[2].speed = 7;
                            weapons[2].spreadFactor = 75;
                            weapons[2].rotationOffset = 0;
                            weapons[2].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 4: //Spread Shot
                            // Both values change every frame, not per shot. bulletCount goes 1, 6,
                            // 11, 16, 21, then back to 1. A count of 4 or 5 left by other scripts
                            // follows the same +5 steps. spreadFactor rises 0.05 per frame until
                            // it reaches 3 and then restarts at 0.05. A 75 left by case 3 drops
                            // straight to 0.05.
                            if (weapons[1].bulletCount < 20)
                            {
                                weapons[1].bulletCount += 5;
                            }
                            else
                            {
                                weapons[1].bulletCount = 1;
                            }

                            if (weapons[1].spreadFactor < 3)
                            {
                                weapons[1].spreadFactor += 0.05f;
                            }
                            else
                            {
                                weapons[1].spreadFactor = 0.05f;
                            }
                            weapons[1].rateOfFire = 3f;
                            weapons[1].posOffset = Vector2.Zero;
                            weapons[1].speed = 5;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X, this.Position.Y + 40));
                            break;
                        case 5: //Double rotating lazer left
                            // Two five-shot spreads from 20 left and 20 right of the boss, at rate
                            // 3.
                            weapons[1].bulletCount = 5;
                            weapons[1].rateOfFire = 3f;
                            weapons[1].posOffset = new Vector2(0, 0);
                            weapons[1].speed = 7;
                            weapons[1].spreadFactor = 75;
                            weapons[1].rotationOffset = 0;
                            weapons[1].Fire(new Vector2(this.Position.X - 20, this.Position.Y));
                            weapons[0].bulletCount = 5;
                            weapons[0].rateOfFire = 3f;
                            weapons[0].posOffset = new Vector2(0, 0);
                            weapons[0].speed = 7;
                            weapons[0].spreadFactor = 75;
                            weapons[0].rotationOffset = 0;
                            weapons[0].Fire(new Vector2(this.Position.X + 20, this.Position.Y));

                            break;
                    }
                    break;
            }
        }


        /// <summary>
        /// Order matters here. The timers advance first so SwitchAI sees this frame's countdown,
        /// UpdateBoss then runs the scripts, and Enemy's Update runs last. The timers tick even
        /// while the boss is entering.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            this.weaponTimer.Update(gameTime);
            this.moveScriptTimer.Update(gameTime);

            this.UpdateBoss(gameTime);

            base.Update(gameTime);
        }

        /// <summary>
        /// Has two phases keyed on active. While inactive, the boss drifts down to activePos. Once
        /// active, it runs the fight each frame and calls Remove when health is at or below zero.
        /// </summary>
        public void UpdateBoss(GameTime gameTime)
        {
            if (active)
            {
                #region Firing control
                // Counts down only while positive. Milliseconds is the millisecond component of
                // the elapsed span, so a 16 ms frame subtracts 0.016. The value can end slightly
                // below zero and then stays there.
                if (this.fireTimer[0] > 0)
                {
                    this.fireTimer[0] -= gameTime.ElapsedGameTime.Milliseconds / 1000f;
                }
                // Writing zero on every active frame, before SwitchAI, keeps the shared scroll
                // speed stopped for the whole fight.
                Config.currentScrollSpeed = Vector2.Zero;
                this.SwitchAI();

                // Weapons update after SwitchAI has retuned and fired them this frame. Null slots,
                // 4 to 9 in every loader here, are skipped.
                for (int weaponCounter = 0; weaponCounter < weapons.Count(); weaponCounter++)
                {
                    if (weapons[weaponCounter] != null)
                    {
                        weapons[weaponCounter].Update(gameTime);
                    }
                }
                
                
                // Each living child is pinned to the boss position, given zero speed and the
                // MoveDown script every frame, and then updated here. It therefore stays with the
                // boss instead of moving on its own.
                if (this.children.Count > 0)
                {
                    for (int i = 0; i < children.Count(); i++)
                    {
                        // Children become damageable on every frame the boss is active, while the
                        // boss itself stays protected until they are gone.
                        children[i].canTakeDamage = true;
                        if (children[i].Alive)
                        {
                            children[i].canTakeDamage = true;
                            children[i].Position = this.Position;
                            children[i].Velocity = new Vector2(0, 1);
                            children[i].Direction = new Vector2(0, 1);
                            children[i].RotationRadians = -MathHelper.PiOver4;
                            children[i].facingDirection = new Vector2(0, 1);
                            children[i].Speed = Vector2.Zero;
                            children[i].aiScript = Enemy.AIScript.MoveDown;
                            children[i].Update(gameTime);
                        }
                        else
                        {
                            // Removing an entry shifts later children down one index. The i--
                            // makes the loop read the same index again so none is skipped.
                            // Example: removing index 0 of [ring, x] leaves x at index 0, which
                            // the next pass reads.
                            children.Remove(children[i]);
                            i--;
                        }
                    }
                }
                else
                {
                    // The boss becomes damageable only once every child is dead and removed. A
                    // boss without children turns it on at its first active frame. Nothing here
                    // switches it back off.
                    canTakeDamage = true;
                }
                // Remove spawns the explosion and takes the boss out of the static list, so the
                // kill is counted here: no later Update reaches Enemy's count.
                if (health <= 0)
                {
                    Config.enemiesKilledInRound++;
                    this.Remove();
                }
                #endregion
            }
            else
            {
                // Until Position.Y reaches activePos, the boss drifts down by the shared scroll
                // speed's Y. Example: starting at -200 with a scroll speed Y of 2.5, it needs 150
                // frames to reach 175.
                if (this.Position.Y < this.activePos)
                {
                    this.Position.Y += Config.currentScrollSpeed.Y;
                }
                else
                {
                    active = true;
                    Config.currentScrollSpeed = Vector2.Zero;
                }                    
                    
                // This line runs after the branch above on every inactive frame, including the one
                // that sets active. Scrolling therefore continues at maxScrollSpeed until the
                // first active frame sets it to zero.
                Config.currentScrollSpeed = Config.maxScrollSpeed;
            }
        }

        /// <summary>
        /// Builds the boss guarded by a ring child. The ring is an Enemy at the boss position with
        /// the same 7000 health and damage off, kept on the boss by UpdateBoss until it dies. Which
        /// SwitchAI branch drives the boss depends on the Name of ContentLoader.spaceStation.
        /// </summary>
        public static Boss LoadSpaceStationBoss(Vector2 position)
        {
            int health = 7000;
            float speed = 2.5f;
            // Every weapon factory call receives ActorType.Boss. The EnemyType passed to the
            // constructor is a separate value.
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.spaceStation;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.SpaceStationBoss);
            b.canTakeDamage = false;
            // The ring starts with damage off. UpdateBoss turns it on once the boss is active, and
            // the boss stays protected until the ring is dead and removed.
            b.children.Add(new Enemy(ContentLoader.spaceStationRing, b.Position, false, ContentLoader.nullTexture) { canTakeDamage = false, aiScript = Enemy.AIScript.MoveWithScroll, health = health, enemyType = EnemyType.SpaceStationBoss });
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eBullet1, type, 0);
            // posOffset values set in the loaders last only until a script writes posOffset for
            // that slot.
            b.weapons[1] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1); b.weapons[1].posOffset.X = 100;
            b.weapons[2] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1); b.weapons[2].posOffset.X = -100;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1);
            // With no cooldown and a rate of 30, weapons[3] keeps this tuning until a script sets
            // its rate.
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].rateOfFire = 30;
            b.weapons[3].posOffset = new Vector2(0, 100);
            // Matches the 0.6 that every movement script writes anyway; the 2.5 passed to the
            // constructor is replaced here.
            b.Speed = new Vector2(0.6f, 0.6f);
            b.fireTimer[0] = 0.1f; b.fireTimer[1] = 0.1f;
            return b;
        }

        /// <summary>
        /// Health 4000, the lowest of the loaders. The branch is chosen by ContentLoader.tankBoss's
        /// Name, and its scripts fire weapons 0 to 3.
        /// </summary>
        public static Boss LoadTankBoss(Vector2 position)
        {
            int health = 4000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.tankBoss;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.TankBoss);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eBullet1, type, 0);
            b.weapons[1] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1); b.weapons[1].posOffset.X = 100;
            b.weapons[2] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 2); b.weapons[2].posOffset.X = 0;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eBullet1, type, 0, 1);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 100);
            return b;
        }

        /// <summary>
        /// The side guns get X offsets of 200 and -200 here. The Ship Boss scripts that fire them
        /// set posOffset to zero and pass points 175 left and right of the boss instead.
        /// </summary>
        public static Boss LoadShipBoss(Vector2 position)
        {
            int health = 7000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.shipBoss;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.ShipBoss);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eBullet2, type, 10);
            b.weapons[1] = Weapon.EnemySpreadGun(ContentLoader.eBullet3, type, 0,5); b.weapons[1].posOffset.X = 200;
            b.weapons[2] = Weapon.EnemySpreadGun(ContentLoader.eBullet3, type, 0,5); b.weapons[2].posOffset.X = -200;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 100);
            return b;
        }

        /// <summary>
        /// Health 6000. weapons[3] uses a bullet texture through the laser factory, with no
        /// cooldown.
        /// </summary>
        public static Boss LoadSpinBoss(Vector2 position)
        {
            int health = 6000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.spinBoss;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.SpinBoss);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eBullet1, type, 0);
            b.weapons[1] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1); b.weapons[1].posOffset.X = 100;
            b.weapons[2] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1); b.weapons[2].posOffset.X = -100;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eBullet1, type, 0, 1);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 100);
            return b;
        }

        /// <summary>
        /// Health 9000. weapons[2] is built by the spread-gun factory with a laser texture, the
        /// same set as LoadTank2Boss.
        /// </summary>
        public static Boss LoadDragonShipEnemyBoss(Vector2 position)
        {
            int health = 9000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.dragonShipEnemyBoss;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.DragonShipEnemyBoss);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eBullet1, type, 0);
            b.weapons[1] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1); b.weapons[1].posOffset.X = 100;
            b.weapons[2] = Weapon.EnemySpreadGun(ContentLoader.eLaser1, type, 0, 10); b.weapons[2].posOffset.X = -100;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 100);
            return b;
        }

        /// <summary>
        /// Health 5000. Slot 0 is a spread gun built with a laser texture, and slots 1 to 3 are
        /// lasers.
        /// </summary>
        public static Boss LoadStrikeTankBoss(Vector2 position)
        {
            int health = 5000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.strikeTankBoss;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.StrikeTankBoss);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eLaser1, type, 0);
            b.weapons[1] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1); b.weapons[1].posOffset.X = 100;
            b.weapons[2] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1); b.weapons[2].posOffset.X = -100;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 100);
            return b;
        }

        /// <summary>
        /// Health 5000. All offsets are zero on X here, and weapons[3] has no posOffset at all.
        /// </summary>
        public static Boss LoadLukaBoss(Vector2 position)
        {
            int health = 5000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.lukaBoss;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.LukaBoss);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eLaser1, type, 0);
            b.weapons[1] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 2); b.weapons[1].posOffset.X = 0;
            b.weapons[2] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1); b.weapons[2].posOffset.X = 0;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eBullet3, type, 0, 2);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 0);
            return b;
        }        

        /// <summary>
        /// The same weapon set as LoadDragonShipEnemyBoss with 5000 health instead of 9000, driven
        /// by the Tank Boss2 branch when the texture name matches.
        /// </summary>
        public static Boss LoadTank2Boss(Vector2 position)
        {
            int health = 5000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.tankBoss2;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.TankBoss2);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eBullet1, type, 0);
            b.weapons[1] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1); b.weapons[1].posOffset.X = 100;
            b.weapons[2] = Weapon.EnemySpreadGun(ContentLoader.eLaser1, type, 0, 10); b.weapons[2].posOffset.X = -100;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eLaser1, type, 0, 1);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 100);
            return b;
        }

        /// <summary>
        /// Health 9000. Slots 0 to 2 are spread guns, which the StrikeJetBoss2 scripts retune with
        /// counts and spreads every frame.
        /// </summary>
        public static Boss LoadStrikeJetBoss(Vector2 position)
        {
            int health = 9000;
            float speed = 2.5f;
            ActorType type = ActorType.Boss;
            Texture2D bossTexture = ContentLoader.strikeJetBoss;
            Boss b = new Boss(bossTexture, position, speed, health, EnemyType.StrikeJetBoss2);
            b.weapons[0] = Weapon.EnemySpreadGun(ContentLoader.eBullet1, type, 0, 10);
            b.weapons[1] = Weapon.EnemySpreadGun(ContentLoader.eBullet1, type, 0, 10); b.weapons[1].posOffset.X = 100;
            b.weapons[2] = Weapon.EnemySpreadGun(ContentLoader.eLaser1, type, 0, 5); b.weapons[2].posOffset.X = -100;
            b.weapons[3] = Weapon.EnemyLaser(ContentLoader.eLaser2, type, 0, 1);
            b.weapons[3].coolDownTime = 0;
            b.weapons[3].posOffset = new Vector2(0, 100);
            return b;
        }

        public override void Draw(CustomSpriteBatch spriteBatch)
        {
            // Keeps the rectangle's current location and only resizes it to half the texture width
            // and height before drawing. Example: a 400 by 300 texture gives a 200 by 150 box.
            this.CollisionRectangle = new Rectangle(this.CollisionRectangle.Location.X, this.CollisionRectangle.Location.Y, this.texture.Width / 2 , this.texture.Height / 2);
            base.Draw(spriteBatch);
            foreach (Enemy e in this.children)
            {
                e.RotationRadians = 0;
                // Each child gets the boss's collision box and zero rotation, so hits on the child
                // register over the same area as the boss.
                e.CollisionRectangle = new Rectangle(this.CollisionRectangle.Location.X, this.CollisionRectangle.Location.Y, this.texture.Width / 2, this.texture.Height / 2);
                e.Draw(spriteBatch);
            }
        }

        public override void Remove()
        {
            // Spawns the boss explosion at the current position, then drops the boss from the
            // static list.
            ParticleEngine.ParticleEngine.explosionList.Add(new ParticleExplosion(Position, Allure.ParticleEngine.Explosions.boss1Explosion, ContentLoader.explosion));

            bosses.Remove(this);
        }
    }
}
