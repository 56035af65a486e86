/*
 * Holds the random ranges an explosion is built from, plus four preset settings. Lifetime and
 * round time are in milliseconds. The particle counts, scale, speed and rotation are ranges for
 * ParticleExplosion to draw from. The integer ranges go to Random.Next, which excludes the
 * maximum. A default instance has every field zero: it produces an explosion with no particles
 * that reports isDead at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure.ParticleEngine
{
    public struct ParticleExplosionSettings
    {
        public int minLife;
        public int maxLife;

        public int minParticlesPerRound;
        public int maxParticlesPerRound;

        public int minRoundTime;
        public int maxRoundTime;

        public int minParticles;
        public int maxParticles;

        public float minScale;
        public float maxScale;

        public float minSpeed;
        public float maxSpeed;

        public float minRot;
        public float maxRot;

        /// <summary>
        /// Arguments come in pairs, in the order life, particles per round, round time, total
        /// particles, scale, speed and rotation.
        /// </summary>
        public ParticleExplosionSettings(int _minLife, int _maxLife, int _minParticlesPerRound, int _maxParticlesPerRound,
            int _minRoundTime, int _maxRoundTime, int _minParticles, int _maxParticles, float _minScale, float _maxScale,
            float _minSpeed, float _maxSpeed, float _minRot, float _maxRot)
        {
            minLife = _minLife;
            maxLife = _maxLife;
            minParticlesPerRound = _minParticlesPerRound;
            maxParticlesPerRound = _maxParticlesPerRound;
            minRoundTime = _minRoundTime;
            maxRoundTime = _maxRoundTime;
            minParticles = _minParticles;
            maxParticles = _maxParticles;
            minScale = _minScale;
            maxScale = _maxScale;
            minSpeed = _minSpeed;
            maxSpeed = _maxSpeed;
            minRot = _minRot;
            maxRot = _maxRot;

        }
    }

    public class Explosions
    {
        public Explosions() { }

        /// <summary>
        /// For example, largeMediumExplosion lives 200 to 499 ms and releases 2 to 9 particles
        /// every 2 to 9 ms, up to 20 to 49 in total. Its scale is .2 to 1, its speed 4 to 8 and its
        /// rotation .005 to .07.
        /// </summary>
        public static ParticleExplosionSettings largeMediumExplosion = new ParticleExplosionSettings( 200,   500,    2,   10,     2,    10,     20,      50, .2f,  1,     4,    8,      .005f,   .07f);
        public static ParticleExplosionSettings smallFastExplosion = new ParticleExplosionSettings( 500, 1000,    4,   10,     2,    5,     40,      50, .1f,  .3f,  15,   20,        0,   .03f);
        /// <summary>
        /// Releases 100 to 499 particles per round, so its 500 to 999 particles are out within a
        /// few rounds.
        /// </summary>
        public static ParticleExplosionSettings largeSlowSpeed = new ParticleExplosionSettings(500, 1000, 100, 500, 2, 5, 500, 1000, .5f, 1f, 15, 20, 0, .03f);
        /// <summary>
        /// Allocates an array of 3000 to 4999 particles and releases 100 to 299 every 30 to 74 ms
        /// over a 1 to 3 second life.
        /// </summary>
        public static ParticleExplosionSettings boss1Explosion = new ParticleExplosionSettings( 1000, 3000,  100, 300, 30, 75, 3000, 5000, .3f, .8f, 4, 20, 0, .03f);

    }

}
