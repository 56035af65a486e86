/*
 * Actor is an animated sprite with health, death and optional explosion effects, used as the base
 * for turrets. Its many constructors chain down to the full one and fill in defaults. Several of
 * them derive the sheet size by rounding the texture size divided by the frame size. Health is
 * lowered through TakeDamage and checked in Update, which calls Die when health has reached zero
 * or below while the actor is still Alive. Die spawns particle and sound effects when
 * ShouldExplode is set, then marks the actor as not Alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Allure.ParticleEngine;

namespace Allure
{
    public class Actor : AnimatedSprite
    {
        public float damageModifier;
        public float coolDownTimerModifier;
        public int health;
        public float weaponOffset;
        public int maxHealth;
        public int OrbitRadius = 250;
        /// <summary>
        /// When false, Die only marks the actor dead and plays no explosion or sound.
        /// </summary>
        public bool ShouldExplode = true;
        public ActorType actorType;

        public Actor(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint,
            float rotationRadians, Vector2 velocity, bool visible, float layer,
            int milliSecondsPerFrame, Vector2 currentFrame, Vector2 sheetSize, Vector2 frameSize, Vector2 speed,
            bool isAnimating, bool loop, bool isStarted, bool originAnimCentered)
            : base(texture, position, source, scale, tint, rotationRadians, velocity, visible, layer, milliSecondsPerFrame,
            currentFrame, sheetSize, frameSize, speed, isAnimating, loop, isStarted, originAnimCentered)
        {
            // health has no initializer, so it is still 0 here and every actor starts at 100. The
            // health-taking overload overwrites this after the chain returns.
            if (health == 0)
            {
                health = 100;
            }
        }

        /// <summary>
        /// Sheet size is the frame count per axis, rounded to nearest. For example, a 256-wide
        /// texture with 64-wide frames gives 4.0 + 0.5, which becomes 4, and a 250-wide texture
        /// gives 3.9 + 0.5, which also truncates to 4. Loop is on and isStarted is off.
        /// </summary>
        public Actor(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale,
            Color tint, float rotationRadians, Vector2 velocity, bool visible, float layer, int millisecondsPerFrame, Vector2 currentFrame, Vector2 sheetSize,
           Vector2 frameSize, Vector2 speed, bool isAnimating, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, velocity, visible, layer, millisecondsPerFrame, currentFrame, new Vector2((int)(texture.Width / frameSize.X + 0.5f), (int)(texture.Height / frameSize.Y + 0.5f)), frameSize, speed, isAnimating, true, false, centerOrigin)
        { }

        /// <summary>
        /// Always visible, with 0 ms per frame and isAnimating false, so it shows a fixed frame
        /// unless animation is turned on later.
        /// </summary>
        public Actor(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale,
           Color tint, float rotationRadians, Vector2 velocity, float layer, Vector2 currentFrame, Vector2 sheetSize,
           Vector2 frameSize, Vector2 speed, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, velocity, true, layer, 0, currentFrame, new Vector2((int)(texture.Width / frameSize.X + 0.5f), (int)(texture.Height / frameSize.Y + 0.5f)), frameSize, speed, false, true, false, centerOrigin)
        { }

        public Actor(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale,
            Color tint, float rotationRadians, Vector2 frameSize, Vector2 velocity, bool visible, float layer, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, velocity, visible, layer, 0, Vector2.Zero, new Vector2((int)(texture.Width / frameSize.X + 0.5f), (int)(texture.Height / frameSize.Y + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin)
        { }

        public Actor(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale,
            Color tint, float rotationRadians, Vector2 frameSize, float layer, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, Vector2.Zero, true, layer, 0, Vector2.Zero, new Vector2((int)(texture.Width / frameSize.X + 0.5f), (int)(texture.Height / frameSize.Y + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin) { }

        /// <summary>
        /// Same as the overload above but with a white tint, no rotation, no velocity and 50 ms per
        /// frame.
        /// </summary>
        public Actor(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Vector2 frameSize, float layer, bool centerOrigin)
            : this(texture, position, source, scale, Color.White, 0, Vector2.Zero, true, layer, 50, Vector2.Zero, new Vector2((int)(texture.Width / frameSize.X + 0.5f), (int)(texture.Height / frameSize.Y + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin) { }



        /// <summary>
        /// Uses the whole texture with no source rectangle, unit scale and layer 0.
        /// </summary>
        public Actor(Texture2D texture, Vector2 position, Vector2 frameSize, bool centerOrigin)
            : this(texture, position, null, Vector2.One, Color.White, 0, Vector2.Zero, true, 0, 50, Vector2.Zero, new Vector2((int)(texture.Width / frameSize.X + 0.5f), (int)(texture.Height / frameSize.Y + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin)
        { }

        /// <summary>
        /// Sheet size is 1x1 and the frame is the whole texture, so there is only one frame.
        /// </summary>
        public Actor(Texture2D texture, Vector2 position, Rectangle? source, bool centerOrigin)
            : this(texture, position, source, Vector2.One, Color.White, 0, Vector2.Zero, true, 0, 50, Vector2.Zero, Vector2.One, new Vector2(texture.Width, texture.Height), Vector2.Zero, false, true, false, centerOrigin)
        { }


        /// <summary>
        /// Same single-frame setup with the origin centred.
        /// </summary>
        public Actor(Texture2D texture, Vector2 position)
            : this(texture, position, null, Vector2.One, Color.White, 0, Vector2.Zero, true, 0, 50, Vector2.Zero, Vector2.One, new Vector2(texture.Width, texture.Height), Vector2.Zero, false, true, false, true)
        { }

        /// <summary>
        /// Sheet size is fixed at 1x1 here, and the given frameSize is used as is.
        /// </summary>
        public Actor(Texture2D texture, Vector2 position, Vector2 frameSize, int health)
           : this(texture, position, null, Vector2.One, Color.White, 0, Vector2.Zero, true, 0, 50, Vector2.Zero, Vector2.One, frameSize, Vector2.Zero, false, true, false, true)
        {
            // Runs after the chained constructor has set health to 100, so this value replaces it
            // and also becomes the maximum.
            this.health = health;
            this.maxHealth = health;
        }

        /// <summary>
        /// Returns health as a fraction of maxHealth. For example, 30 of 120 gives 0.25. Health at
        /// or below 0 gives 0 instead of a negative fraction.
        /// </summary>
        public float GetHealthPercentage()
        {
            if (health > 0)
                return (float)health / maxHealth;
            else
                return 0;
        }

        public override void Update(GameTime gameTime)
        {
            // The check runs before base.Update. An actor that dies skips its animation and
            // movement update that frame, and later frames skip Die because Alive is false.
            if (health <= 0 && Alive)
            {
                Die();
                return;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Adds two particle explosions at the current position to the shared static explosion
        /// list, creates a random explosion and plays the sound. Alive is cleared whether or not
        /// effects were shown.
        /// </summary>
        public virtual void Die()
        {
            if (ShouldExplode)
            {
                Allure.ParticleEngine.ParticleEngine.explosionList.Add(
                    new ParticleExplosion(Position, Explosions.smallFastExplosion, ContentLoader.explosion));
                Allure.ParticleEngine.ParticleEngine.explosionList.Add(
                    new ParticleExplosion(Position, Explosions.largeMediumExplosion, ContentLoader.explosion));
                Explosion.CreateRandom(Position, 5, 1, 30);
                AudioContent.explosion1.Play();
            }
            Alive = false;
        }

        /// <summary>
        /// Subtracts without clamping, so health can go negative. Death is not handled here but on
        /// the next Update.
        /// </summary>
        public virtual void TakeDamage(int amount)
        {
            this.health -= amount;
        }

        public override void Draw(CustomSpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
