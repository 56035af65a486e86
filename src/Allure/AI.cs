using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Allure
{
    /// <summary>
    /// Static steering helpers that each return a velocity vector, or move the enemy directly in
    /// the case of Orbit. Shared state is held in static fields.
    /// </summary>
    class AI
    {
        /// <summary>
        /// Orbit places enemies on a circle around this point, not around the target it is passed.
        /// </summary>
        public static Vector2 planetCenter;
        public static int planetRadius;

        #region AI Controllers
        /// <summary>
        /// Basic AI controller for an orbit-style attack
        /// </summary>
        static void Orbit(Actor enemy, Vector2 targetPos)
        {
            Vector2 enemyPos = enemy.Position;
            Vector2 offset = enemyPos - targetPos;
            float angle = MathHelper.WrapAngle((float)(VectorMath.GetAngle(enemyPos, enemyPos + enemy.Direction) - VectorMath.GetAngle(enemyPos, targetPos)));
            // The snap happens only while the enemy is closer than OrbitRadius and its heading
            // lies within a quarter turn either way of the target.
            if ((offset.Length() < enemy.OrbitRadius) && (angle < MathHelper.PiOver2 && angle > -MathHelper.PiOver2))
            {
                offset = VectorMath.Normalize(offset);
                // The unit offset times the radius puts the enemy on the circle. With OrbitRadius
                // 175 it ends up exactly 175 units from planetCenter.
                enemy.Position = planetCenter + offset * enemy.OrbitRadius;
            }
        }

        /// <summary>
        /// Returns a Vector2 directed toward the target
        /// </summary>
        /// <param name="from">From position</param>
        /// <param name="to">To Position</param>
        public static Vector2 Flock(Vector2 from, Vector2 to)
        {
            Vector2 velocity = to - from;
            // Returns a unit vector, so callers choose the speed by scaling it.
            velocity = VectorMath.Normalize(velocity);
            return velocity;
        }

        public static Vector2 GotoRange(Vector2 enemyPos, Vector2 targetPos, int rangeRadius)
        {
            Vector2 toTarget;
            toTarget = targetPos - enemyPos;
            // A 20-unit dead band sits on each side of rangeRadius. With a range of 200 the enemy
            // flees under 180, closes in over 220 and holds still in between. The direction comes
            // from Players[0].
            if (toTarget.Length() < rangeRadius - 20)//go in opposite direction
            {
                return Flee(enemyPos, Player.Players[0].Position);
            }
            else if ((targetPos - enemyPos).Length() > rangeRadius + 20)//go normal
            {
                return Flock(enemyPos, Player.Players[0].Position);
            }
            else
                return Vector2.Zero;
        }
        public static Vector2 FlockInRange(Vector2 enemyPos, int attackDistance)
        {
            if (Vector2.Distance(enemyPos, Player.Players[0].Position) < attackDistance)
            {
                // Three times a unit vector, so the enemy closes in at speed 3 once inside
                // attackDistance.
                return Flock(enemyPos, Player.Players[0].Position) * 3;
            }
            return Vector2.Zero;
        }

        public static Vector2 RandonMovement(int random)
        {
            // Both X and Y are set to the same value.
            return new Vector2(random);
        }
        /// <summary>
        /// Makes enemy go in opposite direction of the target
        /// </summary>
        /// <param name="enemyPos">Enemy position</param>
        /// <param name="targetPos">Target position</param>
        public static Vector2 Flee(Vector2 enemyPos, Vector2 targetPos)
        {
            Vector2 toTarget;
            toTarget = targetPos - enemyPos;
            toTarget = VectorMath.Normalize(toTarget);

            // Negating the unit vector toward the target points it away.
            return -toTarget;
        }

        public static Vector2 MoveDown(float speed)
        {
            return new Vector2(0, speed);
        }

        /// <summary>
        /// Moves the enemy with the background
        /// </summary>
        /// <param name="speed">Speed</param>
        public static Vector2 MoveWithScroll(Vector2 speed)
        {
            // Adding the scroll speed to Y makes the enemy drift with the background on top of its
            // own motion.
            return (new Vector2(0 + speed.X, Config.currentScrollSpeed.Y + speed.Y));
        }
        /// <summary>
        /// Way to group up enemies
        /// </summary>
        /// <param name="enemy">Enemy</param>
        /// <param name="GroupSize">max number in group</param>
        public static Vector2 Group(Enemy enemy, int GroupSize)
        {
            Vector2 tempVel;
            tempVel = Player.Players[0].Position - enemy.Position;
            tempVel = VectorMath.Normalize(tempVel);


            return tempVel;
        }
        /// <summary>
        /// Patrol enemy, constant patrolling
        /// </summary>
        /// <param name="enemy">Enemy</param>
        /// <param name="patrolCenterPoint">Center Position to patrol around</param>
        /// <param name="patrolRadius">Radius around placed Position</param>
        public static Vector2 Patrol(Actor enemy, Vector2 patrolCenterPoint, int patrolRadius)
        {
            Vector2 tempVel = Vector2.Zero;
            tempVel = patrolCenterPoint - enemy.Position;
            tempVel = VectorMath.Normalize(tempVel);
            // On the first call OrbitRadius is 0 and becomes 175. Later calls use patrolRadius.
            if (enemy.OrbitRadius == 0)
            {
                enemy.OrbitRadius = 175;
            }
            else
            {
                enemy.OrbitRadius = patrolRadius;
            }
            Orbit(enemy, patrolCenterPoint);
            return tempVel;
        }

        public static Vector2 RandomMovement(Vector2 velocity)
        {
            Vector2 randVel = velocity;
            // Next(-10, 10) gives -10 to 9, so each component shifts by -50 to 45 in steps of 5.
            randVel += new Vector2(Config.random.Next(-10, 10) / 10f * 50, Config.random.Next(-10, 10) / 10f * 50);
            return randVel;
        }

        public static Vector2 MoveRightWithScroll(Vector2 velocity, float speed)
        {
            // X is the given speed and Y follows the background scroll.
            return new Vector2(speed, Config.currentScrollSpeed.Y);
        }
        public static Vector2 MoveLeftWithScroll(Vector2 velocity, float speed)
        {
            return new Vector2(-speed, Config.currentScrollSpeed.Y);
        }
        public static Vector2 Curve(Vector2 velocity, float curveSpeed)
        {
            // Vector2 is a struct, so the assignment changes only the local copy. The returned X
            // is larger by curveSpeed.
            return new Vector2(velocity.X = velocity.X + curveSpeed, velocity.Y);
        }
        #endregion

    }
}
