/*
 * Creates three sprites that share one texture, each placed at the origin, and keeps them in a
 * fixed array of three slots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameSetup;

namespace Allure
{
    class Background
    {
        /// <summary>
        /// Always three entries; the constructor fills every slot.
        /// </summary>
        Sprite[] background = new Sprite[3];

        public Background(Texture2D texture)
        {
            background[0] = new Sprite(texture, Vector2.Zero, false);
            background[1] = new Sprite(texture, Vector2.Zero, false);
            background[2] = new Sprite(texture, Vector2.Zero, false);
        }
        public void Update(GameTime gameTime)
        {

        }
        public void Draw(CustomSpriteBatch spriteBatch)
        {

        }

    }
}
