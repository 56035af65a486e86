/*
 * Spawns particles from the explosion sheet, either one animation at a given point or a burst of
 * randomly scaled and offset particles around a point. Each factory builds a Particle and sets its
 * scale, frame timing and non-looping flag. The burst also adds each particle to
 * Particle.particleList. Update only defers to ParticleManager.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    class Explosion : ParticleManager
    {
        public static void Create(Vector2 position, float scale, int framesPerSecond, int type)
        {
            Particle particle = new Particle(ContentLoader.explosionSheet, position, Config.sixtyFour, framesPerSecond);
            particle.currentFrame.Y = type;
            particle.Scale = new Vector2(scale);
            particle.MillisecondsPerFrame = framesPerSecond;
            particle.Loop = false;
        }
        public static void Create(Vector2 position, float scale, int framesPerSecond, int type, Texture2D texture, Vector2 frameSize)
        {
            Particle particle = new Particle(texture, position, frameSize, framesPerSecond);
            particle.Scale = new Vector2(scale);
            particle.MillisecondsPerFrame = framesPerSecond;
            particle.Tint = Color.White;
            particle.useFullSheet = true;
            particle.Loop = false;
        }
        public static void CreateRandom(Vector2 pos, int count, int scale, int radius)
        {
            // Passing the same value as min and max fixes the scale: for example, scale 2 gives
            // Next(200, 200) = 200, which is 2.0.
            CreateRandom(pos, count, scale, scale, radius);
        }
        public static void CreateRandom(Vector2 pos, int count, float scaleMin, float scaleMax, int radius)
        {
            Config.random.Next(0, 6);
            // One frame time, from 10 to 39, is shared by every particle in the burst.
            int duration = Config.random.Next(10, 40);
            for (int i = 0; i < count; i++)
            {
              // Scale is drawn in hundredths, and the upper bound is exclusive: 0.5 to 1.5 gives
              // Next(50, 150) / 100, so 0.50 to 1.49.
              float scale = Config.random.Next((int)(scaleMin * 100), (int)(scaleMax * 100)) / 100f;
              // Offsets fall in [-radius, radius - 1]; a radius of 0 gives 0.
              int offsetX = Config.random.Next(-radius, radius);
              int offsetY = Config.random.Next(-radius, radius);
              int loops = 0;
              // Offsets are rerolled until the point lies on screen, at most 31 times. After that
              // the last offset is kept even if it is off screen.
              while (!Config.screenRectangle.Contains(new Point((int)(pos.X + offsetX), (int)(pos.Y + offsetY))))
              {
                  if (loops > 30)
                      break;
                  offsetX = Config.random.Next(-radius, radius);
                  offsetY = Config.random.Next(-radius, radius);
                  loops++;
              }
              Particle particle = new Particle(ContentLoader.explosionSheet, new Vector2(pos.X + offsetX, pos.Y + offsetY), Config.sixtyFour, duration);
              particle.MillisecondsPerFrame = duration;
              particle.Loop = false;
              particle.Scale = new Vector2(scale);
              particle.Tint = ColorHelper.QuarterAlpha;
              Particle.particleList.Add(particle);
            }
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }

}
