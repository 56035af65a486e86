/*
 * Floating yellow labels that add themselves to a shared static list when constructed, fade on
 * each Update, and remove themselves from that list once faded; Draw shows the message with a
 * leading '+'.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Allure
{
    public class PopupString
    {
        public string stringMessage;
        public Vector2 position;
        private float lifeTime;
        private Color color;
        /// <summary>
        /// Every new instance is added here, and because Update can remove the current item,
        /// iterating this list with foreach while calling Update would throw.
        /// </summary>
        public static List<PopupString> strings = new List<PopupString>();

        public PopupString(string inputString, Vector2 position, float lifeTime)
        {
            this.stringMessage = inputString;
            this.position = position;
            this.lifeTime = lifeTime;
            this.color = Color.Yellow;
            strings.Add(this);
        }

        public void Update(GameTime gameTime)
        {
            // Red, green and alpha drop by 2 per call while blue stays; from yellow's alpha of
            // 255, alpha reaches 75 after 90 calls.
            this.color = new Color(this.color.R -= 2, this.color.G -= 2, this.color.B, this.color.A -= 2);
            if (this.color.A <= 75)
                strings.Remove(this);
        }

        public void Draw(CustomSpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Fonts.kootenLarge, '+' + stringMessage, this.position, this.color);
        }
    }
}
