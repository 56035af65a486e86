/*
 * A stationary turret actor built from a given texture. It uses the full texture as its source,
 * and its velocity is zeroed on every update. Fire delegates to its weapon at the turret's
 * position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    public class EnemyTurret : Actor
    {
        public Weapon weapon;
        public EnemyTurret(Texture2D texture)
            : base(texture, Vector2.Zero, null, true)
        {
            weaponOffset = MathHelper.PiOver2;
            Source = new Rectangle(0, 0, texture.Width, texture.Height);

            Tint = Color.White;
            actorType = ActorType.Turret;
            showCollisionRect = false;
        }
        public override void Update(GameTime gameTime)
        {
            // Zeroing velocity before base.Update keeps the turret in place even if something set
            // a velocity.
            Velocity = Vector2.Zero;
            base.Update(gameTime);
        }

        public override void Draw(CustomSpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        public void Fire()
        {
            // The constructor does not set weapon, so it must be assigned before Fire is called.
            weapon.Fire(Position);
        }
    }
}
