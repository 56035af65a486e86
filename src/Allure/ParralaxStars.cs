/*
 * Makes an endless scrolling backdrop from three copies of one texture stacked one height apart.
 * Update moves all three down by the given speed each frame. Once the middle copy has moved a full
 * height, it resets them so the loop has no visible seam.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;


namespace Allure
{
    class ParralaxStars
    {
        private float scrollSpeed;
        private Sprite[] background = new Sprite[3];
        private int height;
        private int offset = 50;

        public ParralaxStars(Microsoft.Xna.Framework.Graphics.Texture2D texture)
        {
            height = texture.Height;

            background[0] = new Sprite(texture, new Vector2(0, 0), false);
            background[1] = new Sprite(texture, new Vector2(0, height), false);
            background[2] = new Sprite(texture, new Vector2(0, -height), false);

            for (int i = 0; i < background.Count(); i++)
            {
                background[i].showCollisionRect = false;
            }
        }

        public void Update(GameTime gameTime, float speed)
        {
            for (int i = 0; i < background.Count(); i++)
            {
                background[i].Position.Y += speed;
            }


            // Comparing with the sprite's Height assumes it equals the texture height used when
            // stacking the copies.
            if (background[0].Position.Y >= background[0].Height)
            {
                ResetBackgrounds();
            }

        }

        public void ResetBackgrounds()
        {
            background[0].Position.Y = 0;
            background[1].Position.Y = height;
            background[2].Position.Y = -(height);

        }

        public void Draw(CustomSpriteBatch spriteBatch)
        {
            for (int i = 0; i < background.Count(); i++)
            {
                background[i].Draw(spriteBatch);
            }
        }


    }
}
