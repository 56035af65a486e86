/*
 * Base for pickups that drift down with the screen scroll, last a limited time and apply an effect
 * to a player on contact. Each new instance adds itself to the static powerups list. It is removed
 * from that list when collected, when its lifetime runs out or once its Y passes 800. Subclasses
 * override ApplyPowerup(Player, Difficulty), which Collided calls before removal.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    class Powerup : AnimatedSprite
    {
        public static List<Powerup> powerups = new List<Powerup>();

        private static float spawnTimer;

        #region Powerup Type
        private int PowerupInt;

        public int powerupInt
        {
            get { return PowerupInt; }
            set { PowerupInt = value; }
        }
        #endregion

        #region Lifetime Settings
        public float changePowerupTimer = 0f;
        public float changePowerupTypeTime = 1.5f;

        /// <summary>
        /// Seconds left before Update drops the powerup from the list, drawn once per instance from
        /// Config.random.
        /// </summary>
        public float lifeTime = Config.random.Next(10, 15);
        #endregion


        /// <summary>
        /// Sets up a centred, looping sheet animation, then changes it to 250 ms per frame and
        /// marks it animating; IsStarted stays false, so StartAnimation still runs its checks.
        /// </summary>
        public Powerup(Texture2D texture, Vector2 position, Vector2 frameSize)
            : base(texture, position, frameSize, true)
        {
            IsAnimating = true;
            MillisecondsPerFrame = 250;
            powerups.Add(this);
        }

        public Powerup(Texture2D texture, Vector2 position)
            : this(texture, position, new Vector2(texture.Width, texture.Height))
        {
        }

        /// <summary>
        /// The effect applies only when a player is given, using LevelManager.difficulty; the
        /// powerup leaves the list either way before Collide runs.
        /// </summary>
        public void Collided(Player playerCharacter)
        {
            if (playerCharacter != null)
            {
                ApplyPowerup(playerCharacter, LevelManager.difficulty);
            }

            powerups.Remove(this);

            Collide(playerCharacter);
        }
        
        /// <summary>
        /// Counts lifeTime down in seconds, so 16 ms takes off 0.016, and drops the powerup at zero
        /// or below Y 800; List.Remove does nothing if it is already gone.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (lifeTime > 0)
            {
                lifeTime -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            else
            {
                powerups.Remove(this);
            }
            if (Position.Y > 800)
            {
                powerups.Remove(this);
            }
            Position.Y += Config.currentScrollSpeed.Y;
            base.Update(gameTime);
        }

        #region Spawning
        /// <summary>
        /// Call to spawn a specific type of powerup at a certain position
        /// </summary>
        private static void Spawn(PowerupType powerupType, Vector2 position)
        {
            Powerup powerup = null;

            if (powerup != null)
            {
                powerup.Position = position;
            }
        }

        public static void SpawnRandom()
        {
        }
        #endregion

        public virtual void ApplyPowerup(Player Player, Difficulty difficulty)
        {
        }

        public virtual void ApplyPowerup()
        {

        }

        /// <summary>
        /// Chooses the texture by powerupInt: 0 blue, 1 yellow, 2 red, 3 green; any other value
        /// leaves it unchanged.
        /// </summary>
        public void SetPowerup()
        {
            if(powerupInt == 0)
            {
                texture = ContentLoader.bluePowerup;
            }
            if (powerupInt == 1)
            {
                texture = ContentLoader.yellowPowerup;
            }
            if (powerupInt == 2)
            {
                texture = ContentLoader.redPowerup;
            }
            if (powerupInt == 3)
            {
                texture = ContentLoader.greenPowerup;
            }
        }
    }
}
