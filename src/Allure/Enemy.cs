/*
 * Defines a scrolling-shooter enemy whose Update moves it with a per-instance movement script,
 * aims and fires its own or its turret's weapon, and culls it off screen. The constructor adds
 * every enemy whose runtime type name isn't "Boss" to the shared Enemies list. Remove takes it out
 * of that list again. Update takes the first player as the target and reads the current game mode
 * from GameSetup. Once the enemy is no longer Alive, the next Update counts the kill, spawns
 * Arcade drops if it exploded, and then calls Remove. The static helpers scan Enemies to find the
 * nearest enemy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    public class Enemy : Actor
    {
        /// <summary>
        /// Every value has its own case in the switch in Update, and that case sets the velocity
        /// for the frame.
        /// </summary>
        public enum AIScript { Flock, GotoRange, StrafeLeft, CurveLeft, CurveRight, StrafeRight, SucideInRange, DownUpLeft, DownUpRight, MoveDown, MoveLeftWithScroll, MoveRightWithScroll, MoveWithScroll, BossScript, MoveDownStopThenDown, MoveDownStopThenUp, MoveDownStopThenRandom, ZigZagLeftAndRight, WaveLeftAndRight }
        
        /// <summary>
        /// The shared registry of live enemies, filled by the constructor and trimmed by Remove;
        /// the closest-enemy searches read only this list.
        /// </summary>
        public static List<Enemy> Enemies = new List<Enemy>();
        public static List<Enemy> EnemiesGroupers = new List<Enemy>();
        
        /// <summary>
        /// The weapon of an enemy without a turret only fires while this value is above 2.
        /// </summary>
        public float lifeTime = 5.0f;
        /// <summary>
        /// Seconds of red hit tint still left; TakeDamage sets it to hitTime and Update counts it
        /// down.
        /// </summary>
        public float hitTimer;
        /// <summary>
        /// A seconds accumulator whose meaning depends on aiScript: a pause timer for the
        /// MoveDownStopThen scripts and a phase timer for ZigZag and Wave.
        /// </summary>
        public float stopTime;
        /// <summary>
        /// With 16 ms frames, 0.03 leaves 0.014 and then -0.002, so a hit shows red for two frames.
        /// </summary>
        public float hitTime = 0.03f;

        private WeaponPowerupType weaponPowerup;
        public EnemyType enemyType;

        public int flag;

        public int powerLevel = 1;
        /// <summary>
        /// The Y coordinate where the MoveDown scripts stop descending; the constructor replaces
        /// this default with a random value.
        /// </summary>
        public int stopPoint = 1500;

        /// <summary>
        /// Stays false until Y passes 20, so the top-edge cull in Update can't remove enemies that
        /// spawn above the screen before they arrive.
        /// </summary>
        public bool hasEnteredScreen;

        public EnemyTurret turret;
        /// <summary>
        /// Chooses where the weapon property reads and writes, and whether Draw and Update handle a
        /// turret at all.
        /// </summary>
        private bool hasTurret;
        public WeaponPowerupType weaponPowerupType { get { return weaponPowerup; } }
        public Vector2 turretPosOffset = Vector2.Zero;
        public Vector2 turretOriginOffset = Vector2.Zero;
        public bool canTakeDamage = true;

        /// <summary>
        /// Displacement per frame, added to Position as it is, with no scaling by elapsed time.
        /// </summary>
        private Vector2 velocity;
        private float maxSpeed;
        public Enemy.AIScript aiScript;



        /// <summary>
        /// Backing store for the weapon property when the enemy has no turret.
        /// </summary>
        private Weapon localWeapon;

        /// <summary>
        /// Every other constructor ends up here; health and maxHealth start equal, which is what
        /// the coin value on death is taken from.
        /// </summary>
        public Enemy(Texture2D texture, Vector2 position, Vector2 frameSize, Vector2 speed, int health, Enemy.AIScript setScript, bool isoSprite, bool hasTurret, Texture2D turretTexture)
            : base(texture, position, frameSize, true)
        {
            this.Alive = true;
            this.aiScript = setScript;
            this.Speed = speed;
            this.health = this.maxHealth = health;

            // The check is by type name, so a subclass named Boss is never listed, and the
            // closest-enemy searches and Remove's list removal never see it.
            if (this.GetType().Name != "Boss")
            {
                Enemies.Add(this);
            }

            velocity = Vector2.Zero;
            this.isoSprite = isoSprite;

            if (isoSprite)
            {
                this.letRotate = false;
                this.RotationRadians = 0;
            }

            // The starting velocity equals speed, which the curve and scroll scripts then build
            // on.
            velocity = speed;
            hasShadow = true;

            if (hasTurret)
            {
                this.hasTurret = hasTurret;
                turret = new EnemyTurret(turretTexture);
                // turretPosOffset is still zero here, so the turret starts at Position; Update
                // puts it back in place each frame once the offset is set.
                turret.Position = Position + turretPosOffset;

                turret.hasShadow = true;
            }

            // The curve scripts feed Direction.X back in as the horizontal component, so they
            // start with zero sideways motion.
            Direction = new Vector2(0, 0);
           
            // Random.Next excludes its upper bound, so a 64-pixel-high frame gives a stop point
            // from 32 to 431.
            stopPoint = Config.random.Next((int)FrameSize.Y / 2, ((int)FrameSize.Y / 2) + 400);
        }

        /// <summary>
        /// Returns false for the enemy types listed and true for all others; for example Loka2
        /// gives false and Rocket gives true.
        /// </summary>
        public bool HasGroundShadow(EnemyType nmyType)
        {

            bool shouldIngore = false;

            if (nmyType == EnemyType.Loka1 || nmyType == EnemyType.Loka2 || nmyType == EnemyType.Loka3 || nmyType == EnemyType.Loka4 || nmyType == EnemyType.Luka1
                || nmyType == EnemyType.Luka2 || nmyType == EnemyType.Luka3 || nmyType == EnemyType.Luka4 || nmyType == EnemyType.Megas1 || nmyType == EnemyType.Megas2
                || nmyType == EnemyType.Megas3 || nmyType == EnemyType.Megas4 || nmyType == EnemyType.Scyde1 || nmyType == EnemyType.Scyde2 || nmyType == EnemyType.Scyde3
                || nmyType == EnemyType.Scyde4 || nmyType == EnemyType.ShipBoss || nmyType == EnemyType.SpaceStationBoss || nmyType == EnemyType.SpinBoss
                || nmyType == EnemyType.Striker1 || nmyType == EnemyType.Striker2 || nmyType == EnemyType.Thopter1 || nmyType == EnemyType.Thopter2
                || nmyType == EnemyType.Thopter3 || nmyType == EnemyType.Thopter4 || nmyType == EnemyType.Wrath1 || nmyType == EnemyType.Wrath1
                || nmyType == EnemyType.Valkyre1 || nmyType == EnemyType.Valkyre2 || nmyType == EnemyType.Valkyre3 || nmyType == EnemyType.Valkyre4
                || nmyType == EnemyType.Weaver1 || nmyType == EnemyType.Weaver2 || nmyType == EnemyType.Weaver3 || nmyType == EnemyType.Weaver4)
                shouldIngore = true;

            return !shouldIngore;
        }

        /// <summary>
        /// Runs after the chained constructor has made the turret; without a turret both offsets
        /// are ignored.
        /// </summary>
        public Enemy(Texture2D texture, Vector2 position, Vector2 frameSize, Vector2 speed, int health, Enemy.AIScript setScript, bool isoSprite, bool hasTurret, Texture2D turretTexture, Vector2 turretOriginOffset, Vector2 turretPosOffset)
            : this(texture, position, frameSize, speed, health, setScript, isoSprite, hasTurret, turretTexture)
        {
            if (hasTurret)
            {
                turret.Origin += turretOriginOffset;
                this.turretPosOffset = turretPosOffset;
            }
        }

        public Enemy(Texture2D texture, Vector2 position, Vector2 frameSize, Vector2 speed, int health, Enemy.AIScript setScript, bool hasTurret, Texture2D turretTexture)
            : this(texture, position, frameSize, speed, health, setScript, false, hasTurret, turretTexture)
        {
            
        }

        /// <summary>
        /// Uses the whole texture as the frame, speed (1,1), 10 health, the CurveRight script and a
        /// non-iso sprite.
        /// </summary>
        public Enemy(Texture2D texture, Vector2 position, bool hasTurret, Texture2D turretTexture)
            : this(texture, position, new Vector2(texture.Width, texture.Height), Vector2.One, 10, Enemy.AIScript.CurveRight, hasTurret, turretTexture)
        {

        }

        public override void Remove()
        {
            // The enemy leaves the shared list before the base removal, so searches stop finding
            // it at once.
            Enemies.Remove(this);
            base.Remove();
        }

        /// <summary>
        /// Alive enemies move, turn, fire and get culled; on the first Update after death the kill
        /// is counted and drops are spawned, then Remove runs; base.Update runs in both cases.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (Alive)
            {
                if (Position.Y > 20)
                {
                    hasEnteredScreen = true;
                }


                if (hitTimer > 0)
                {
                    Tint = Color.Red;
                    // Milliseconds is an integer, so the float cast comes before the division to
                    // avoid a result of zero.
                    hitTimer -= (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
                }
                else
                {
                    Tint = Color.White;
                }

                this.letRotate = true;
                Vector2 targetPos = new Vector2(640, 360);
                // Player.Players must hold at least one player, since index 0 is read here and
                // again below.
                targetPos = Player.Players[0].Position;

                switch (aiScript)
                {
                    case Enemy.AIScript.Flock:
                        this.letRotate = true;
                        // Turns the velocity toward the player by the given step and then scales
                        // it by Speed, component by component.
                        velocity = Speed * VectorMath.RotateToDirection(velocity, VectorMath.GetDirection(Position, targetPos), 5);
                        break;

                    case Enemy.AIScript.GotoRange:
                        this.letRotate = true;
                        velocity = Speed * AI.GotoRange(Position, targetPos, OrbitRadius);
                        break;

                    case Enemy.AIScript.StrafeLeft:
                        // Only the sign of the X speed differs between StrafeLeft and StrafeRight.
                        velocity = AI.MoveWithScroll(new Vector2(-Speed.X, Speed.Y));
                        break;

                    case Enemy.AIScript.StrafeRight:
                        velocity = AI.MoveWithScroll(new Vector2(Speed.X, Speed.Y));
                        break;

                    case Enemy.AIScript.SucideInRange:
                        velocity = Speed * AI.FlockInRange(Position, 300);
                        break;

                    case Enemy.AIScript.CurveLeft:
                        // The horizontal value is fed back through Direction.X each frame, and Y
                        // loses 0.02 per frame after the curve. Direction.X only follows while
                        // velocity.X stays above -10, which caps the feedback near -10.
                        velocity = AI.Curve(new Vector2(Direction.X, velocity.Y), -0.1f);
                        velocity.Y -= 0.02f;

                        if (velocity.X > -10)
                        {
                            Direction.X = velocity.X;
                        }
                        break;

                    case Enemy.AIScript.CurveRight:
                        velocity = AI.Curve(new Vector2(Direction.X, velocity.Y), 0.1f);
                        velocity.Y -= 0.02f;


                        if (velocity.X < 10)
                        {
                            Direction.X = velocity.X;
                        }
                        break;

                    // Like CurveLeft, but the horizontal curve factor is a fifth as large and Y
                    // falls faster, at 0.025 per frame.
                    case Enemy.AIScript.DownUpLeft:
                        velocity = AI.Curve(new Vector2(Direction.X, velocity.Y), -0.02f);
                        velocity.Y -= 0.025f;

                        if (velocity.X > -10)
                        {
                            Direction.X = velocity.X;
                        }
                        break;

                    case Enemy.AIScript.DownUpRight:
                        velocity = AI.Curve(new Vector2(Direction.X, velocity.Y), 0.02f);
                        velocity.Y -= 0.025f;

                        if (velocity.X < 10)
                        {
                            Direction.X = velocity.X;
                        }
                        break;

                    case Enemy.AIScript.MoveDown:
                        // Once past stopPoint the velocity is no longer assigned, so the last
                        // value keeps being added to Position.
                        if (Position.Y < stopPoint)
                        {
                            velocity = AI.MoveDown(Speed.Y);
                        }
                        break;

                    case Enemy.AIScript.MoveLeftWithScroll:
                        velocity = AI.MoveLeftWithScroll(velocity, Speed.X);
                        break;

                    case Enemy.AIScript.MoveRightWithScroll:
                        velocity = AI.MoveRightWithScroll(velocity, Speed.X);
                        break;

                    case Enemy.AIScript.BossScript:
                        velocity = Vector2.Zero;
                        break;

                    case Enemy.AIScript.MoveWithScroll:
                        velocity = AI.MoveWithScroll(new Vector2(0f, 0f));
                        break;

                    // Descends to stopPoint, drifts at 0.3 per frame until stopTime passes 3
                    // seconds, then descends again; only stopPoint is tested first because the
                    // enemy stays below it from then on.
                    case Enemy.AIScript.MoveDownStopThenDown:
                        if (Position.Y < stopPoint)
                        {
                            velocity = AI.MoveDown(Speed.Y);
                        }
                        else if (stopTime <= 3)
                        {
                            stopTime += (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
                            velocity = new Vector2(0, .3f);
                        }
                        else if (stopTime > 3)
                        {
                            velocity = AI.MoveDown(Speed.Y);
                        }
                        break;

                    case Enemy.AIScript.MoveDownStopThenUp:
                        // The stopTime < 3 test is needed because reversing upward brings Y back
                        // above stopPoint; without it the enemy would start descending again.
                        if (Position.Y < stopPoint && stopTime < 3)
                        {
                            velocity = AI.MoveDown(Speed.Y);
                        }
                        else if (stopTime <= 3)
                        {
                            stopTime += (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
                            velocity = new Vector2(0, .3f);
                        }
                        else if (stopTime > 3)
                        {
                            
                            // A negated speed passed to MoveDown makes the enemy climb after the
                            // pause.
                            velocity = AI.MoveDown(-Speed.Y);
                        }
                        break;

                    case Enemy.AIScript.MoveDownStopThenRandom:
                        if (Position.Y < stopPoint && stopTime < 3)
                        {
                            velocity = AI.MoveDown(Speed.Y);
                        }
                        else if (stopTime <= 3)
                        {
                            stopTime += (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
                            velocity = new Vector2(0, .3f);
                        }
                        else if (stopTime > 3 && velocity.Y < .5f)
                        {
                            // Next(-50, 50) gives -50 to 49, so each component ranges from -5.0 to
                            // 4.9. The branch draws again every frame while velocity.Y is below
                            // 0.5, so the first draw with Y of at least 0.5 is kept.
                            velocity.X = Config.random.Next(-50, 50) / 10f;
                            velocity.Y = Config.random.Next(-50, 50) / 10f;
                        }
                        break;

                    case Enemy.AIScript.ZigZagLeftAndRight:
                        // Moves at Speed for one second, then flips Speed.X and resets the timer;
                        // on the flip frame velocity keeps its last value.
                        if (stopTime < 1)
                        {
                            stopTime += (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
                            velocity = Speed;
                        }
                        else if (stopTime >= 1)
                        {
                            stopTime = 0;
                            Speed.X = Speed.X * -1;
                        }
                        break;

                    case Enemy.AIScript.WaveLeftAndRight:

                        // Speed.X falls by 0.3 per frame before 0.48 s and rises after it, and the
                        // timer wraps once past 1 s. At 16 ms frames, the first cycle gives 30
                        // drops (-9.0) and 34 rises (+10.2), so the wave drifts and depends on
                        // frame rate.
                        if (stopTime  >= .48f)
                        {
                            Speed.X += .3f;
                        }
                        else
                        {
                            Speed.X -= .3f;
                        }

                        if (stopTime > 1)
                        {
                            stopTime = 0;
                        }

                        stopTime += (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
                        velocity = Speed;
                        break;

                }

                Position += velocity;





                if (this.GetType().Name != "Boss")
                {
                    if (hasTurret)
                    {
                        // Facing uses the motion relative to the scroll; a zero vector falls back
                        // to straight down so the angle is defined.
                        Direction = new Vector2(velocity.X, velocity.Y - Config.currentScrollSpeed.Y);

                        if (Direction == Vector2.Zero)
                        {
                            Direction = new Vector2(0, 1);
                        }

                        turret.Direction = VectorMath.GetDirection(Position, Player.Players[0].Position);
                        // The turret tracks the player while the body faces along Direction; each
                        // angle is offset by a quarter turn in opposite directions.
                        turret.RotationRadians = VectorMath.GetAngleFromDirection(turret.Direction) - (float)Math.PI / 2;
                        RotationRadians = VectorMath.GetAngleFromDirection(-Direction) + (float)Math.PI / 2;
                    }
                    else if (aiScript != Enemy.AIScript.GotoRange)
                    {
                        RotationRadians = VectorMath.GetAngleFromDirection(-velocity) + (float)Math.PI / 2;
                    }
                    else
                    {
                        // A GotoRange enemy faces the player rather than its direction of travel.
                        RotationRadians = VectorMath.GetAngleFromDirection(VectorMath.GetDirection(Position, Player.Players[0].Position)) - (float)Math.PI / 2;
                    }

                    if (hasTurret)
                    {
                        turret.Position = Position + turretPosOffset;
                        if (turret.weapon != null)
                        {
                            turret.weapon.Update(gameTime);

                            // The turret fires only while the enemy's center, cut to whole pixels,
                            // is on screen, and never in TankMayhem mode.
                            if (Config.screenRectangle.Contains(new Point((int)Position.X, (int)Position.Y)) && GameSetup.StateManager.currentGameMode != GameMode.TankMayhem)
                            {
                                turret.weapon.Fire(Position);
                            }
                        }
                    }
                    else
                    {
                        if (weapon != null)
                        {
                            weapon.Update(gameTime);

                            if (Config.screenRectangle.Contains((int)Position.X, (int)Position.Y) && lifeTime > 2)
                            {
                                weapon.Fire(Position);
                            }
                        }
                    }

                    // Only Arcade mode culls enemies that are out of bounds. ShouldExplode is
                    // cleared before Die, so the death branch awards no kill, coin or powerup for
                    // them.
                    if (Position.Y > 1200 || Position.X < -300 || Position.X > 1500)
                    {
                        if (GameSetup.StateManager.currentGameMode == GameMode.Arcade)
                        {
                            ShouldExplode = false;
                            Die();
                        }
                    }

                    // Removes an enemy that has already entered and then leaves through the top by
                    // more than half its height.
                    if (Position.Y < -((int)Height / 2) && hasEnteredScreen && GameSetup.StateManager.currentGameMode == GameMode.Arcade)
                    {
                        ShouldExplode = false;
                        Die();
                    }
                }
                else
                {
                    RotationDegrees = 0;
                    RotationRadians = 0;
                    Direction = new Vector2(0, 1);
                }
            }
            else
            {
                int random = Config.random.Next(0, 10);

                if (ShouldExplode)
                {
                    // Only exploding deaths count toward enemiesKilledInRound.
                    Config.enemiesKilledInRound++;

                    if (GameSetup.StateManager.currentGameMode == GameMode.Arcade && enemyType != EnemyType.Rocket)
                    {
                        // The coin value uses integer division: maxHealth 25 gives 2, and 9 gives
                        // 0.
                        PowerupSpawner.SpawnCoin(Position, maxHealth / 10);
                    }

                    if ((GameSetup.StateManager.currentGameMode == GameMode.Arcade) && weaponPowerup != WeaponPowerupType.None)
                    {
                        PowerupSpawner.SpawnWeaponPowerup(weaponPowerup, Position);
                    }
                }

                // Runs whether or not the enemy exploded, so a dead enemy is removed on its first
                // Update after death.
                Remove();
            }

            base.Update(gameTime);
        }

        public void SetWeaponPowerup(int powerupNum)
        {
            // Zero leaves the current powerup as it is; any other number is cast to the enum with
            // no range check.
            if (powerupNum != 0)
            {
                this.weaponPowerup = (WeaponPowerupType)powerupNum;
            }
        }


        public Enemy Clone()
        {
            // A shallow copy: the clone shares the turret and weapon objects with the original and
            // is not added to Enemies.
            return (Enemy)this.MemberwiseClone();
        }

        public override void Draw(CustomSpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            if (hasTurret)
            {
                turret.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Restarts the red flash and lowers health without any clamp, so health can go negative;
        /// this method doesn't kill the enemy.
        /// </summary>
        public override void TakeDamage(int damageAmount)
        {
            hitTimer = hitTime;

            health -= damageAmount;
        }

        /// <summary>
        /// A linear scan that skips this enemy and only takes enemies closer than 10000. If none
        /// qualify, index 0 is returned, which can be this enemy itself; an empty list throws.
        /// </summary>
        public Vector2 GetClosestEnemyPosition()
        {
            float maxDistance = 10000;
            int closestIndex = 0;

            for (int i = 0; i < Enemies.Count; i++)
            {
                if (!Enemies[i].Equals(this))
                {
                    if (maxDistance > Vector2.Distance(Enemies[i].Position, this.Position))
                    {
                        maxDistance = Vector2.Distance(Enemies[i].Position, this.Position);
                        closestIndex = i;
                    }
                }
            }

            return Enemies[closestIndex].Position;
        }

        /// <summary>
        /// The same scan, with the given actor left out, returning the enemy instead of its
        /// position; an empty list throws.
        /// </summary>
        public static Enemy GetClosestEnemy(Actor actor)
        {
            float maxDistance = 10000;
            int closestIndex = 0;

            for (int i = 0; i < Enemies.Count; i++)
            {
                if (!Enemies[i].Equals(actor))
                {
                    if (maxDistance > Vector2.Distance(Enemies[i].Position, actor.Position))
                    {
                        maxDistance = Vector2.Distance(Enemies[i].Position, actor.Position);
                        closestIndex = i;
                    }
                }
            }

            return Enemies[closestIndex];
        }

        /// <summary>
        /// Doesn't skip any caller and only looks at enemies centered on screen. Null comes back
        /// only when the list is empty; if no enemy is on screen, Enemies[0] is returned anyway.
        /// </summary>
        public static Enemy GetClosestEnemy(Vector2 position)
        {
            float maxDistance = 10000;
            int closestIndex = 0;

            for (int i = 0; i < Enemies.Count; i++)
            {
                if (Config.screenRectangle.Contains((int)Enemies[i].Position.X, (int)Enemies[i].Position.Y))
                {
                    if (maxDistance > Vector2.Distance(Enemies[i].Position, position))
                    {
                        maxDistance = Vector2.Distance(Enemies[i].Position, position);
                        closestIndex = i;
                    }
                }
            }

            if (Enemies.Count > 0)
            {          
                return Enemies[closestIndex];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads and writes the turret's weapon when there is a turret, and the enemy's own weapon
        /// otherwise.
        /// </summary>
        public Weapon weapon
        {
            get
            {
                if (hasTurret)
                {
                    return turret.weapon;
                }
                else
                {
                    return localWeapon;
                }
            }

            set
            {
                if (hasTurret)
                {
                    turret.weapon = value;
                }
                else
                {
                    localWeapon = value;
                }
            }
        }

        /// <summary>
        /// Returns the enemy type that corresponds to the name in the string.
        /// </summary>
        public static EnemyType GetTypeFromString(String enemyTypeString)
        {
            EnemyType eType = EnemyType.NONE;
            bool found = false;

            // Compares the names of the enum values 0 to 99; a type numbered 100 or higher is
            // never found and falls back to NONE with a console message.
            for (int i = 0; i < 100; i++)
            {
                if (((EnemyType)i).ToString() == enemyTypeString)
                {
                    eType = (EnemyType)i;
                    found = true;
                    break;
                }
            }

            if(!found)
            {
                Console.Write("Enemy Type Not Loaded.  Type: " + enemyTypeString);
            }

            return eType;
        }

    }
}
