/*
 * Holds the state of one drawable texture: position, source rectangle, scale, tint, rotation,
 * origin and motion values, all public fields that callers set directly. Each constructor overload
 * fills in one more default and passes to the next, ending at the full constructor. Update moves
 * the sprite by its velocity, Width and Height report its drawn size, and Draw hands the fields to
 * CustomSpriteBatch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Allure;

namespace GameSetup
{
    public class Sprite
    {
        #region Properties

        public float RotationDegrees
        {
            get { return MathHelper.ToDegrees(RotationRadians); }
            set { RotationRadians = MathHelper.ToRadians(value); }
        }

        /// <summary>
        /// Size comes from the source rectangle when one is set, otherwise from the whole texture,
        /// times Scale: a 64-pixel source at scale 2 is 128 wide.
        /// </summary>
        public virtual float Width
        {
            get
            {
                if (Source.HasValue)
                    return Source.Value.Width * Scale.X;
                else
                    return Texture.Width * Scale.X;
            }
        }
        public virtual float Height
        {
            get
            {
                if (Source.HasValue)
                    return Source.Value.Height * Scale.Y;
                else
                    return Texture.Height * Scale.Y;
            }
        }

        public SpriteEffects SpriteEffects;
        public Texture2D Texture;
        public Vector2 Scale;
        public Color Tint;
        public float RotationRadians;
        /// <summary>
        /// Where Draw places the sprite.
        /// </summary>
        public Vector2 Position;
        public Vector2 Velocity;
        public bool Visible;
        public float Layer;
        
        public Vector2 Origin = Vector2.Zero;
        public Rectangle? Source;
        public Vector2 CollisionOffset;
        public Vector2 Speed;

        #endregion Properties

        #region Methods

        /// <summary>
        /// The full constructor leaves Origin and Speed at zero, so CenterOrigin must be called to
        /// rotate and scale about the centre.
        /// </summary>
        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, Vector2 velocity, bool visible, float layer, Vector2 collisionOffset)
        {
            Texture = texture;
            Source = source;
            Scale = scale;
            Tint = tint;
            RotationRadians = rotationRadians;
            Position = position;
            Velocity = velocity;
            Visible = visible;
            Layer = layer;
            CollisionOffset = collisionOffset;
        }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, bool visible, Vector2 collisionOffset)
            : this(texture, position, source, scale, tint, rotationRadians, Vector2.Zero, visible, 0, collisionOffset)
        { }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, Vector2 collisionOffset)
            : this(texture, position, source, scale, tint, rotationRadians, true, collisionOffset)
        { }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, Vector2 collisionOffset)
            : this(texture, position, source, scale, tint, 0, collisionOffset)
        { }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Vector2 collisionOffset)
            : this(texture, position, source, scale, Color.White, collisionOffset)
        { }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 collisionOffset)
            : this(texture, position, source, Vector2.One, collisionOffset)
        { }

        public Sprite(Texture2D texture, Vector2 position, Vector2 collisionOffset)
            : this(texture, position, null, collisionOffset)
        { }

        /// <summary>
        /// The shortest overload gives no source, scale one, white tint, no rotation, zero
        /// velocity, visible, layer 0 and no collision offset.
        /// </summary>
        public Sprite(Texture2D texture, Vector2 position)
            : this(texture, position, Vector2.Zero)
        { }

        /// <summary>
        /// Speed is added to Velocity first, then Velocity to Position, once per call and not
        /// scaled by elapsed time: with Speed (0, 1) from rest, three calls move the sprite 1 + 2 +
        /// 3 = 6 down.
        /// </summary>
        public virtual void Update(GameTime gameTime, Rectangle clientBounds)
        {
            // Update the position using the Velocity
            this.Position += (this.Velocity += this.Speed);
        }

        public virtual void CenterOrigin()
        {
            // Integer division on the pixel sizes truncates, so a 65-pixel-wide frame gets an
            // origin x of 32.
            this.Origin = !this.Source.HasValue ? new Vector2(this.Texture.Width / 2, this.Texture.Height / 2) : new Vector2(this.Source.Value.Width / 2, this.Source.Value.Height / 2);
        }

        public virtual void Draw(CustomSpriteBatch spriteBatch)
        {
            // Origin is measured in source pixels, and Position marks where that pixel lands after
            // scaling and rotation.
            spriteBatch.Draw(this.Texture, this.Position, this.Source, this.Tint, this.RotationRadians, this.Origin, this.Scale, SpriteEffects.None, 0);
        }

        #endregion Methods
    }
}
