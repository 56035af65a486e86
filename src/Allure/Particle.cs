/*
 * Plays a sprite-sheet animation once or in a loop and draws the current frame. Every particle
 * adds itself to the static particleList when built and stays there until Remove is called; Alive
 * turning false does not take it out. Update steps frames left to right along a row and, with
 * useFullSheet, down the rows. Draw cuts the frame from the sheet at currentFrame times frameSize.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameSetup;

namespace Allure
{
    class Particle
    {
        public static List<Particle> particleList = new List<Particle>();
        public bool Alive;
        public bool animationFinished;
        public bool Loop;
        public Vector2 Position;
        public Vector2 frameSize;
        public Vector2 currentFrame;
        public int MillisecondsPerFrame;
        public float framesPerSecond;
        public Vector2 Scale;
        public Color Tint = Color.White;
        /// <summary>
        /// Defaults to half a turn, so particles are drawn rotated 180 degrees about Origin unless
        /// this is changed.
        /// </summary>
        public float RotationRadians = MathHelper.Pi;
        public Vector2 Origin = Vector2.Zero;

        

        private Texture2D texture;
        public bool animate;
        private float animationTimer;

        public bool useFullSheet;
        public bool chargeParticle;

        private int countWide;
        private int countHigh;
        public Particle(Texture2D texture, Vector2 pos, Vector2 frameSize, float framesPerSecond, bool useFullSheet, bool chargeParticle)
        {
            Position = pos;
            this.frameSize = frameSize;
            Alive = true;
            this.texture = texture;
            particleList.Add(this);
            this.framesPerSecond = framesPerSecond;
            animate = true;
            this.useFullSheet = useFullSheet;

            // Origin is the frame centre, truncated to whole pixels: a 33x33 frame gives (16, 16).
            Origin = new Vector2((int)(this.frameSize.X / 2), (int)(this.frameSize.Y / 2));
            this.chargeParticle = chargeParticle;

            // Counts whole frames per row and column: a 256-pixel-wide sheet of 60-pixel frames
            // gives 4, and the leftover 16 pixels are never sampled.
            countWide = (int)(texture.Width / frameSize.X);
            countHigh = (int)(texture.Height / frameSize.Y);
        }

        public Particle(Texture2D texture, Vector2 pos, Vector2 frameSize, float framesPerSecond)
            : this(texture, pos, frameSize, framesPerSecond, false, false)
        { }

        public Particle(Texture2D texture, Vector2 pos, Vector2 frameSize, float framesPerSecond, bool useFullSheet)
            : this(texture, pos, frameSize, framesPerSecond, useFullSheet, false)
        { }

        public void Update(GameTime gameTime)
        {
            if (animate)
            {
                // A frame lasts 1000 / framesPerSecond milliseconds, which is 50 ms at 20 fps.
                // Time is only added in the else branch, so the tick that advances a frame also
                // drops that tick's elapsed time.
                if (animationTimer > 1000 / framesPerSecond)
                {
                    currentFrame.X++;
                    if (currentFrame.X >= countWide)
                    {
                        currentFrame.X = 0;
                        if (useFullSheet)
                        {
                            currentFrame.Y++;
                            if (currentFrame.Y >= countHigh)
                            {
                                if (Loop)
                                    currentFrame = Vector2.Zero;
                                else
                                {
                                    animationFinished = true;
                                    Alive = false;
                                }
                            }
                        }
                        else
                        {
                            // Without useFullSheet only the first row plays, and only once; Loop
                            // is not consulted here.
                            animationFinished = true;
                            Alive = false;
                        }
                    }
                    
                    animationTimer = 0;
                }
                else
                {
                    animationTimer += gameTime.ElapsedGameTime.Milliseconds;
                }
            }
        }
        public void Draw(CustomSpriteBatch spriteBatch)
        {
            // No constructor sets Scale, so the caller must assign it; at its default of zero the
            // destination rectangle has no size.
            spriteBatch.Draw(texture,
                            new Rectangle((int)Position.X, (int)Position.Y, (int)(frameSize.X * Scale.X), (int)(frameSize.Y * Scale.Y)),
                            new Rectangle((int)(currentFrame.X * frameSize.X), (int)(currentFrame.Y * frameSize.Y), (int)frameSize.X, (int)frameSize.Y),
                            new Color(0.3f, 0.3f, 0.3f, 0.01f),
                            RotationRadians,
                            Origin,
                            SpriteEffects.None, 0);
        }
        public void Remove()
        {
            particleList.Remove(this);
        }
    }
}
