/*
 * Simulates a particle burst that spreads from one point. The ParticleExplosion constructor draws
 * the burst's lifetime, release rate and particle count from a settings range, then gives every
 * particle a random direction, speed, spin and size. Update releases more particles each round
 * while lifetime remains, and afterwards advances a dead counter until isDead turns true. Draw
 * renders only released particles. ParticleEngine holds a static list of explosions shared by all
 * code; nothing here adds to it or removes from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;



namespace Allure.ParticleEngine
{
    public class ParticleEngine
    {
      
        public ParticleEngine() { }

        public static List<ParticleExplosion> explosionList = new List<ParticleExplosion>();
    }

    public class ParticleExplosion
    {
        private Particle[] particles;
        private Vector2 position;
        private int lifeLeft;
        private int numParticlesPerRound;
        private int maxParticles;
        private int roundTime;
        private int timeSinceLastRound;
        private Texture2D texture;
        private Vector2 minMaxSpeed;
        private Vector2 minMaxScale;
        private Vector2 minMaxRot;
        private float speed;
        private GraphicsDevice graphicsDevice;
     
        /// <summary>
        /// Depends only on the dead counter. With zero particles, such as settings left at their
        /// defaults, it is true from the start.
        /// </summary>
        public bool isDead
        {
            get
            {
                return endOfDeadParticlesIndex == maxParticles;
            }
        }

        /// <summary>
        /// Particles in [0, endOfLiveParticlesIndex) have been released. Both counters start at 0
        /// and only grow, up to maxParticles.
        /// </summary>
        private int endOfLiveParticlesIndex;
        private int endOfDeadParticlesIndex;

        Random rand = new Random();

        public ParticleExplosion(Vector2 _position, ParticleExplosionSettings settings, Texture2D texture)
        {
            position = _position;
            // rand.Next excludes its upper bound, so maxLife 500 yields 200 to 499 ms; equal
            // bounds return the minimum, and min greater than max throws
            // ArgumentOutOfRangeException.
            lifeLeft = rand.Next(settings.minLife, settings.maxLife);
            numParticlesPerRound = rand.Next(settings.minParticlesPerRound, settings.maxParticlesPerRound);
            maxParticles = rand.Next(settings.minParticles, settings.maxParticles);
            roundTime = rand.Next(settings.minRoundTime, settings.maxRoundTime);
            particles = new Particle[maxParticles];

            minMaxScale.X = settings.minScale;
            minMaxScale.Y = settings.maxScale;

            minMaxSpeed.X = settings.minSpeed;
            minMaxSpeed.Y = settings.maxSpeed;

            minMaxRot.X = settings.minRot;
            minMaxRot.Y = settings.maxRot;

            this.texture = texture;
            InitializeParticles();
        }

        void InitializeParticles()
        {
            for (int i = 0; i < maxParticles; i ++)
            {
                particles[i].position = this.position;

                Vector2 randomDirection;
                // Each component lies in -1 to 0.99 in steps of 0.01, so the vector is not unit
                // length; diagonal particles move up to about 1.41 times the chosen speed.
                randomDirection = new Vector2((rand.Next(-100, 100) / 100f), (rand.Next(-100, 100) / 100f));
                // The casts apply before the multiplication, so with speeds 4 and 8 this becomes
                // Next(4000, 8000) / 1000, giving 4.000 to 7.999.
                speed = (rand.Next((int)minMaxSpeed.X * 1000, (int)minMaxSpeed.Y * 1000) / 1000f);
                particles[i].direction = new Vector2(randomDirection.X * speed, randomDirection.Y * speed);

                // For rotation .005 to .07, this is Next(5, 70) / 1000, giving 0.005 to 0.069 per
                // update.
                particles[i].rotationSpeed = (rand.Next((int)(minMaxRot.X * 1000), (int)(minMaxRot.Y * 1000)) / 1000f);

                // For scale .2 to 1, this is Next(200, 1000) / 1000, giving 0.2 to 0.999 of the
                // texture size.
                particles[i].scale = (rand.Next((int)(minMaxScale.X * 1000), (int)(minMaxScale.Y * 1000)) / 1000f);
            }
        }
        
        public void Update(GameTime gameTime)
        {
            //Update number of alive particles
            if (lifeLeft > 0)
            {
                // Milliseconds is the millisecond component of the frame's TimeSpan, about 16 at
                // 60 fps, so a 300 ms life lasts roughly 19 updates.
                lifeLeft -= gameTime.ElapsedGameTime.Milliseconds;

                timeSinceLastRound += gameTime.ElapsedGameTime.Milliseconds;
                // At most one round is released per update: with roundTime 5 and a 16 ms frame, 16
                // becomes 11, and the remainder carries into the next frame.
                if (timeSinceLastRound > roundTime)
                { 
                    timeSinceLastRound -= roundTime;

                    if (endOfLiveParticlesIndex < maxParticles)
                    {
                        // With 45 particles and 10 per round, the live count goes 10, 20, 30, 40,
                        // then clamps to 45.
                        endOfLiveParticlesIndex += numParticlesPerRound;
                        if (endOfLiveParticlesIndex > maxParticles)
                            endOfLiveParticlesIndex = maxParticles;
                    }
                }
            }

            //Update number of dead particles (dead = faded so far that we don't care about them anymore)
            else if (endOfDeadParticlesIndex < maxParticles)
            {
                // After the lifetime ends, this advances by one round's count on every update
                // rather than every roundTime.
                endOfDeadParticlesIndex += numParticlesPerRound;
                if (endOfDeadParticlesIndex > maxParticles)
                    endOfDeadParticlesIndex = maxParticles;
            }
          

            // Update those live particles
            for (int i = 0; i < endOfLiveParticlesIndex; i++)
            {
                 // Movement is per update and is not scaled by elapsed time, so direction is
                 // effectively pixels per frame.
                 particles[i].position = particles[i].position + particles[i].direction;             //Move particles
               
                 particles[i].rotation += particles[i].rotationSpeed * 5f;                           //Update Rotation
                 
            }
           
        }

        public void Draw(CustomSpriteBatch spriteBatch)
        {
            // Particles above the live count are skipped; the dead counter does not limit drawing.
            for (int i = 0; i < particles.Count(); i++)
            {
                if (i < endOfLiveParticlesIndex)
                {
                    // The origin is in texture pixels (the batch scales it to the rectangle), so
                    // it is the texture's centre whatever the particle's scale.
                    spriteBatch.Draw(texture, new Rectangle((int) particles[i].position.X, (int) particles[i].position.Y, (int)(texture.Width * particles[i].scale), (int)(texture.Height * particles[i].scale)),
                     null, ColorHelper.QuarterAlpha, particles[i].rotation, new Vector2(texture.Width / 2, texture.Height / 2), SpriteEffects.None, 0f);
                }
            }
        }
    }

    
}
