using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    /// <summary>
    /// Base of every game object: a texture drawn at Position, with an optional source rectangle,
    /// a collision rectangle that follows the drawn area, and an optional shadow under it.
    /// </summary>
    public class Sprite
    {
        #region Fields

        public Texture2D texture;
        public Vector2 Position;
        public Vector2 Speed;
        public Vector2 Direction;
        /// <summary>
        /// Added to Position on every Update.
        /// </summary>
        public Vector2 Velocity;
        public float maxVelocity;
        public Vector2 Scale;
        public Vector2 Origin = Vector2.Zero;
        public Rectangle? Source;
        public Color Tint;
        public float RotationRadians;
        public float Layer;
        public Rectangle CollisionRectangle;

        public bool Alive = true;
        /// <summary>
        /// When false the sprite is drawn upright whatever RotationRadians holds.
        /// </summary>
        public bool letRotate = true;
        /// <summary>
        /// An air shadow is drawn at Config.shadowOffsetAir; a ground shadow, closer, at
        /// Config.shadowOffsetGround.
        /// </summary>
        public bool hasShadow;
        public bool groundShadow;
        /// <summary>
        /// Drawn in the debug view (Config.debug).
        /// </summary>
        public bool showCollisionRect = true;

        #endregion

        #region Properties

        public float RotationDegrees
        {
            get { return MathHelper.ToDegrees(RotationRadians); }
            set { RotationRadians = MathHelper.ToRadians(value); }
        }

        /// <summary>
        /// The drawn size: the source rectangle, or the whole texture if there is none, times Scale.
        /// </summary>
        public virtual float Width
        {
            get { return (Source.HasValue ? Source.Value.Width : texture.Width) * Scale.X; }
        }

        public virtual float Height
        {
            get { return (Source.HasValue ? Source.Value.Height : texture.Height) * Scale.Y; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The full constructor. The shorter overloads chain down to this one with defaults: the
        /// whole texture, scale 1, white tint, no rotation, layer 0 and a centred origin.
        /// </summary>
        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, float rotationRadians, float layer, bool centerOrigin)
        {
            this.texture = texture;
            Position = position;
            Source = source;
            Scale = scale;
            Tint = tint;
            RotationRadians = rotationRadians;
            Layer = layer;

            if (centerOrigin)
            {
                Origin = source.HasValue ? new Vector2(source.Value.Width / 2, source.Value.Height / 2) : new Vector2(texture.Width / 2, texture.Height / 2);
            }

            CollisionRectangle = new Rectangle(0, 0, (int)Width, (int)Height);
            UpdateCollisionRectangle();
        }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint, bool centerOrigin)
            : this(texture, position, source, scale, tint, 0f, 0f, centerOrigin)
        { }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, Vector2 scale, Color tint)
            : this(texture, position, source, scale, tint, true)
        { }

        public Sprite(Texture2D texture, Vector2 position, Rectangle? source, bool centerOrigin)
            : this(texture, position, source, Vector2.One, Color.White, centerOrigin)
        { }

        public Sprite(Texture2D texture, Vector2 position, bool centerOrigin)
            : this(texture, position, null, centerOrigin)
        { }

        public Sprite(Texture2D texture, Vector2 position)
            : this(texture, position, true)
        { }

        #endregion

        #region Methods

        public virtual void Update(GameTime gameTime)
        {
            Position += Velocity;
            UpdateCollisionRectangle();
        }

        /// <summary>
        /// Keeps the collision rectangle's size and centres it on the drawn area.
        /// </summary>
        public void UpdateCollisionRectangle()
        {
            CollisionRectangle.X = (int)(Position.X - Origin.X * Scale.X + (Width - CollisionRectangle.Width) / 2);
            CollisionRectangle.Y = (int)(Position.Y - Origin.Y * Scale.Y + (Height - CollisionRectangle.Height) / 2);
        }

        /// <summary>
        /// Sizes the collision rectangle to a part of the texture: 0.75 by 0.4 of a 40 by 100
        /// texture gives 30 by 40.
        /// </summary>
        public void ChangeCollisionRectangle(float widthScale, float heightScale)
        {
            CollisionRectangle.Width = (int)(texture.Width * widthScale);
            CollisionRectangle.Height = (int)(texture.Height * heightScale);
            UpdateCollisionRectangle();
        }

        /// <summary>
        /// The sprite has been run into by the player and is used up.
        /// </summary>
        public virtual void Collide(Player player)
        {
            Alive = false;
        }

        public virtual void Remove()
        {
            Alive = false;
        }

        public virtual void Draw(CustomSpriteBatch spriteBatch)
        {
            float rotation = letRotate ? RotationRadians : 0f;

            if (hasShadow || groundShadow)
            {
                Vector2 shadowOffset = groundShadow ? Config.shadowOffsetGround : Config.shadowOffsetAir;
                spriteBatch.Draw(texture, Position + shadowOffset, Source, Color.Black * 0.4f, rotation, Origin, Scale, SpriteEffects.None, Layer);
            }

            spriteBatch.Draw(texture, Position, Source, Tint, rotation, Origin, Scale, SpriteEffects.None, Layer);

            if (Config.debug && showCollisionRect)
            {
                UpdateCollisionRectangle();
                spriteBatch.Draw(ContentLoader.nullTexture, CollisionRectangle, Color.Yellow);
            }
        }

        #endregion
    }
}
