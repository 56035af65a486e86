/*
 * Static helpers for 2D vector arithmetic, angles and steering, built on XNA's Vector2 and
 * MathHelper. The direction helpers feed each other: GetDirection builds a difference vector and
 * passes it through Normalize. RotateToDirection turns both directions into angles with
 * GetAngleFromDirection, moves one angle by a step, then turns it back into a vector with
 * GetDirectionFromAngle. The last three methods are instance members, so they need an object, and
 * RandomFloat draws from the shared Config.random.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Allure
{
    class VectorMath
    {
        public static float DotProduct(Vector2 v1, Vector2 v2)
        {
            return (v1.X * v2.X + v1.Y * v2.Y);
        }

        /// <summary>
        /// The cast truncates toward zero, so a distance of 4.9 returns 4.
        /// </summary>
        public static int GetDistance(Vector2 v1, Vector2 v2)
        {
            
            return (int)Vector2.Distance(v1,v2);
        }

        public static Vector2 Add(Vector2 v1, Vector2 v2)
        {
            return Vector2.Add(v1, v2);
        }

        public static Vector2 Subtract(Vector2 v1, Vector2 v2)
        {
            return Vector2.Subtract(v1, v2);
        }

        public static Vector2 Scale(Vector2 v, float scaler)
        {
            return (new Vector2(v.X * scaler, v.Y * scaler));
        }

        public static Vector2 SetLength(Vector2 v, float length)
        {
            // The vector is scaled by the target length over its current length. For example,
            // (3,4) with length 10 gives a factor of 2 and returns (6,8).
            return Scale(v, length / v.Length());
        }

        public static Vector2 SetLength(Vector2 v, float oldLength, float newLength)
        {
            // Uses the caller's oldLength instead of measuring the vector. For example, (3,4) with
            // old length 5 and new length 1 gives (0.6,0.8).
            return Scale(v, newLength / oldLength);
        }

        public static Vector2 GetUnitVector(Vector2 v)
        {
            return SetLength(v, 1f);
        }

        public static Vector2 GetUnitVector(Vector2 v, float vLength)
        {
            return SetLength(v, vLength, 1f);
        }

        public static double GetAngle(Vector2 pos1, Vector2 pos2)
        {
            // Divides the X difference by the Y difference, so the angle is measured from the Y
            // axis, and the sign flips when pos2 has the smaller Y. For example, from (0,0) to
            // (1,1) gives atan(1), about 0.785.
            double angle = Math.Atan((pos2.X - pos1.X) / (pos2.Y - pos1.Y));
            
            if(pos2.Y<pos1.Y)
            {
                angle *= -1;
            }
            return angle;
        }

        public static Vector2 GetDirection(Vector2 fromPos, Vector2 toPos) 
        {
            Vector2 direction = new Vector2(toPos.X - fromPos.X, toPos.Y - fromPos.Y);

            direction = VectorMath.Normalize(direction);

            return direction;
        }

        public static Vector2 Normalize(Vector2 vector2)
        {
            // Only vectors longer than 1 are shortened to unit length; shorter ones, including
            // zero, come back unchanged. So (0.5,0) stays (0.5,0), while (3,4) becomes (0.6,0.8).
            if (vector2.Length() > 1.0f && vector2.Length() != 0.0f) vector2.Normalize();
            else
            {
                return vector2;
            }

            return vector2;
        }

        public static Vector2 RotateToDirection(Vector2 currentDirection, Vector2 desiredDirection, float rotationSpeed)
        {
            // Both Atan2 angles are shifted down by pi before their magnitudes are compared.
            float fromAngle = (float)(VectorMath.GetAngleFromDirection(currentDirection) - Math.PI);
            float toAngle = (float)(VectorMath.GetAngleFromDirection(desiredDirection) - Math.PI);

            float dif = Math.Abs(fromAngle) - Math.Abs(toAngle);

            // Scaling by 0.01 means a speed of 5 moves the angle 0.05 radians per call.
            rotationSpeed *= 0.01f;

            #region

            if (dif > Math.PI)
                dif = MathHelper.Pi;

            // The step direction is chosen by comparing angle magnitudes. When the magnitudes are
            // equal, neither branch runs and the same angle is rebuilt unchanged.
            if (Math.Abs(fromAngle) < Math.Abs(toAngle))
            {
                if (dif > Math.PI)
                {
                    fromAngle += rotationSpeed;
                }
                else if(-dif>Math.PI)
                {
                    fromAngle += rotationSpeed;
                }
                else
                {
                    fromAngle -= rotationSpeed;
                }
            }
            else if (Math.Abs(fromAngle) > Math.Abs(toAngle))
            {
                if (dif > Math.PI)
                {
                    fromAngle -= rotationSpeed;
                }
                else
                {
                    fromAngle += rotationSpeed;
                }
            }
            #endregion
            // Adding pi back undoes the earlier shift, and cos/sin always yield a vector of length
            // 1.
            currentDirection = GetDirectionFromAngle((float)(fromAngle + Math.PI));
            return currentDirection;
        }

        public static Vector2 GetDirectionFromAngle(float angleRadians)
        {
            Vector2 direction = Vector2.Zero;
            direction.X = (float)Math.Cos(angleRadians);
            direction.Y = (float)Math.Sin(angleRadians);
            return direction;
        }

        public static float GetAngleFromDirection(Vector2 Direction)
        {
            return (float)(Math.Atan2(Direction.Y, Direction.X));
        }

        public static Vector2 GetClosestActorPosition(Vector2 itemPostion, List<Actor> actorList)
        {
            // The search starts at 10000, so if no actor is nearer than that, index 0 is returned.
            // An empty list makes the final index access throw.
            float distanceLength = 10000.0f;
            int closestItem = 0;
            for (int item = 0; item < actorList.Count; item++)
            {

                if (distanceLength > Vector2.Distance(actorList[item].Position,itemPostion))
                {
                    distanceLength = Vector2.Distance(actorList[item].Position, itemPostion);
                    closestItem = item;
                }
                
            }

            return actorList[closestItem].Position;
        }

        public float GetRotationRadiansFromDegrees(float degrees)
        {
            return MathHelper.ToRadians(degrees);
        }

        public float GetDegreesFromRadian(float radians)
        {
            return MathHelper.ToDegrees(radians);
        }

        public float RandomFloat(float min, float max)
        {
            float newFloat = 0.0f;
            min *= 1000;
            max *= 1000;

            // Scaling by 1000 before the integer draw keeps three decimal places. Next excludes
            // its upper bound, so min 0.5 and max 1.5 give values from 0.5 to 1.499.
            newFloat = Config.random.Next((int)min, (int)max);

            newFloat /= 1000;

            return newFloat;
        }
    }
}
