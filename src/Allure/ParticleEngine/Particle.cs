using Microsoft.Xna.Framework;

namespace Allure.ParticleEngine
{
    /// <summary>
    /// Struct for storing particle information
    /// </summary>
    public struct Particle
    {
        /// <summary>
        /// Current position
        /// </summary>
        public Vector2 position;

        /// <summary>
        /// Movement direction. Speed is chosen between minSpeed and maxSpeed.
        /// </summary>
        public Vector2 direction;

        public float scale;

        /// <summary>
        /// Marks whether the particle is still active.
        /// </summary>
        public bool alive;

        public bool lifeTime;

        public float minSpeed;
        public float maxSpeed;

        public float rotation;

        /// <summary>
        /// Applied to rotation as the particle updates.
        /// </summary>
        public float rotationSpeed;
    }
}
