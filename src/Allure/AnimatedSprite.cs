/*
 * Plays frame-by-frame animation from a sprite sheet split into a grid of equal cells, building on
 * Sprite's drawing and update. Every constructor chains into the long one. That constructor works
 * out frame size, sheet columns and rows, the collision size and a row-major table of all cells. A
 * StartAnimation overload picks how frames step: the whole sheet, a begin/end range, a list of
 * cells, or a list of indexes into that table. Update advances CurrentFrame on a millisecond
 * timer, and Draw turns CurrentFrame into the Source rectangle before handing off to Sprite. Once
 * one StartAnimation call has taken effect, the others are ignored until StopAnimation or
 * ResetAnimation clears IsStarted.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    public class AnimatedSprite : Sprite
    {
        /// <summary>
        /// Milliseconds gathered since the last frame step; Update sets it to zero on each step
        /// rather than subtracting, so any leftover time is dropped.
        /// </summary>
        private int timeSinceLastFrame = 0;

        /// <summary>
        /// Number of columns (X) and rows (Y) of cells on the sheet, not pixels; Update wraps
        /// CurrentFrame against these.
        /// </summary>
        public Vector2 SheetSize;
        /// <summary>
        /// Pixel width and height of one cell; Draw multiplies CurrentFrame by this to find the
        /// cell on the texture.
        /// </summary>
        public Vector2 FrameSize;

        /// <summary>
        /// Update advances frames only while this is true, and Draw picks a cell by CurrentFrame
        /// only while it is true, unless isoSprite is set.
        /// </summary>
        public bool IsAnimating;
        /// <summary>
        /// While true, every StartAnimation overload returns without doing anything.
        /// </summary>
        public bool IsStarted { get; protected set; }

        /// <summary>
        /// When false, the sheet and begin/end modes stop at their last frame, and the list modes
        /// stop advancing past their last entry.
        /// </summary>
        public bool Loop;

        #region Special Cases Setup
        public Vector2 facingDirection = new Vector2(0, 0);

        /// <summary>
        /// When true, Draw always cuts the CurrentFrame cell from the texture, even if IsAnimating
        /// is false.
        /// </summary>
        public bool isoSprite = false;

        #endregion
        #region Millisecond/Framerate shortcuts
        /// <summary>
        /// Time each frame stays on screen; Update steps only once the gathered time is strictly
        /// greater than this.
        /// </summary>
        public int MillisecondsPerFrame = 50;

        /// <summary>
        /// Converts between frames per second and MillisecondsPerFrame, truncating on set: 30 fps
        /// gives (int)33.3 = 33 ms, which reads back as about 30.3 fps.
        /// </summary>
        public float framesPerSecond
        {
            get { return 1000f / MillisecondsPerFrame; }
            set { MillisecondsPerFrame = (int)(1000 / value); }
        }

        #endregion

        #region Frame Management
        /// <summary>
        /// Column (X) and row (Y) of the cell shown, not a pixel position; (2,1) is the third cell
        /// of the second row.
        /// </summary>
        public Vector2 CurrentFrame = Vector2.Zero;

        public int defaultMillisecondsPerFrame = 100;

        /// <summary>
        /// Row-major table of every cell, filled by AddAllFrames; the int-list mode looks cells up
        /// by index here.
        /// </summary>
        public List<Vector2> allFramesList = new List<Vector2>();

        /// <summary>
        /// Cells for the Vector2-list mode; StartAnimation(List&lt;Vector2&gt;) replaces it with
        /// the caller's list object itself, so later edits to that list change the animation.
        /// </summary>
        public List<Vector2> framesList = new List<Vector2>(64);

        /// <summary>
        /// Indexes into allFramesList for the int-list mode; stays null until
        /// StartAnimation(List&lt;int&gt;) sets it.
        /// </summary>
        public List<int> frameInt;

        /// <summary>
        /// Cell count from truncating division of the texture size by FrameSize, set at the end of
        /// construction.
        /// </summary>
        public int FrameCount;

        /// <summary>
        /// Mode flags are set by the StartAnimation overloads and cleared only by StopAnimation.
        /// With none set, Update walks the whole sheet; with several set, it prefers begin/end,
        /// then the int list, then the Vector2 list.
        /// </summary>
        private bool useBeginEndFrames = false;
        private Vector2 beginFrame;
        private Vector2 endFrame;

        private bool useSetFrames;

        private bool useSetIntFrames;

        /// <summary>
        /// Position within frameInt or framesList, shared by both list modes; each list
        /// StartAnimation resets it to 0.
        /// </summary>
        int frame = 0;

        /// <summary>
        /// Set by every mode when it reaches its end without Loop; nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool animationFinished = false;
        /// <summary>
        /// Set when the begin/end animation reaches endFrame. With Loop set, CurrentFrame jumps
        /// back to beginFrame on the next tick; without it the animation stops there.
        /// </summary>
        private bool cycleFinished = false;

        #endregion

        private bool originAnimCentered = false;

        #region Xml constructor
        public AnimatedSprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, Vector2 velocity, bool visible, float layer, int milliSecondsPerFrame, Vector2 currentFrame, Vector2 sheetSize, Vector2 frameSize, Vector2 speed, bool isAnimating, bool loop, bool isStarted, bool originAnimCentered)
            : base(texture, position, source, scale, tint, rotationRadians, layer, originAnimCentered)
        {
            // Zero means no rate was given, so the 100 ms default applies; several shorter
            // constructors pass 0 and so get 100 ms.
            if (milliSecondsPerFrame == 0)
            {
                MillisecondsPerFrame = defaultMillisecondsPerFrame;
            }
            else
            {
                MillisecondsPerFrame = milliSecondsPerFrame;
            }
            CurrentFrame = currentFrame;
            // Column and row counts are truncated to whole numbers.
            SheetSize = new Vector2((int)sheetSize.X ,(int)sheetSize.Y);
            FrameSize = frameSize;
            Speed = speed;
            IsAnimating = isAnimating;
            Loop = loop;
            IsStarted = isStarted;
            this.originAnimCentered = originAnimCentered;
            // The origin is worked out here, before the source branch below can replace FrameSize
            // or assign Source.
            if (originAnimCentered)
            {
                CenterAnimOrigin();
            }
            // A given source rectangle overrides frameSize and sheetSize: a 256x64 texture with a
            // 32x32 source gives FrameSize 32x32 and SheetSize 8x2, by integer division.
            if (source.HasValue)
            {
                FrameSize.X = source.Value.Width;
                FrameSize.Y = source.Value.Height;

                SheetSize.X = texture.Width / source.Value.Width;
                SheetSize.Y = texture.Height / source.Value.Height;
            }
            else
            {
                // Without a source, drawing starts from the top-left cell.
                Source = new Rectangle(0, 0, (int)FrameSize.X, (int)FrameSize.Y);
            }
            // The collision box matches one scaled cell, so a 32x32 frame at scale 2 gives 64x64;
            // only its size is set here.
            CollisionRectangle.Width = (int)(FrameSize.X * scale.X);
            CollisionRectangle.Height = (int)(FrameSize.Y * scale.Y);

            // Pre-sizes the table to the cell count before AddAllFrames fills it.
            allFramesList = new List<Vector2>(GetFrameCount(this)); //Specify new size

            AddAllFrames();

            FrameCount = GetFrameCount(this);
        }
        #endregion
        /// <summary>
        /// Every shorter constructor chains here with Loop true and IsStarted false. Those taking
        /// frameSize round texture size over frame size for sheetSize, so 100 / 32 = 3.125 + 0.5
        /// gives 3, though a given source still overrides it.
        /// </summary>
        public AnimatedSprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, Vector2 velocity, bool visible, float layer, int millisecondsPerFrame, Vector2 currentFrame, Vector2 sheetSize, Vector2 frameSize, Vector2 speed, bool isAnimating, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, velocity, visible, layer, millisecondsPerFrame, currentFrame, new Vector2((int)((texture.Width / frameSize.X) + 0.5f), (int)((texture.Height / frameSize.Y) + 0.5f)), frameSize, speed, isAnimating, true, false, centerOrigin)
        {
        }

        /// <summary>
        /// Passes 0 ms, so the 100 ms default applies, and starts with IsAnimating false.
        /// </summary>
        public AnimatedSprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, Vector2 velocity, float layer, Vector2 currentFrame, Vector2 sheetSize, Vector2 frameSize, Vector2 speed, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, velocity, true, layer, 0, currentFrame, new Vector2((int)((texture.Width / frameSize.X) + 0.5f), (int)((texture.Height / frameSize.Y) + 0.5f)), frameSize, speed, false, true, false, centerOrigin)
        {
        }

        /// <summary>
        /// Same 100 ms default, not animating, with no speed and the first cell current.
        /// </summary>
        public AnimatedSprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, Vector2 frameSize, Vector2 velocity, bool visible, float layer, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, velocity, visible, layer, 0, Vector2.Zero, new Vector2((int)((texture.Width / frameSize.X) + 0.5f), (int)((texture.Height / frameSize.Y) + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin)
        {
        }

        public AnimatedSprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, Vector2 frameSize, float layer, bool centerOrigin)
            : this(texture, position, source, scale, tint, rotationRadians, Vector2.Zero, true, layer, 0, Vector2.Zero, new Vector2((int)((texture.Width / frameSize.X) + 0.5f), (int)((texture.Height / frameSize.Y) + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin)
        {
        }

        /// <summary>
        /// White tint, no rotation and 50 ms per frame.
        /// </summary>
        public AnimatedSprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Vector2 frameSize, float layer, bool centerOrigin)
            : this(texture, position, source, scale, Color.White, 0f, Vector2.Zero, true, layer, 50, Vector2.Zero, new Vector2((int)((texture.Width / frameSize.X) + 0.5f), (int)((texture.Height / frameSize.Y) + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin)
        {
        }

        public AnimatedSprite(Texture2D texture, Vector2 position, Vector2 frameSize, bool centerOrigin)
            : this(texture, position, null, Vector2.One, Color.White, 0f, Vector2.Zero, true, 0f, 50, Vector2.Zero, new Vector2((int)((texture.Width / frameSize.X) + 0.5f), (int)((texture.Height / frameSize.Y) + 0.5f)), frameSize, Vector2.Zero, false, true, false, centerOrigin)
        {
        }

        /// <summary>
        /// Treats the whole texture as one frame: a 1x1 sheet with frame size equal to the texture.
        /// </summary>
        public AnimatedSprite(Texture2D texture, Vector2 position, Vector2 frameSize, Rectangle? source, bool centerOrigin)
            : this(texture, position, source, Vector2.One, Color.White, 0f, Vector2.Zero, true, 0f, 50, Vector2.Zero, Vector2.One, new Vector2(texture.Width, texture.Height), Vector2.Zero, false, true, false, centerOrigin)
        {
        }

        /// <summary>
        /// Whole texture as one frame at scale one, with a centred origin.
        /// </summary>
        public AnimatedSprite(Texture2D texture, Vector2 position)
            : this(texture, position, null, Vector2.One, Color.White, 0f, Vector2.Zero, true, 0f, 50, Vector2.Zero, Vector2.One, new Vector2(texture.Width, texture.Height), Vector2.Zero, false, true, false, true)
        {
        }

        /// <summary>
        /// Uses Source when present, otherwise one cell, scaled; after Draw has run while
        /// animating, Source holds the current cell, so both give the same size.
        /// </summary>
        public override float Width
        {
            get
            {
                if (Source.HasValue)
                {
                    return Source.Value.Width * Scale.X;
                }
                else
                {
                    return FrameSize.X * Scale.X;
                }
            }
        }

        public override float Height
        {
            get
            {
                if (Source.HasValue)
                {
                    return Source.Value.Height * Scale.Y;
                }
                else
                {
                    return FrameSize.Y * Scale.Y;
                }
            }
        }

        /// <summary>
        /// Centres the origin on one frame, using Source's size when set and otherwise FrameSize;
        /// halves of Source use integer division, so a 21-wide source gives 10.
        /// </summary>
        private void CenterAnimOrigin()
        {
            if (Source.HasValue)
            {
                Origin = new Vector2(Source.Value.Width / 2, Source.Value.Height / 2);
            }
            else
            {
                Origin = FrameSize / 2;
            }
        }

        /// <summary>
        /// Running cell for AddAllFrames; as a field it keeps its value between calls.
        /// </summary>
        Vector2 frameNum;

        /// <summary>
        /// Fills allFramesList so index k is cell k in row-major order. On a 3x2 sheet the loop
        /// adds (0,0), then advances five times up to (2,1), and one more (0,0) is appended after
        /// the loop, giving seven entries. With one or zero cells the loop never runs and the list
        /// holds just (0,0).
        /// </summary>
        public virtual void AddAllFrames()
        {
            for (int i = 0; i < GetFrameCount(this) - 1; i++)
            {
                if (i == 0)
                {
                    allFramesList.Add(Vector2.Zero);
                }
                frameNum.X++;
                if(frameNum.X >= SheetSize.X)
                {
                    frameNum.X = 0;
                    frameNum.Y++;
                    if(frameNum.Y >= SheetSize.Y)
                    {
                        frameNum.Y = 0;
                    }
                }
                allFramesList.Add(frameNum);
            }
            allFramesList.Add(Vector2.Zero);
        }

        /// <summary>
        /// Advances CurrentFrame by the mode StartAnimation chose once the timer passes
        /// MillisecondsPerFrame, then always calls Sprite's Update. At 50 ms per frame with 16 ms
        /// ticks the timer reads 16, 32, 48, 64, so the step lands on the fourth tick, about 64 ms
        /// per frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (IsAnimating == true)
            {
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > MillisecondsPerFrame)
                {
                    // No mode flag: step through every cell left to right, then down a row,
                    // wrapping to (0,0) after the last row.
                    if (!useSetFrames && !useBeginEndFrames && !useSetIntFrames)
                    {
                        timeSinceLastFrame = 0;
                        CurrentFrame.X++;
                        if (CurrentFrame.X >= SheetSize.X)
                        {
                            CurrentFrame.X = 0;
                            CurrentFrame.Y += 1;
                            if (CurrentFrame.Y >= SheetSize.Y)
                            {
                                CurrentFrame.Y = 0;
                                // Without Loop it stops on (0,0). Draw rewrites Source only while
                                // animating or when isoSprite is set, so otherwise the last cell
                                // Draw assigned stays visible.
                                if (Loop == false)
                                {
                                    animationFinished = true;
                                    IsAnimating = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (useBeginEndFrames)
                        {
                            // The previous tick reached endFrame, so the range restarts from
                            // beginFrame before stepping.
                            if (cycleFinished)
                            {
                                CurrentFrame = beginFrame;
                                cycleFinished = false;
                            }
                            timeSinceLastFrame = 0;
                            CurrentFrame.X++;
                            // Row wrap for the range: moves to the next row's first column only
                            // when neither the column nor the row matches endFrame's.
                            if (CurrentFrame.X >= SheetSize.X)
                            {
                                if (CurrentFrame.X != endFrame.X && CurrentFrame.Y != endFrame.Y)
                                {
                                    CurrentFrame.X = 0;
                                    CurrentFrame.Y += 1;
                                }
                                else if (CurrentFrame.X == endFrame.X && CurrentFrame.Y == endFrame.Y)
                                {
                                    if (Loop == false)
                                    {
                                        animationFinished = true;
                                        IsAnimating = false;
                                    }
                                }
                                // Past the last row it goes back to row 0, ending the animation if
                                // Loop is off.
                                if (CurrentFrame.Y >= SheetSize.Y && IsAnimating)
                                {
                                    CurrentFrame.Y = 0;
                                    if (Loop == false)
                                    {
                                        animationFinished = true;
                                        IsAnimating = false;
                                    }
                                }
                            }
                            if (CurrentFrame.X == endFrame.X && CurrentFrame.Y == endFrame.Y)
                            {
                                CurrentFrame = endFrame;
                                cycleFinished = true;
                                if (Loop == false)
                                {
                                    animationFinished = true;
                                    IsAnimating = false;
                                }
                            }
                        }
                        else if (useSetIntFrames)
                        {
                            // Int-list mode steps frame through frameInt and shows
                            // allFramesList[frameInt[frame]]; frameInt {0, 2, 5} on a 3x2 sheet
                            // shows (0,0), (2,0), (2,1) in turn.
                            timeSinceLastFrame = 0;
                            if (frame < frameInt.Count -1)
                            {
                                frame++;
                            }
                            else if (Loop == true)
                            {
                                frame = 0;
                            }
                            else
                            {
                                // Without Loop, frame stays on the last entry and only
                                // animationFinished is set; IsAnimating stays true, so the last
                                // cell is reassigned each step.
                                animationFinished = true;
                            }
                            CurrentFrame = allFramesList[frameInt[frame]];
                        }
                        else
                        {
                            // Vector2-list mode steps the same way as the int list, but the list
                            // holds cells directly.
                            timeSinceLastFrame = 0;
                            if (frame < framesList.Count - 1)
                            {
                                frame++;
                            }
                            else if (Loop == true)
                            {
                                frame = 0;
                            }
                            else
                            {
                                animationFinished = true;
                            }
                            CurrentFrame = framesList[frame];
                        }
                    }
                }
            }
            base.Update(gameTime);
        }

        

        /// <summary>
        /// While animating, or when isoSprite is set, cuts the current cell out of the texture as
        /// Source; cell (2,1) with 32x32 frames gives the rectangle (64, 32, 32, 32). Otherwise
        /// Sprite draws with whatever Source already holds.
        /// </summary>
        public override void Draw(CustomSpriteBatch spriteBatch)
        {
            if (IsAnimating || isoSprite)
            {
                Rectangle animation = new Rectangle( (int)(CurrentFrame.X * FrameSize.X), (int)(CurrentFrame.Y * FrameSize.Y), (int)FrameSize.X, (int)FrameSize.Y);
                if (!Source.HasValue)
                {
                    Source = animation;
                    base.Draw(spriteBatch);
                }
                else
                {
                    Source = animation;
                    base.Draw(spriteBatch);
                }
            }
            else
            {
                base.Draw(spriteBatch);
            }
            if (Config.debug == true)
            {
                DrawDebugRectangle(spriteBatch);
            }
        }

        /// <summary>
        /// Covers CollisionRectangle with ContentLoader.nullTexture tinted yellow, at layer 0 with
        /// no rotation.
        /// </summary>
        public void DrawDebugRectangle(CustomSpriteBatch spriteBatch)
        {
            spriteBatch.Draw(ContentLoader.nullTexture, CollisionRectangle , new Rectangle(CollisionRectangle.X, CollisionRectangle.Y, CollisionRectangle.Width, CollisionRectangle.Height), Color.Yellow, 0f, Vector2.Zero, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Starts the whole-sheet mode, or whichever mode flag is still set from an earlier
        /// overload, since this one sets none. It throws when there is no texture or FrameSize is
        /// (0,0).
        /// </summary>
        public void StartAnimation()
        {
            if (!IsStarted)
            {
                if (texture == null)
                {
                    throw (new Exception("Cannot start an animation without texture data!"));
                }
                if (FrameSize == Vector2.Zero)
                {
                    throw (new Exception("Cannot start an animation with 0 frames!"));
                }
                IsStarted = true;
                IsAnimating = true;
            }
        }

        /// <summary>
        /// Sets the mode, range and CurrentFrame before the checks, so those stay changed even if
        /// it then throws.
        /// </summary>
        public void StartAnimation(Vector2 startFrame, Vector2 endFrame)
        {
            if (!IsStarted)
            {
                useBeginEndFrames = true;
                beginFrame = startFrame;
                this.endFrame = endFrame;
                CurrentFrame = beginFrame;
                if (texture == null)
                {
                    throw (new Exception("Cannot start an animation without texture data!"));
                }
                if (FrameSize == Vector2.Zero)
                {
                    throw (new Exception("Cannot start an animation with 0 frames!"));
                }
                IsStarted = true;
                IsAnimating = true;
            }
        }

        /// <summary>
        /// Swaps the range without moving CurrentFrame or restarting. It has effect only in
        /// begin/end mode: later steps compare against the new endFrame, and a finished cycle
        /// restarts at the new beginFrame.
        /// </summary>
        public void ChangeAnimation(Vector2 beginFrame, Vector2 endFrame)
        {
            this.beginFrame = beginFrame;
            this.endFrame = endFrame;
        }

        /// <summary>
        /// Begins at the list's first cell; an empty list throws ArgumentOutOfRangeException at
        /// framesList[0] before the texture checks.
        /// </summary>
        public void StartAnimation(List<Vector2> list)
        {
            if (!IsStarted)
            {
                useSetFrames = true;
                framesList = list;
                frame = 0;
                CurrentFrame = framesList[frame];
                if (texture == null)
                {
                    throw (new Exception("Cannot start an animation without texture data!"));
                }
                if (FrameSize == Vector2.Zero)
                {
                    throw (new Exception("Cannot start an animation with 0 frames!"));
                }
                IsStarted = true;
                IsAnimating = true;
            }
        }

        /// <summary>
        /// Entries 0 to FrameCount - 1 map to cells row by row through allFramesList; the first
        /// entry is shown at once.
        /// </summary>
        public void StartAnimation(List<int> list)
        {
            if (!IsStarted)
            {
                useSetIntFrames = true;
                frameInt = list;
                frame = 0;
                CurrentFrame = allFramesList[frameInt[frame]];
                if (texture == null)
                {
                    throw (new Exception("Cannot start an animation without texture data!"));
                }
                if (FrameSize == Vector2.Zero)
                {
                    throw (new Exception("Cannot start an animation with 0 frames!"));
                }
                IsStarted = true;
                IsAnimating = true;
            }
        }

        /// <summary>
        /// Clears IsStarted and all mode flags so any StartAnimation overload can run again;
        /// CurrentFrame, frame and the timer are left as they are.
        /// </summary>
        public void StopAnimation()
        {
            IsAnimating = false;
            IsStarted = false;
            useBeginEndFrames = false;
            useSetFrames = false;
            useSetIntFrames = false;
        }

        /// <summary>
        /// Returns to cell (0,0) and lets StartAnimation run again, but leaves IsAnimating and the
        /// mode flags alone, so a running animation carries on from (0,0).
        /// </summary>
        public void ResetAnimation()
        {
            CurrentFrame = Vector2.Zero;
            IsStarted = false;
        }

        #region Basic Sprite Functions

        #region Gets the number of frames on a sheet
        /// <summary>
        /// Gets the amount of frames wide on the sprite sheet
        /// </summary>
        public static int GetFrameCountWide(AnimatedSprite sprite)
        {
            // Truncates, unlike the constructors' rounding: a 100-pixel-wide texture with 32-pixel
            // frames gives 3 columns.
            return (int )(sprite.texture.Width / sprite.FrameSize.X);
        }

        /// <summary>
        /// Gets the amount of frames high on the sprite sheet
        /// </summary>
        public static int GetFrameCountHigh(AnimatedSprite sprite)
        {
            return (int)(sprite.texture.Height / sprite.FrameSize.Y);
        }

        public static Vector2 GetFramesHighWideCount(AnimatedSprite sprite)
        {
            return new Vector2(GetFrameCountWide(sprite), GetFrameCountHigh(sprite));
        }

        /// <summary>
        /// Total cells as columns times rows, both truncated, so 3 by 2 gives 6.
        /// </summary>
        public static int GetFrameCount(AnimatedSprite sprite)
        {
            return GetFrameCountWide(sprite) * GetFrameCountHigh(sprite);
        }



        #endregion

        #region Get Sprite Frame Size

        /// <summary>
        /// Integer division of the texture size by the requested grid, so a 100-pixel width over 3
        /// frames gives 33.
        /// </summary>
        public static Vector2 GetFrameSize(AnimatedSprite sprite, int framesWide, int framesHigh)
        {
            return new Vector2(sprite.texture.Width / framesWide, sprite.texture.Height / framesHigh);
        }

        /// <summary>
        /// Returns the entire size of the texture
        /// </summary>
        public static Vector2 GetFullFrameSize(Texture2D texture)
        {
            return new Vector2(texture.Width, texture.Height);
        }

        #endregion


        #endregion
    }
}
