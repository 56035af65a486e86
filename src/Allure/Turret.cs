/*
 * A stationary, rotatable turret actor that starts with ContentLoader.nullTexture. Velocity is
 * cleared on every update, and Fire shoots its assigned weapon from the turret's position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    public class Turret : Actor
    {
        public Weapon weapon;
        public Turret()
            : base(ContentLoader.nullTexture, Vector2.Zero, null, true)
        {
            weaponOffset = MathHelper.PiOver2;
            // The source covers the whole texture the base constructor stored.
            Source = new Rectangle(0, 0, texture.Width, texture.Height);

            Tint = Color.White;
            actorType = ActorType.Turret;
            showCollisionRect = false;
            letRotate = true;
        }
        public override void Update(GameTime gameTime)
        {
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
