/*
 * A moving shot fired by a player, turret, enemy or boss. The constructor picks a starting
 * direction from the shooter and the game mode. Player and turret shots are registered in
 * projectileList, and enemy and boss shots in enemyProjectileList. Each Update ages the shot,
 * optionally steers it toward a target, and moves it by frame time. It marks the shot dead after
 * maxLifeTime seconds or once it leaves the screen. A dead shot takes itself out of both lists on
 * its next Update, or through RemoveDead.
 */
namespace Allure;

using System;
using System.Collections.Generic;
using System.Linq;
using GameSetup;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public class Projectile : SimpleSprite
{
	public static List<Projectile> projectileList = new List<Projectile>();

	public static List<Projectile> enemyProjectileList = new List<Projectile>();

	public float rotation;

	private float rotationSpeed = 0.25f;

	public float directionOffset;

	public double Speed;

	private bool homing;

	private float framesPerSecond;

	private Vector2 frameSize;

	private bool animate;

	private Vector2 currentFrame;

	public int damage = 1;

	private double lifeTime = 0.0;

	public int planetDamageRadius = 1;

	public int boreDepth = 1;

	public float maxLifeTime = 4f;

	private ActorType actorType;

	public float scale = 1f;

	private Vector2 targetPos;

	private Texture2D texture;

	private Actor target;

	public Projectile(Texture2D texture, Vector2 position, ActorType actorType, int actorIndex, float speed, float directionOffset, int damage, bool homing, float rotationOffset)
		: base(texture, position, 1f, Color.White, 0f)
	{
		this.texture = texture;
		this.actorType = actorType;
		Speed = speed;
		this.directionOffset = directionOffset;
		Position = position;
		if (StateManager.currentGameMode != GameMode.MissleMadness && StateManager.currentGameMode != GameMode.TankMayhem)
		{
			if (this.actorType == ActorType.Enemy)
			{
				// Enemy shots aim straight at player 0. The rotation value only records the weapon
				// angle here and does not steer.
				rotation = Enemy.Enemies[actorIndex].weaponOffset + directionOffset + rotationOffset;
				if (StateManager.currentState != GameState.MapEditor)
				{
					Direction = VectorMath.GetDirection(Position, Player.Players[0].Position);
				}
				else
				{
					Direction = new Vector2(0f, 1f);
				}
				enemyProjectileList.Add(this);
			}
			else if (actorType == ActorType.Boss)
			{
				rotation = directionOffset;
				// The angle is turned into a vector as (sin(-r), cos(-r)) times speed, so r = 0
				// gives (0, speed), pointing down the screen. rotationOffset is added afterwards,
				// so it changes the stored rotation but not the flight direction.
				Direction = new Vector2((float)(Math.Sin(-rotation) * speed), (float)(Math.Cos(-rotation) * speed));
				rotation += rotationOffset;
				enemyProjectileList.Add(this);
			}
			else if (actorType == ActorType.Turret)
			{
				// Each pass overwrites rotation, so the value left comes from turret[1].
				for (int i = 0; i < 2; i++)
				{
					rotation = Player.Players[actorIndex].turret[i].RotationRadians - Player.Players[actorIndex].weaponOffset + directionOffset;
				}
				Direction = new Vector2((float)(Math.Sin(-rotation) * speed), (float)(Math.Cos(-rotation) * speed));
				projectileList.Add(this);
			}
			else
			{
				if (StateManager.currentGameMode == GameMode.TankMayhem)
				{
					rotation = -Player.Players[actorIndex].weaponOffset + directionOffset;
				}
				else
				{
					// This writes -π/2 into the player's own weaponOffset before using it, so
					// rotation becomes the player's angle + π/2 + directionOffset.
					Player.Players[actorIndex].weaponOffset = -MathHelper.PiOver2;
					rotation = Player.Players[actorIndex].RotationRadians - Player.Players[actorIndex].weaponOffset + directionOffset;
				}
				Direction = new Vector2((float)(Math.Sin(-rotation) * speed), (float)(Math.Cos(-rotation) * speed));
				projectileList.Add(this);
			}
		}
		// After normalising, only Speed sets how fast the shot travels, whatever length the angle
		// vector had.
		Direction = VectorMath.Normalize(Direction);
		Alive = true;
		this.homing = homing;
		if (this.homing && lifeTime > 0.4f)
		{
			if (this.actorType == ActorType.Boss || this.actorType == ActorType.Enemy)
			{
				if (Player.Players[0] != null)
				{
					target = Player.Players[0];
				}
			}
			else if (Enemy.Enemies.Count() > 0)
			{
				target = Enemy.GetClosestEnemy(Position);
			}
		}
		this.frameSize = new Vector2(texture.Width, texture.Height);
		this.damage = damage;
		// This rectangle is replaced on the next line. The final box is half the texture width by
		// a fifth of its height, so a 32×32 texture gives 16×6.
		CollisionRectangle = new Rectangle((int)(position.X - Origin.X), (int)(position.Y - Origin.Y), texture.Width / 2, texture.Height / 2);
		ChangeCollisionRectangle(0.5f, 0.2f);
	}

	public override void Update(GameTime gameTime)
	{
		if (Alive)
		{
			// lifeTime is kept in seconds so it can be compared with maxLifeTime (4 s by default).
			lifeTime += gameTime.ElapsedGameTime.Milliseconds / 1000f;
			if (lifeTime > maxLifeTime)
			{
				Alive = false;
			}
			if (homing)
			{
				if (actorType == ActorType.Enemy || actorType == ActorType.Boss)
				{
					target = Player.Players[0];
					if (target != null && target.Alive)
					{
						// Steering only happens within 400 units of the target. A target sitting
						// exactly at the origin is ignored.
						if (target.Position != Vector2.Zero && VectorMath.GetDistance(target.Position, Position) < 400f)
						{
							Direction = VectorMath.RotateToDirection(Direction, VectorMath.GetDirection(Position, target.Position), 10f);
						}
					}
					else
					{
						// If player 0 is missing or dead, an enemy-fired homing shot switches to
						// the enemy closest to it.
						target = Enemy.GetClosestEnemy(Position);
					}
				}
				else if (Enemy.Enemies.Count() > 0)
				{
					if (target != null && target.Alive)
					{
						if (target.Position != Vector2.Zero && VectorMath.GetDistance(target.Position, Position) < 400f)
						{
							Direction = VectorMath.RotateToDirection(Direction, VectorMath.GetDirection(Position, target.Position), 10f);
						}
					}
					else
					{
						target = Enemy.GetClosestEnemy(Position);
					}
				}
				// A small Explosion is created at the shot's position on every Update while it is
				// homing.
				Explosion.Create(Position, 0.5f, 70, 7);
			}
			// The play area is treated as -50..1330 by -50..770. Outside it the shot dies, except
			// in the map editor.
			if (StateManager.currentState != GameState.MapEditor && (Position.X < -50f || Position.X > 1330f || Position.Y < -50f || Position.Y > 770f))
			{
				Alive = false;
			}
			// A quarter turn is added to the travel angle so the texture lines up with the
			// direction of flight.
			RotationRadians = VectorMath.GetAngleFromDirection(Direction) + MathHelper.PiOver2;
			// Movement is normalised to a 16 ms frame: at 16 ms the shot moves Speed units, and at
			// 32 ms it moves twice as far.
			Position += Direction * (float)Speed * (gameTime.ElapsedGameTime.Milliseconds / 16f);
			// The collision box is centred on Position using its own width and height.
			CollisionRectangle.X = (int)(Position.X - CollisionRectangle.Width / 2f);
			CollisionRectangle.Y = (int)(Position.Y - CollisionRectangle.Height / 2f);
		}
		else
		{
			Remove();
		}
	}

	public void RemoveDead()
	{
		if (!Alive)
		{
			Remove();
		}
	}

	/// <summary>
	/// The shot is removed from both lists because the caller need not know which list holds it.
	/// </summary>
	public override void Remove()
	{
		Alive = false;
		projectileList.Remove(this);
		enemyProjectileList.Remove(this);
	}

	public override void Draw(CustomSpriteBatch spriteBatch)
	{
		if (Alive)
		{
			base.Draw(spriteBatch);
		}
	}

	public void Draw(SpriteBatch spriteBatch, bool useNormalSpriteBatch)
	{
		if (Alive)
		{
			// The source rectangle is the frame at currentFrame (column and row) times frameSize.
			// The destination is frameSize scaled by scale, placed at Position.
			spriteBatch.Draw(texture, new Rectangle((int)Position.X, (int)Position.Y, (int)(frameSize.X * scale), (int)(frameSize.Y * scale)), new Rectangle((int)(currentFrame.X * frameSize.X), (int)(currentFrame.Y * frameSize.Y), (int)frameSize.X, (int)frameSize.Y), Tint, RotationRadians, Origin, SpriteEffects.None, 0f);
		}
	}

	public void SetupAnimation(Vector2 frameSize)
	{
		// This replaces the full-texture frame size set in the constructor, so Draw(SpriteBatch,
		// bool) then cuts out one frame.
		this.frameSize = frameSize;
	}

	public void Animate()
	{
		animate = true;
	}

	public void ChangeCollisionRectangle(float widthScale, float heightScale)
	{
		// Both sizes are taken from the texture, not from the current box, and the corner is kept.
		// A scale of 0.5 on a 40-pixel texture gives 20.
		CollisionRectangle = new Rectangle(CollisionRectangle.X, CollisionRectangle.Y, (int)(texture.Width * widthScale), (int)(texture.Height * heightScale));
	}

	public string Name
	{
		get
		{
			return this.texture.Name;
		}
	}
}
