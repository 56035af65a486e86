/*
 * The base sprite: a texture drawn centred on Position with a scale, tint, rotation and layer. It
 * keeps an integer CollisionRectangle that the constructor sizes to the scaled texture and that
 * Update recentres. It also keeps a separate float CollisionBox whose size and origin come from
 * SetBounding. Draw sizes the sprite from the source rectangle, so ChangeSource can switch to part
 * of the texture. A static helper finds the nearest enemy to a sprite.
 */
namespace Allure;

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public class SimpleSprite
{
	public Texture2D Texture;
	public Vector2 Position;
	public float Scale;
	public Color Tint;
	public Rectangle CollisionRectangle;
	public float Layer;
	public float RotationRadians;
	public Vector2 Direction;
	public bool Alive;
	public Vector2 Origin;
    public Vector2 boundingSize;
    private Vector2 boundingOrigin;
    public Rectangle source;

    public static List<SimpleSprite> simpleSpriteList = new List<SimpleSprite>();

	public SimpleSprite(Texture2D texture, Vector2 position, float scale, Color tint, float layer)
	{
		this.Texture = texture;
		this.Position = position;
		this.Scale = scale;
		this.Layer = layer;
		this.Tint = tint;
		// Halving uses integer division before scaling: a 33-pixel-wide texture at scale 2 gives
		// an offset of 16 × 2 = 32.
		this.CollisionRectangle = new Rectangle(
			(int)(position.X - texture.Width / 2 * scale), 
			(int)(position.Y - texture.Height / 2 * scale), 
			(int)(texture.Width * scale), 
			(int)(texture.Height * scale)
			);

		// The origin is the unscaled texture centre, so Draw rotates the sprite around its middle
		// and Position marks that middle.
		this.Origin = new Vector2(Texture.Width / 2, Texture.Height /2);

        this.source = new Rectangle(0, 0, Texture.Width, Texture.Height);
    }

	public SimpleSprite(Texture2D texture, Vector2 position)
		: this(texture, position, 1f, Color.White, 0f)
	{
	}

	

	public virtual void Update(GameTime gameTime)
	{
		// Only the corner moves; the size set in the constructor stays. Origin is the unscaled
		// texture centre, so it is scaled like the size to keep the box centred.
		CollisionRectangle.X = (int)(Position.X - this.Origin.X * Scale);
		CollisionRectangle.Y = (int)(Position.Y - this.Origin.Y * Scale);

       
    }

    public void ChangeSource(Rectangle rect)
    {
        this.source = rect;
    }

	public Vector2 size()
	{
		// The size follows the source rectangle, not the whole texture, truncated to whole pixels:
		// a 50-pixel-wide source at scale 1.5 gives 75.
		return new Vector2((int)(source.Width * Scale), (int)(source.Height*Scale));
	}

    public virtual void Draw(CustomSpriteBatch spriteBatch)
	{
        spriteBatch.Draw(Texture, new Rectangle((int)Position.X, (int)Position.Y, (int)size().X, (int)size().Y), new Rectangle?(this.source), this.Tint, this.RotationRadians, this.Origin, SpriteEffects.None, this.Layer);
        if (Config.debug)
        {
            DrawCollisionRectangle(spriteBatch);
        }
    }

    public void DrawCollisionRectangle(CustomSpriteBatch spriteBatch)
    {
        // Drawn only when Config.debug is set. It covers the collision area with
        // ContentLoader.nullTexture, offset and rotated around half the scaled texture size.
        spriteBatch.Draw(ContentLoader.nullTexture, new Rectangle((int)(CollisionRectangle.X + Texture.Width / 2 * Scale), (int)(CollisionRectangle.Y + Texture.Height / 2 * Scale), CollisionRectangle.Width, CollisionRectangle.Height), new Rectangle?(CollisionRectangle), Color.White, 0f, new Vector2(Texture.Width * Scale / 2f, Texture.Height * Scale / 2f), SpriteEffects.None, 0f);
    }

    public virtual void Remove()
	{
    }

 

    public Rectangle Bounds
	{
		get
		{
			// Unlike CollisionRectangle, which subclasses may shrink, this is always rebuilt from
			// the whole scaled texture.
			return new Rectangle((int)(this.Position.X - this.Origin.X * this.Scale), (int)(this.Position.Y - this.Origin.Y * this.Scale), (int)(this.Texture.Width * this.Scale), (int)(this.Texture.Height * this.Scale));
        }
    }

    public void SetBounding(Vector2 boundingSize, Vector2? boundingOrigin)
    {
        this.boundingSize = boundingSize;


        // Without an explicit origin, the box is centred: a size of (40, 20) gives an origin of
        // (20, 10).
        if (boundingOrigin.HasValue)
        {
            this.boundingOrigin = boundingOrigin.Value;
        }
        else
        {
            this.boundingOrigin = new Vector2(boundingSize.X / 2, boundingSize.Y / 2);
        }
    }

    public BoundingRectangle CollisionBox
    {
        get
        {
            // Both size and origin are zero until SetBounding is called, so the box is empty until
            // then.
            return new BoundingRectangle(this.Position.X - this.boundingOrigin.X, this.Position.Y - this.boundingOrigin.Y, this.boundingSize.X, this.boundingSize.Y);
        }
    }

    public Rectangle NormalizeBounds(Rectangle rect)
    {
        // Converts a world-space rectangle into texture coordinates. With Position (100, 100) and
        // Origin (16, 16), a world X of 90 becomes 6.
        return new Rectangle(rect.X - (int)this.Position.X + (int)Origin.X, rect.Y - (int)this.Position.Y + (int)Origin.Y, rect.Width, rect.Height);
    }

    public static Enemy GetClosestEnemy(SimpleSprite actor)
	{
		// Only enemies nearer than 10000 units are considered. If none is nearer, or the only
		// enemy is the actor itself, index 0 is returned.
		float closestDistance = 10000f;
		int index = 0;
		for (int i = 0; i < Enemy.Enemies.Count; i++)
		{
			if (!Enemy.Enemies[i].Equals(actor) && closestDistance > Vector2.Distance(Enemy.Enemies[i].Position, actor.Position))
			{
				closestDistance = Vector2.Distance(Enemy.Enemies[i].Position, actor.Position);
				index = i;
			}
		}
		// With an empty Enemy.Enemies list this indexer throws, so callers need at least one
		// enemy.
		return Enemy.Enemies[index];
	}
}
