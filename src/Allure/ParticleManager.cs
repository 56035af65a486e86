/*
 * Updates and draws the shared Particle.particleList. Live charge particles are pinned to the
 * first player's position. Every live particle is then shifted by the vertical scroll speed and
 * updated, and it is marked dead when its animation finishes. Dead entries are removed on a later
 * Update. Draw skips dead particles and any particle 1200 units or more from Player.Players[0], so
 * that player must exist.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Allure
{
    class ParticleManager
    {
        protected int minNumParticles;
        protected int maxParticles;

        protected float minStartSpeed;
        protected float maxInitialSpeed;

        protected float minAcceleration;
        protected float maxAcceleration;

        protected float minRotationSpeed;
        protected float maxRotationSpeed;

        protected float minLifetime;
        protected float maxLifetime;

        protected float minScale;
        protected float maxScale;

        public ParticleManager()
        {

        }

        public virtual void Update(GameTime gameTime)
        {
            // Walking from the end keeps the indexes of unvisited entries valid if Remove takes
            // the particle out of the list.
            for (int i = Particle.particleList.Count() - 1; i >= 0; i--)
            {
                if (Particle.particleList[i].Alive)
                {

                    if (Particle.particleList[i].chargeParticle)
                    {
                        // The pin happens before the scroll offset is added, so a charge particle
                        // ends each update at the player's position plus the scroll speed Y.
                        Particle.particleList[i].Position = Player.Players[0].Position;
                    }

                    Particle.particleList[i].Position.Y += Config.currentScrollSpeed.Y;

                    Particle.particleList[i].Update(gameTime);

                    if (Particle.particleList[i].animationFinished)
                    {
                        // A particle marked dead here is removed on the next Update; Draw already
                        // skips it until then.
                        Particle.particleList[i].Alive = false;
                    }
                }

                else
                {
                    Particle.particleList[i].Remove();
                }
            }
        }

        public virtual void Draw(CustomSpriteBatch spriteBatch)
        {
               foreach(Particle particle in Particle.particleList)
                {
                    // Distance culling: a particle 1200 units or more from the first player is not
                    // drawn, but it still updates.
                    if(particle.Alive && Vector2.Distance(particle.Position,Player.Players[0].Position) < 1200)
                    particle.Draw(spriteBatch);
                }
            }    
        
    }
}
