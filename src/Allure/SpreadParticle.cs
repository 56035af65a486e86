/*
 * A single particle that adds itself to a shared static list when built and rolls a random count,
 * speed, acceleration, rotation speed, lifetime and scale within the given ranges. Update counts
 * its lifetime down and then clears Alive. Draw renders the texture at quarter alpha, and Remove
 * takes the particle back out of spreadParticleList.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Allure;

namespace Allure
{
    class SpreadParticle
    {
        /// <summary>
        /// Every particle constructed is added here, and within this class only Remove takes one
        /// out.
        /// </summary>
        public static List<SpreadParticle> spreadParticleList = new List<SpreadParticle>();

        protected int minParticles;
        protected int maxParticles;
        public int numParticles;

        protected float minStartSpeed;
        protected float maxStartSpeed;
        public float speed;

        protected float minAcceleration;
        protected float maxAcceleration;
        public float acceleration;

        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        public float rotationSpeed;

        protected float minLifetime;
        protected float maxLifetime;
        public float lifeTime;

        protected float minScale;
        protected float maxScale;
        public float scale;

        public bool Alive;
        
        public Vector2 Position = Vector2.Zero;
        public Vector2 Direction = Vector2.Zero;
        public Vector2 Scale = Vector2.Zero;
        public Color Tint = Color.White;

        public float RotationRadians = MathHelper.Pi;

        public Vector2 Origin = Vector2.Zero;

        Texture2D texture;


        int countWide;

        public SpreadParticle(Texture2D texture, Vector2 pos, int minParticles, int maxParticles, float minStartSpeed, float maxInitialSpeed, float minAcceleration, float maxAcceleration, float minRotationSpeed, float maxRotationSpeed, float minLifetime, float maxLifetime, float minScale, float maxScale)
        {
            Position = pos;
            Alive = true;
            this.texture = texture;
            // The division is on integers, so a 33x17 texture gets origin (16, 8), its center
            // rounded down.
            Origin = new Vector2(texture.Width / 2, texture.Height / 2);

            spreadParticleList.Add(this);

            // Random.Next excludes its upper bound, so the count runs from minParticles to
            // maxParticles - 1. Equal bounds return the minimum, and a maximum below the minimum
            // throws ArgumentOutOfRangeException.
            numParticles = Config.random.Next(minParticles, maxParticles);
            // Bounds are multiplied by 10 and truncated to int, so results fall on 0.1 steps. For
            // example, min 1.5 and max 3.0 call Next(15, 30), giving 1.5 to 2.9.
            speed = Config.random.Next((int)(minStartSpeed * 10f), (int)(maxInitialSpeed * 10f)) / 10f;
            acceleration = Config.random.Next((int)(minAcceleration*10f), (int)(maxAcceleration * 10f))/10f;
            rotationSpeed = Config.random.Next((int)(minRotationSpeed * 10f), (int)(maxRotationSpeed*10f))/10f;
            lifeTime = Config.random.Next((int)(minLifetime*10f), (int)(maxLifetime*10f))/10f;
            scale = Config.random.Next((int)(minScale*10f), (int)(maxScale*10f))/10f;

        }
        public void Update(GameTime gameTime)
        {
            if (lifeTime > 0)
            {
                // Lifetime is reduced by the Milliseconds component of the elapsed TimeSpan, an
                // int from 0 to 999, not by total elapsed time.
                lifeTime -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                // Alive is cleared on the first Update after lifeTime reaches zero or below, one
                // frame after the last decrement.
                Alive = false;
            }
        }
        public void Draw(CustomSpriteBatch spriteBatch)
        {
            // Draws the whole texture into a rectangle sized by the Scale vector field, not the
            // rolled scale value. It is rotated by RotationRadians about Origin and uses
            // ColorHelper.QuarterAlpha as the tint.
            spriteBatch.Draw(texture, new Rectangle((int)Position.X, (int)Position.Y, (int)(texture.Width * Scale.X), (int)(texture.Height * Scale.Y)), new Rectangle(0, 0, texture.Width, texture.Height), ColorHelper.QuarterAlpha, RotationRadians, Origin, SpriteEffects.None, 0f);

        }

        public void Remove()
        {
            spreadParticleList.Remove(this);
        }
    }
}
